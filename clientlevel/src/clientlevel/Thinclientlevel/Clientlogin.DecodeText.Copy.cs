/*
 * Decodes a string by character substitution keyed on its first character and returns the result
 * in proper case, or null after logging if anything throws. The first character picks a starting
 * point in the key alphabet. Each later character found in CODE1 is replaced by the key character
 * at the same position. On failure it records a message on the passed Cliole, closes its open
 * connection and writes an error log entry.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using clientlevel.CommonStaticnew;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;

namespace clientlevel.Thinclientlevel
{
    public class Clientlogin : BLL.BllDisposable
    {

        private string DecodeText(string cbASENKRIPT, int row, Cliole Cliole)
        {
            try
            {
                string hasil = null;
                string PUNPAS = null;
                string CODE1 = null;
                int POSSIASEN = 0;
                int cLoop = 0;
                int check = 0;
                string vSTRSIH = null;
                int POSCODE1 = 0;
                string getKet = null;
                PUNPAS = "DUYRWTFMEZNGHVSJAXOPIB";
                CODE1 = "DYEFGH87WMNSJAXOPI$.IBR6#%TZ4?0UC9QKL2V3";
                // InStr is 1-based and returns 0 when the character is absent; an empty input
                // throws here and ends in the catch block.
                POSSIASEN = Strings.InStr(PUNPAS, cbASENKRIPT.Substring(0, 1), CompareMethod.Binary);
                PUNPAS = PUNPAS + PUNPAS;
                if (POSSIASEN > 0)
                {
                    PUNPAS = PUNPAS.Substring(POSSIASEN - 1, 59);
                }
                hasil = "";
                // The loop starts at index 1, so the first character only selects the key and
                // never appears in the output.
                cLoop = (Strings.Len(cbASENKRIPT) - 1);
                check = 1;
                while (check <= cLoop)
                {
                    vSTRSIH = Strings.UCase(cbASENKRIPT.Substring(check, 1));
                    // Upper-casing first makes letter lookup case-insensitive; a match at 1-based
                    // position 3 takes the key character at index 2.
                    POSCODE1 = Strings.InStr(CODE1, vSTRSIH, CompareMethod.Binary);
                    if (POSCODE1 != 0)
                    {
                        getKet = PUNPAS.Substring(POSCODE1 - 1, 1);

                    }
                    else
                    {
                        // Characters not in CODE1, such as spaces, pass through upper-cased.
                        getKet = vSTRSIH;
                    }
                    hasil = hasil + getKet;
                    check = check + 1;
                }
                // ProperCase capitalises each word's first letter and lowers the rest.
                hasil = Strings.StrConv(hasil, VbStrConv.ProperCase);
                return hasil;
            }
            catch (Exception ex)
            {

                int LineNumber = 0;
                if ((System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, " :line ") == true))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, " :line ").Index > 0)
                    {
                        LineNumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf("index", 0) + 6));
                    }
                }
                Cliole.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "On : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "   on Line :" + LineNumber.ToString();
                if (Cliole.gcConn.State == ConnectionState.Open)
                {
                    Cliole.gcConn.Close();
                }
                Cliole.WriteToErrorLog("ibankescapeindex", ex.StackTrace, Cliole.gcErrormessage, Cliole.gcFirmnumber, "100");
                // Callers receive null instead of an exception.
                return null;
            }
        }
    }
}
