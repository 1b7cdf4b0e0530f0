// Stand-in support: the folder where the SOAP service stand-ins keep what they are given.
// The real outside services keep their data on their own servers, which can't be had here.
using System;
using System.IO;

namespace SoapServices
{
    internal static class StandInStore
    {
        /// <summary>App_Data/&lt;name&gt; under the host's base folder (the site root when served by ASP.NET); made when missing.</summary>
        public static string Folder(string name)
        {
            string lcFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", name);
            Directory.CreateDirectory(lcFolder);
            return lcFolder;
        }

        /// <summary>The path of a file kept in the folder; only the file name of tcName counts.</summary>
        public static string FilePath(string name, string tcName)
        {
            string lcFile = Path.GetFileName((tcName ?? "").Replace('\\', '/'));
            if (lcFile.Length == 0)
                throw new ArgumentException("No file name given.");
            return Path.Combine(Folder(name), lcFile);
        }
    }
}
