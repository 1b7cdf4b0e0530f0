namespace TelteZa
{
    /// <summary>A zipped download: the name of the file inside and the bytes of the zip (fnZipData).</summary>
    public class clsZipFile
    {
        public string ZipName { get; set; }
        public byte[] ZipStream { get; set; }
    }
}
