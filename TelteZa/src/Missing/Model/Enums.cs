namespace Model
{
    /// <summary>
    /// Value written to naspuniqueid of TBLOPTIONHIS for a DP report request. The CDSL calls
    /// of TelteZa pass 0 in the same place.
    /// </summary>
    public enum EnumReportNSDLCDSL
    {
        NSDL = 0
    }

    /// <summary>
    /// Value written to naccessedfrom of the option history: 5 is the mobile application, as the
    /// calls that pass the number itself (OptionHistory(..., "0", "5", ...)) show.
    /// </summary>
    public enum EnumLdDailyaHittest
    {
        androidmobile = 5
    }
}
