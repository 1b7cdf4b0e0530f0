using EncodedStrings;

namespace EKyc
{
    /// <summary>
    /// Messages getRekycstatus (EkycData.GetRekycstatus.cs) leaves in gcErrormessage. The other copy of that method,
    /// EkycData.GetRekycstatus.StringLookup.cs, takes the same two messages from the hidden strings at the same places.
    /// </summary>
    internal static class Cliconstants
    {
        internal static readonly string gcNodatafoundmessage = StringLookup.GetString(307573);
        internal static readonly string gcDatarecordseffectedmessage = StringLookup.GetString(6065);
    }
}
