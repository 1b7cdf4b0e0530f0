// Stand-in for the provider of the code's hidden strings (EncodedStrings.StringLookup).
// The encoded strings are not in the repository; this decodes nothing and returns no plain text.
namespace EncodedStrings
{
    public static class StringLookup
    {
        public static string GetString(int id)
        {
            return string.Empty;
        }
    }
}
