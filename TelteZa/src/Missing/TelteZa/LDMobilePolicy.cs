// Licence check of the mobile back end. It stays in force and always refuses: no licence or key exists here.
using System.Data;

namespace TelteZa
{
    /// <summary>
    /// Licence check of the mobile back end (ReadLicense hands it each line of LdMobile.Lic).
    /// The licence format and its key are not part of this repository, and no licence may be
    /// made for it, so this check refuses every line: it answers with an "Er" message, which
    /// GetInitSettings returns as its licence error (only an answer starting with "Ok" passes).
    /// </summary>
    public class LDMobilePolicy
    {
        public string Apex_Decrypt(string lcLicenseLine, DataTable loFirmTable, string lcTodaysDate)
        {
            return "ErInvalid License";
        }
    }
}
