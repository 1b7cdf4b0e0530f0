namespace NewEkyc
{
    /// <summary>
    /// Values getDigioStampPDFDownload (EkycData.GetDigioStampPDFDownload.cs) compares gcErrormessage with, or writes into the
    /// lock-tag and audit columns of EKYCDOCUMENTS_REQUEST.
    /// </summary>
    public static class LsConstant
    {
        // Cliole.Initconnection and CCMInitconnection leave "99" in gcErrormessage once connected, and the
        // check in getDigioStampPDFDownload runs before anything else sets it.
        public const string CsSuccessChar = "99";
        // Lock tag of a row nobody holds; audit columns change only on such rows.
        public const string CsLockTagDefault = "N";
        // Program and user written into CMODIPROG/CMODIUSER (this API marks its own changes 'API', as UpdateProfileDetails does in MODIFIEDBY).
        public const string CsProgramName = "NEWEKYC";
        public const string CsUserId = "API";
        // Content type of a stamped PDF document (CCONTYPE).
        public const string CsContypePDFDoc = "PDF";
    }
}
