namespace NewEkyc
{
    /// <summary>
    /// Module tags passed as the last argument of Cliole.WriteToErrorLog.
    /// </summary>
    public static class LDCOM
    {
        public static class ERP_TYPE
        {
            public const string ERP_ESIGN = "ESIGN";
        }
    }
}
