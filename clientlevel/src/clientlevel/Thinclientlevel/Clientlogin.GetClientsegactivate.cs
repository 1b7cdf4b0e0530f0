/*
 * Builds and runs an Oracle query that lists client accounts for the caller's branch and firm over
 * a date range, in one of two forms chosen by tnAngleselection: 2 (marked Inactive) or 4 (marked
 * Active). Both forms share most fragments, read with ReadResourceString and joined with
 * quote-escaped firm and branch values, the formatted start and end dates, the first four
 * characters of gcFinancialyear, and optional exchange, e-confirm and activity filters. No
 * parameters are bound, so every value is written into the text. The connection checks, error
 * reporting and cleanup follow the same pattern as the other Clientlogin methods.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using BLL;
using static Resources.StringDecoder;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {

        /// <summary>
        /// Returns the filled table, or null with the reason left through gcErrormessage or
        /// ExceptionError. gcConn is disposed and cleared on every exit, so each call needs a newly
        /// opened connection.
        /// </summary>
        public DataTable getClientsegactivate(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, Cliole loLdcommon, DateTime tdStartdate, DateTime tdEnddate, int tnParticularexchange, string tcExchangecode, int tnEconfirmFlag, int tnPrintacctwithouttran, int tnOnlyactiveclients)
        {
            string lcSqlcmd = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // The operands are in the opposite order from the other methods, but the effect is
                // the same: only a 32-bit process on a 64-bit OS is rejected.
                if (Environment.Is64BitProcess == false && Environment.Is64BitOperatingSystem == true)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }

                // Null becomes an empty string and each single quote is doubled, the SQL way of
                // writing a quote inside a string literal, because these values are concatenated
                // into quoted text; AB'C becomes AB''C.
                string lcBranchcode = (loLdcommon.gcBranchcode ?? "").Replace("'", "''");
                string lcFirmnumber = (loLdcommon.gcFirmnumber ?? "").Replace("'", "''");

                string lcWhcomdt = "";
                string lcDatfilter = "";
                string lcLoopclose = "";
                // Both branch filters are built once and reused in every part of the query. An
                // e-confirm clause may still be added to lcWhcomdt before it is appended at the
                // end.
                lcWhcomdt = ReadResourceString(1559798) + lcBranchcode + ReadResourceString(568);
                lcDatfilter = ReadResourceString(1576879) + lcBranchcode + ReadResourceString(568);

                string lcParticularexchange = string.Empty;
                // The exchange filter is built only when tnParticularexchange is 1; otherwise it
                // stays empty and appending it adds nothing. The code is quote-doubled and then
                // has one looked-up string replaced by another. A null tcExchangecode throws here
                // and ends in a null return.
                if (tnParticularexchange == 1)
                {
                    lcParticularexchange = ReadResourceString(468249) + tcExchangecode.Replace("'", "''").Replace(ReadResourceString(51837), ReadResourceString(468296)) + ReadResourceString(233000);
                }

                // Only 2 and 4 build a query; any other tnAngleselection leaves lcSqlcmd empty
                // when it reaches the adapter.
                switch (tnAngleselection)
                {
                    case 2: //-- Inactive
                        lcSqlcmd = ReadResourceString(2056444);
                        lcSqlcmd += ReadResourceString(2056551);
                        lcSqlcmd += ReadResourceString(2056648);
                        lcSqlcmd += ReadResourceString(2056741);
                        lcSqlcmd += ReadResourceString(2056844);
                        lcSqlcmd += ReadResourceString(2056994);
                        lcSqlcmd += ReadResourceString(2057101);
                        lcSqlcmd += ReadResourceString(2057156) + lcFirmnumber + ReadResourceString(1560276);
                        // Start and end dates are formatted with the same looked-up format string,
                        // so both are written in the same form.
                        lcSqlcmd += ReadResourceString(2057219) + tdStartdate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                        lcSqlcmd += ReadResourceString(2057296) + tdEnddate.ToString(ReadResourceString(116866)) + ReadResourceString(64724) + lcDatfilter + ReadResourceString(4495) + lcParticularexchange;
                        // Substring(0, 4) takes the first four characters of gcFinancialyear. A
                        // value shorter than four characters, or null, throws, and the catch
                        // returns null.
                        lcSqlcmd += ReadResourceString(1724169) + loLdcommon.gcFinancialyear.Substring(0, 4);

                        // When tnPrintacctwithouttran is 0, an extra block is added that uses the
                        // start date but not the end date. Any other value leaves the block out.
                        if (tnPrintacctwithouttran == 0)
                        {
                            lcSqlcmd += ReadResourceString(2057373);
                            lcSqlcmd += ReadResourceString(2057400);
                            lcSqlcmd += ReadResourceString(2057509);
                            lcSqlcmd += ReadResourceString(2057576) + lcFirmnumber + ReadResourceString(1560276);
                            lcSqlcmd += ReadResourceString(2057641) + tdStartdate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                            lcSqlcmd += ReadResourceString(1998940) + lcDatfilter + ReadResourceString(4495) + lcParticularexchange;
                            lcSqlcmd += ReadResourceString(1998764) + loLdcommon.gcFinancialyear.Substring(0, 4);
                            lcSqlcmd += ReadResourceString(2057718);
                            lcSqlcmd += ReadResourceString(2057789);
                            lcSqlcmd += ReadResourceString(2057858);
                        }

                        lcSqlcmd += ReadResourceString(2057967);
                        lcSqlcmd += ReadResourceString(2058006) + lcFirmnumber + ReadResourceString(1560276);
                        lcSqlcmd += ReadResourceString(2058091);
                        lcSqlcmd += ReadResourceString(2058206);
                        lcSqlcmd += ReadResourceString(2058317);
                        lcSqlcmd += ReadResourceString(2058432);
                        lcSqlcmd += ReadResourceString(2058533);

                        // E-confirm flag 1 adds its clause to the main text here. Flag 2 instead
                        // adds a clause to lcWhcomdt, which is appended only after the
                        // active-clients clause. Other values add neither.
                        if (tnEconfirmFlag == 1)
                        {
                            lcSqlcmd += ReadResourceString(2058626);
                        }
                        else if (tnEconfirmFlag == 2)
                        {
                            lcWhcomdt += ReadResourceString(2058699);
                        }

                        if (tnOnlyactiveclients == 1)
                        {
                            lcSqlcmd += ReadResourceString(2058770);
                        }

                        // Final assembly order: the built text, then the branch filter with any
                        // flag-2 clause, then tcMainstring and tcSubstring exactly as passed.
                        // lcLoopclose is always empty.
                        lcSqlcmd = lcSqlcmd + lcWhcomdt + tcMainstring + tcSubstring + lcLoopclose;
                        break;

                    case 4: //-- Active 
                        lcSqlcmd = ReadResourceString(2058825);
                        lcSqlcmd += ReadResourceString(2058868);
                        lcSqlcmd += ReadResourceString(2058977);
                        lcSqlcmd += ReadResourceString(2059094) + lcFirmnumber + ReadResourceString(568);
                        lcSqlcmd += ReadResourceString(2059191);
                        // tcMainstring appears twice in this form: here with one looked-up string
                        // replaced by a second, and in the final assembly with the second replaced
                        // by the first. A null tcMainstring throws here.
                        lcSqlcmd += ReadResourceString(2059323) + tcMainstring.Replace(ReadResourceString(2059446), ReadResourceString(2059505));
                        lcSqlcmd += ReadResourceString(2059550);
                        lcSqlcmd += ReadResourceString(1975350);
                        // From here the active form reads many of the same resource IDs as the
                        // inactive form, plus extras such as the next line's, so editing one of
                        // those shared resource strings changes both forms.
                        lcSqlcmd += ReadResourceString(2056444);
                        lcSqlcmd += ReadResourceString(2056551);
                        lcSqlcmd += ReadResourceString(2056648);
                        lcSqlcmd += ReadResourceString(2056741);
                        lcSqlcmd += ReadResourceString(2059686);
                        lcSqlcmd += ReadResourceString(2056994);
                        lcSqlcmd += ReadResourceString(2057101);
                        lcSqlcmd += ReadResourceString(2057156) + lcFirmnumber + ReadResourceString(1560276);
                        lcSqlcmd += ReadResourceString(2057219) + tdStartdate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                        lcSqlcmd += ReadResourceString(2057296) + tdEnddate.ToString(ReadResourceString(116866)) + ReadResourceString(64724) + lcDatfilter + ReadResourceString(4495) + lcParticularexchange;
                        lcSqlcmd += ReadResourceString(1724169) + loLdcommon.gcFinancialyear.Substring(0, 4);

                        if (tnPrintacctwithouttran == 0)
                        {
                            lcSqlcmd += ReadResourceString(2057373);
                            lcSqlcmd += ReadResourceString(2057400);
                            lcSqlcmd += ReadResourceString(2057509);
                            lcSqlcmd += ReadResourceString(2057576) + lcFirmnumber + ReadResourceString(1560276);
                            lcSqlcmd += ReadResourceString(2057641) + tdStartdate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                            lcSqlcmd += ReadResourceString(1998940) + lcDatfilter + ReadResourceString(4495) + lcParticularexchange;
                            lcSqlcmd += ReadResourceString(1724169) + loLdcommon.gcFinancialyear.Substring(0, 4);
                            lcSqlcmd += ReadResourceString(2057718);
                            lcSqlcmd += ReadResourceString(2057789);
                            lcSqlcmd += ReadResourceString(2057858);
                        }

                        lcSqlcmd += ReadResourceString(2057967);
                        lcSqlcmd += ReadResourceString(2058006) + lcFirmnumber + ReadResourceString(1560276);
                        lcSqlcmd += ReadResourceString(2058091);
                        lcSqlcmd += ReadResourceString(2058206);
                        lcSqlcmd += ReadResourceString(2059888);
                        lcSqlcmd += ReadResourceString(2060036);
                        lcSqlcmd += ReadResourceString(2058317);
                        lcSqlcmd += ReadResourceString(2060127);
                        lcSqlcmd += ReadResourceString(2060226);

                        if (tnEconfirmFlag == 1)
                        {
                            lcSqlcmd += ReadResourceString(2058626);
                        }
                        else if (tnEconfirmFlag == 2)
                        {
                            // In the active form, flag 2 adds a different clause to lcWhcomdt from
                            // the one the inactive form adds.
                            lcWhcomdt += ReadResourceString(2060317);
                        }

                        if (tnOnlyactiveclients == 1)
                        {
                            lcSqlcmd += ReadResourceString(2058770);
                        }

                        lcSqlcmd = lcSqlcmd + lcWhcomdt + tcMainstring.Replace(ReadResourceString(2059505), ReadResourceString(2059446)) + tcSubstring + lcLoopclose;
                        break;
                }

                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);

                DataTable loAccounttable = new DataTable();
                loLdcommon.moDataadapter.Fill(loAccounttable);

                loLdcommon.gcErrormessage = ReadResourceString(5998) + Convert.ToString(loAccounttable.Rows.Count);

                lcSqlcmd = null;

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                return loAccounttable;
            }
            catch (Exception ex)
            {
                // Error reporting is handed to ExceptionError on loLdcommon; this method then
                // returns null.
                loLdcommon.ExceptionError(ex, ReadResourceString(4495), ReadResourceString(2060392));
                return null;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the connection is disposed
                // even when it was found closed.
                if (loLdcommon.moDataadapter != null) { loLdcommon.moDataadapter.Dispose(); }
                loLdcommon.moDataadapter = null;
                if (loLdcommon.gcConn != null) { loLdcommon.gcConn.Dispose(); }
                loLdcommon.gcConn = null;
            }
        }
    }
}
