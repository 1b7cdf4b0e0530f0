// Stand-in for the provider of the code's hidden message texts (LocalFunctions.Translation).
// The encoded messages are not in the repository; this decodes nothing and returns no plain text.
namespace LocalFunctions
{
    public static class Translation
    {
        public static string GetMessageTranslation(int id)
        {
            return string.Empty;
        }
    }
}
