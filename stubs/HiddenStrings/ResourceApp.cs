// Stand-in for the provider of the code's hidden resource texts (clientlevel.AppUtility.ResourceApp, keyed by name).
// The resources are not in the repository; this decodes nothing and returns no plain text.
namespace clientlevel.AppUtility
{
    public static class ResourceApp
    {
        public static string GetString(string key)
        {
            return string.Empty;
        }
    }
}
