// Stand-in for the provider of the code's hidden strings (Resources.StringDecoder).
// The encoded resources are not in the repository; this decodes nothing and returns no plain text.
namespace Resources
{
    public static class StringDecoder
    {
        public static readonly string cfa0dd73648ff0d57f7ef13c3352c4f22 = string.Empty;

        public static string ReadResourceString(int id)
        {
            return string.Empty;
        }
    }
}
