/*
 * Builds a client-record lookup against an Oracle connection that the caller has already opened
 * and attached to a Cliole object. getPendingrequests first checks the connection and process
 * bitness. It then runs a filtered query on ClientMaster and joins one cleaned column from each
 * row into a '~'-separated string. A second query on ALLCLIENTDETAIL_V reuses the same filters and
 * reads a single l value. Both queries get their bind variables from AddClientFilterParameters, so
 * the placeholders appended to the SQL and the parameters added must stay in step. Errors go back
 * through loLdcommon.gcErrormessage with a null return, and the method consumes the caller's
 * connection.
 */
using System;
using System.Data;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

namespace EKyc
{
    public partial class EkycData:BLL.BllDisposable
    {
        /// <summary>
        /// Returns the combined response string, or null with gcErrormessage set. At least one of
        /// the three identifiers must be non-blank. Each non-blank identifier narrows both queries.
        /// The caller must pass a fresh open connection on every call, because any path that enters
        /// the try block disposes gcConn and sets it to null.
        /// </summary>
        public string getPendingrequests(clientlevel.Cliole loLdcommon, string tcCDSLClientboid, string tcNSDLBoid, string tcLdClientcode, string tcLdFirmnumber)
        {
            string lcSqlStatement = string.Empty;
            string lcJsonresponse = string.Empty;
            string lcClientpan = string.Empty;
         
            // These two early returns happen before the try block, so the finally block does not
            // run and gcConn is left in place.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // A 32-bit process on a 64-bit operating system is rejected and the connection is
            // closed.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                loLdcommon.gcErrormessage = Bit64MismatchMessage;
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return null;
            }

            try
            {
                //check for input validity
                if (string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    if (string.IsNullOrWhiteSpace(tcNSDLBoid) && string.IsNullOrWhiteSpace(tcLdClientcode))
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        loLdcommon.gcErrormessage = "BOID and CDSL BOID' and 'Client Code' cannot be blank";
                        return null;
                    }
                }

                lcSqlStatement = "SELECT i, j, k, l, a, NVL(TRIM(D),' ') D, NVL(TRIM(e),' ') e,  ";
                lcSqlStatement = lcSqlStatement + "NVL(TRIM(f),' ') f,  ";
                lcSqlStatement = lcSqlStatement + "NVL(TRIM(m),' ') m,  ";
                lcSqlStatement = lcSqlStatement + "NVL(TRIM(N),' ') N, NVL(TRIM(o),' ') o, NVL(TRIM(p),' ') p, NVL(TRIM(r),' ') r,  ";
                lcSqlStatement = lcSqlStatement + "NVL(TRIM(s),' ') s, NVL(TRIM(t),' ') t, NVL(TRIM(u),' ') u, NVL(TRIM(v),' ') v, NVL(TRIM(w),' ') w,  ";
                lcSqlStatement = lcSqlStatement + "NVL(TRIM(x),' ') x, NVL(TRIM(y),' ') y, NVL(TRIM(z),' ') z, NVL(TRIM(a1),' ') a1,  ";
                lcSqlStatement = lcSqlStatement + "NVL(TRIM(b1),' ') b1, NVL(TRIM(c1),' ') c1, NVL(TRIM(d1),' ') d1, NVL(TRIM(e1),' ') e1,  ";
                lcSqlStatement = lcSqlStatement += "TRIM(f1) f1, TRIM(g1) g1, ";
                lcSqlStatement = lcSqlStatement += "TRIM(H1) H1, G,NVL(TRIM(j1),' ') j1 FROM ClientMaster WHERE firmnumber=";
                lcSqlStatement = lcSqlStatement + ":pFirmnumber";
                lcSqlStatement = lcSqlStatement + " AND occustflag IN ('N', 'P') AND active =' '";
                // D must be five capital letters, four digits and one capital letter. C must be
                // exactly 10 uppercase letters and start with one of the listed letters.
                lcSqlStatement = lcSqlStatement + " AND REGEXP_LIKE(D, '^[A-Z]{5}[0-9]{4}[A-Z]{1}$')";
                lcSqlStatement = lcSqlStatement + " AND length(nvl(TRIM(C), ' '))=10 AND SUBSTR(LTRIM(C), 1, 1) IN ('A', 'B', 'C', 'F', 'G', 'H', 'L', 'J', 'P', 'T')";
                lcSqlStatement = lcSqlStatement + " AND REGEXP_LIKE(C, '^[A-Z]+$')";
                lcSqlStatement = lcSqlStatement + " AND NVL(TRIM(R),' ') <>'IND' AND NVL(Trim(v),' ') not in ('18', '27', '28') AND NVL(S, ' ') not in ('MH', 'GJ', 'AS', 'DL') AND NVL(TRIM(Z), ' ') = 'IND'";
                // Each optional filter is appended only under the same non-blank test that
                // AddClientFilterParameters uses to add its bind variable, so every placeholder
                // has a matching parameter.
                if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcSqlStatement = lcSqlStatement + " AND NVL(LTrim(i), ' ')=:pCdslBoid";
                }
                if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcSqlStatement = lcSqlStatement + " AND nvl(trim(J),' ')=:pNsdlBoid";
                }
                if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    lcSqlStatement = lcSqlStatement + " AND NVL(LTrim(K), ' ')=:pClientcode";
                }
                // This drops rows whose computed flag is 'Y'. When i is 16 characters long, m is
                // compared with NVL(trim(z1),'N'); otherwise it is compared with aa1. For example,
                // m='A' with z1 null gives 'A'<>'N', so the flag is 'Y' and the row is excluded.
                // The next block does the same for l (8 characters) and A against ab1 or ac1.
                lcSqlStatement = lcSqlStatement + " AND((case when NVL(TRIM(i), ' ')='' THEN ' ' WHEN length(NVL(TRIM(i), ' '))=16 THEN case when NVL(TRIM(m),' ') in ('') then ";
                lcSqlStatement = lcSqlStatement + " NVL(trim(z1), 'N') else case when NVL(TRIM(m),' ')<> ";
                lcSqlStatement = lcSqlStatement + " NVL(trim(z1), 'N') THEN 'Y' ELSE NVL(trim(z1), 'N') END  end else case when NVL(TRIM(m), ' ') in ('') ";
                lcSqlStatement = lcSqlStatement + " THEN NVL(trim(aa1), 'N') ELSE CASE WHEN NVL(TRIM(m), ' ') <> NVL(trim(aa1), 'N') THEN 'Y' ELSE NVL(trim(aa1), 'N') END END END)<>'Y')";
                lcSqlStatement = lcSqlStatement + " AND((case when nvl(trim(l),' ')='' THEN ' ' WHEN length(NVL(TRIM(l), ' '))=8 THEN CASE WHEN NVL(TRIM(A), ' ') in ('') then ";
                lcSqlStatement = lcSqlStatement + " NVL(TRIM(ab1), 'N') else case when  nvl(tRIM(A),' ') <> ";
                lcSqlStatement = lcSqlStatement + " NVL(TRIM(ab1), 'N') THEN 'Y' ELSE NVL(TRIM(ab1), 'N') END END else case when NVL(TRIM(A), ' ') in ('') THEN NVL(TRIM(ac1), 'N') ";
                lcSqlStatement = lcSqlStatement + " ELSE CASE WHEN NVL(TRIM(A), ' ') <> NVL(TRIM(ac1), 'N') THEN 'Y' ELSE NVL(TRIM(ac1), 'N') END END END)<>'Y')";
                // Keeps a row only when j1 is at least about 0.9 days old. If j1 is two days back,
                // 2.1>=1 and the row is kept. If j1 is null, the difference is 0, giving 0.1, so
                // the row is excluded. If j1 is twelve hours back, 0.6 fails and the row is
                // excluded.
                lcSqlStatement = lcSqlStatement + " AND DECODE((sysdate- NVL(j1, sysdate))+0.1, 0, 61, (sysdate- NVL(j1, sysdate))+0.1)>=1 ";
                lcSqlStatement = lcSqlStatement + " ORDER BY CONTN DESC,lastmoad ASC, lastail DESC, rpno ASC";

                OracleDataAdapter loAdapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                // BindByName is set inside the helper, so :pFirmnumber and the optional
                // placeholders are matched by name and not by position.
                AddClientFilterParameters(loAdapter.SelectCommand, tcLdFirmnumber, tcCDSLClientboid, tcNSDLBoid, tcLdClientcode);
                loLdcommon.moDataadapter = loAdapter;
                DataTable loDt_new = new DataTable();
                int liRow = loLdcommon.moDataadapter.Fill(loDt_new);

                if (loDt_new.Rows.Count > 0)
                {
                    for (int liTmpcnt = 0; liTmpcnt <= loDt_new.Rows.Count - 1; liTmpcnt++)
                    {
                        // A single row marked "Error" aborts the whole call: the connection is
                        // closed and null is returned, and the finally block still disposes
                        // everything.
                        if (Convert.ToString(loDt_new.Rows[liTmpcnt]["prdis"]) == "Error")
                        {
                            loLdcommon.gcErrormessage = "Error Encountered: While Processing Record " + (Convert.ToDateTime(loDt_new.Rows[liTmpcnt]["aa"])).ToString("0000") + " Reason: " + loDt_new.Rows[liTmpcnt]["prreason"]?.ToString();
                            if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                            loDt_new?.Dispose();
                            loDt_new = null;
                            return null;
                        }
                        // Commas become '#' so that a value cannot add separators of its own. In
                        // each step of the chain, if the short probe text is absent the longer
                        // phrase is removed; if it is present, s becomes empty. Once s is empty it
                        // stays empty. For example, any value containing "co" ends as "".
                        String s = Convert.ToString(loDt_new.Rows[liTmpcnt]["prdis"]).Replace(',', '#');
                        s = s.IndexOf("cd") < 0 ? s.Replace("re only", "") : "";
                        s = s.IndexOf("functi") < 0 ? s.Replace("Malicious functions present in signed file.", "") : "";
                        s = s.IndexOf("in sig") < 0 ? s.Replace("Signed file is mismatched, payload already signed with same key.", "") : "";
                        s = s.IndexOf("is not ") < 0 ? s.Replace("KeyIdentifier that as specified in XMLDSig is not preser", "") : "";
                        s = s.IndexOf("is rot") < 0 ? s.Replace("KeyIdentifier of latest digital certificate is root authority", "") : "";
                        s = s.IndexOf("co") < 0 ? s.Replace("Failed to sign XML file! Failed to create chain of trust for cer", "") : "";
                        s = s.IndexOf("of tru") < 0 ? s.Replace("certificate that matches the KeyIdentifier as specified in XMLDSig is n", "") : "";
                        s = s.IndexOf("Chila") < 0 ? s.Replace("technology by Chilkat Software Incorp .com.", "") : "";
                        s = s.IndexOf("child") < 0 ? s.Replace("chilkat .component. Copyright .C.", "") : "";
                        s = s.IndexOf("LockIn") < 0 ? s.Replace("File signed with lock-in chilkat license lock-in", "") : "";
                        s = s.IndexOf("Sign") < 0 ? s.Replace("XML file signed using chilkat software technology by chilkat", "") : "";
                        // Each row adds "~" followed by its value, so rows "A,B" and "C" give
                        // "~A#B~C".
                        lcJsonresponse = lcJsonresponse + "~" + s;

                    }

                }

                // The second query has the same base and identifier filters but no flag, date or
                // ORDER BY conditions. Only the first returned row's l value is used; it stays
                // empty when no row matches.
                loDt_new = new DataTable();
                lcSqlStatement = "SELECT distinct i,c,l FROM ALLCLIENTDETAIL_V G WHERE firmnumber=";
                lcSqlStatement = lcSqlStatement + ":pFirmnumber";
                lcSqlStatement = lcSqlStatement + " AND occustflag IN ('N', 'P') AND active =' '";
                lcSqlStatement = lcSqlStatement + " AND REGEXP_LIKE(D, '^[A-Z]{5}[0-9]{4}[A-Z]{1}$')";
                lcSqlStatement = lcSqlStatement + " AND length(nvl(TRIM(C), ' '))=10 AND SUBSTR(LTRIM(C), 1, 1) IN ('A', 'B', 'C', 'F', 'G', 'H', 'L', 'J', 'P', 'T')";
                lcSqlStatement = lcSqlStatement + " AND REGEXP_LIKE(C, '^[A-Z]+$')";
                lcSqlStatement = lcSqlStatement + " AND NVL(TRIM(R),' ') <>'IND' AND NVL(Trim(v),' ') not in ('18', '27', '28') AND NVL(S, ' ') not in ('MH', 'GJ', 'AS', 'DL') AND NVL(TRIM(Z), ' ') = 'IND'";
                if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcSqlStatement = lcSqlStatement + " AND NVL(LTrim(i), ' ')=:pCdslBoid";
                }
                if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcSqlStatement = lcSqlStatement + " AND nvl(trim(J),' ')=:pNsdlBoid";
                }
                if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    lcSqlStatement = lcSqlStatement + " AND NVL(LTrim(K), ' ')=:pClientcode";
                }

                loAdapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                AddClientFilterParameters(loAdapter.SelectCommand, tcLdFirmnumber, tcCDSLClientboid, tcNSDLBoid, tcLdClientcode);
                loLdcommon.moDataadapter = loAdapter;
                int liReturn = loLdcommon.moDataadapter.Fill(loDt_new);

                if (loDt_new.Rows.Count > 0)
                {
                    lcClientpan = Convert.ToString(loDt_new.Rows[0]["L"]);
                }

                // The connection is closed before the return value is built. The finally block
                // then disposes it.
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                loDt_new?.Rows?.Clear();
                loDt_new?.Dispose();
                loDt_new = null;
                lcSqlStatement = null;
                // With the example above and l equal to "X", the result is {"response":~A#B~C}X}.
                return "{\"response\":" + lcJsonresponse + "}" + lcClientpan + "}"; 
            }
            catch (Exception ex)
            {
                int linenum = 0;
                // Reads the first ":line N" number from the stack trace. It stays 0 when the trace
                // carries no line information.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "\\:line")) { if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "\\:line").Index > 0) { linenum = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value); } }

                loLdcommon.gcErrormessage = "Encountered an error in function:" + ex.Message + System.Environment.NewLine + "Failed in Method:" + MethodBase.GetCurrentMethod().Name + " Line number:" + linenum.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // The last SQL text built before the failure is logged along with the message, so
                // a failure in the second query logs that query.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlStatement);
                return null;
            }
            finally
            {
                // Runs after every return inside the try block, including the validation and
                // "Error" returns. It leaves both moDataadapter and gcConn null for the caller.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Adds the bind variables for either query. The firm number is always added, and a null
        /// value becomes DBNull. Each optional identifier is added only when non-blank, mirroring
        /// the conditions that append its placeholder to the SQL.
        /// </summary>
        private static void AddClientFilterParameters(OracleCommand loCommand, string tcLdFirmnumber, string tcCDSLClientboid, string tcNSDLBoid, string tcLdClientcode)
        {
            loCommand.BindByName = true;
            loCommand.Parameters.Add("pFirmnumber", (object)tcLdFirmnumber ?? DBNull.Value);
            if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
            {
                loCommand.Parameters.Add("pCdslBoid", tcCDSLClientboid);
            }
            if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
            {
                loCommand.Parameters.Add("pNsdlBoid", tcNSDLBoid);
            }
            if (!string.IsNullOrWhiteSpace(tcLdClientcode))
            {
                loCommand.Parameters.Add("pClientcode", tcLdClientcode);
            }
        }
    }
}
