/*
 * Runs login-time checks against an Oracle database through a shared Cliole context. It compares a
 * firm XML file with FIRMINFO, reads the PRIVACY table, looks up earlier USERACCESS rows for a
 * client, and sums STOCKMOVEMENT quantities into a portfolio. Each public method requires
 * loLdcommon.gcConn to be open and rejects a 32-bit process on a 64-bit OS. It then fills a
 * DataTable through loLdcommon.moDataadapter, reports status in loLdcommon.gcErrormessage and
 * returns null on failure. Every finally block disposes and nulls both the adapter and the
 * connection, so each call uses up the connection and the caller must supply a new open one before
 * the next call.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.OleDb;
using Oracle.ManagedDataAccess.Client;
using System.IO;
using BLL;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {

        /// <summary>
        /// Returns an empty string when every (BRNCODE, FNYEAR) pair in FIRMINFO also appears in
        /// the firm file's first table. Otherwise it returns null and leaves the reason in
        /// gcErrormessage.
        /// </summary>
        public string checkfinancialyaer(Cliole loLdcommon, string tcFirmfile)
        {
            string lcSqlcmd = string.Empty;
            string lcReturnmsg = string.Empty;
            try
            {
                // If gcConn is null, reading State throws; the catch reports it through
                // ExceptionError and the method returns null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is rejected; on a 32-bit OS this check is
                // skipped entirely.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }


                if (string.IsNullOrEmpty(tcFirmfile) == true)
                {
                    loLdcommon.gcErrormessage = "Firmfile Information is missing";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                // The path is checked before ReadXml so that a missing file yields a named message
                // rather than an exception.
                if (File.Exists(tcFirmfile) == false)
                {
                    loLdcommon.gcErrormessage = "Firmfile \"" + tcFirmfile.Trim() + "\" not found";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                DataSet loDataset = new DataSet();
                loDataset.ReadXml(tcFirmfile);


                DataTable loFirmdata = new DataTable();
                if (loDataset != null)
                {
                    if (loDataset.Tables.Count > 0)
                    {
                        // Only the first table of the file is used, as a copy; if the file yields
                        // no tables, loFirmdata stays an empty table with no columns.
                        loFirmdata = loDataset.Tables[0].Copy();
                    }
                }


                // Keying on BRNCODE and FNYEAR means that setting the key throws when the file
                // holds a duplicate pair; the catch then returns null.
                loFirmdata.PrimaryKey = new DataColumn[] { loFirmdata.Columns["BRNCODE"], loFirmdata.Columns["FNYEAR"] };

                lcSqlcmd += "select BRNCODE,FNYEAR,";
                lcSqlcmd += "OLDIP,HSRALGENABLED,FRIMCODE from FIRMINFO ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                DataTable loSqlFirmdata = new DataTable();
                int lnResult = loLdcommon.moDataadapter.Fill(loSqlFirmdata);


                // Each database row is looked up in the file table. For example, if FIRMINFO has
                // (B1, 2023) and (B2, 2024) but the file lists only (B1, 2023), lcReturnmsg
                // becomes "B2 - 2024,".
                for (int x = 0; x <= loSqlFirmdata.Rows.Count - 1; x++)
                {
                    // Both values are compared as quoted strings; Convert.ToString turns a DBNull
                    // column into an empty string.
                    DataRow[] loDr = loFirmdata.Select(" BRNCODE = '" + Convert.ToString(loSqlFirmdata.Rows[x]["BRNCODE"]) + "'" + " and FNYEAR = '" + Convert.ToString(loSqlFirmdata.Rows[x]["FNYEAR"]) + "' ");
                    if (loDr == null || (loDr != null && loDr.Length == 0))
                    {
                        lcReturnmsg = lcReturnmsg + Convert.ToString(loSqlFirmdata.Rows[x]["BRNCODE"]) + " - " + Convert.ToString(loSqlFirmdata.Rows[x]["FNYEAR"]) + ",";
                    }

                }

                // Any pair absent from the file fails the whole check; all three tables are
                // disposed before null is returned.
                if (string.IsNullOrWhiteSpace(lcReturnmsg) == false)
                {
                    int lnMessagelength = lcReturnmsg.Length - 2;
                    loLdcommon.gcErrormessage = "Records for the Firm No/Branch Code/FNYear " + lcReturnmsg.Substring(0, lnMessagelength);

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    if (loSqlFirmdata != null)
                    {
                        loSqlFirmdata.Dispose();
                        loSqlFirmdata = null;
                    }

                    if (loFirmdata != null)
                    {
                        loFirmdata.Dispose();
                        loFirmdata = null;
                    }


                    if (loDataset != null)
                    {
                        loDataset.Dispose();
                        loDataset = null;
                    }
                    return null;
                }

                // Success clears the message; lcReturnmsg is necessarily empty at this point, so
                // an empty string signals success.
                loLdcommon.gcErrormessage = "";
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                if (loSqlFirmdata != null)
                {
                    loSqlFirmdata.Dispose();
                    loSqlFirmdata = null;
                }

                if (loFirmdata != null)
                {
                    loFirmdata.Dispose();
                    loFirmdata = null;
                }


                if (loDataset != null)
                {
                    loDataset.Dispose();
                    loDataset = null;
                }
                return lcReturnmsg;
            }
            catch (Exception e)
            {
                loLdcommon.ExceptionError(e, "Exception", "Error While Checking Financil Year");
                return null;

            }
            finally
            {
                // This block runs on every path, including the early returns above, so the
                // connection is disposed even when the check fails before querying.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns every row of PRIVACY, or an empty table rather than null when there are none. On
        /// success gcErrormessage is left unchanged, so callers should go by the return value.
        /// </summary>
        public DataTable getPrivacykeys(Cliole loLdcommon)
        {
            string lcSqlcmd = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }



                DataTable loDentries = new DataTable();
                lcSqlcmd += "SELECT PRIVKEYNAME,PRIVVALUE,PRIORITYVALUE,";
                lcSqlcmd += "REMARKS from  PRIVACY";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                int lnResult = loLdcommon.moDataadapter.Fill(loDentries);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();

                }

                lcSqlcmd = null;
                return loDentries;
            }

            catch (Exception e)
            {
                loLdcommon.ExceptionError(e, "Exception", "While Establsing Connection to DB");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }

        }

        /// <summary>
        /// Looks up USERACCESS rows for the client code and returns them. gcErrormessage carries
        /// the row count as text, for example "2", or "Clear to login" when both queries find
        /// nothing, in which case an empty table is returned.
        /// </summary>
        public DataTable CheckPrevUsercredential(Cliole loLdcommon, string tcClientcode, string tcUsercredential)
        {
            string lcSqlcmd = string.Empty;
            try
            {
               
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                DataTable loUsercredential = new DataTable();
                lcSqlcmd = "SELECT ACTIVE, AUTHORISED,";
                lcSqlcmd += "BRNCODE, CHGPWD, CHGDATE, DEPEND, ";
                lcSqlcmd += "EMAIL, FNYEAR, PASSWORD, SUPERVISOR,";
                lcSqlcmd += "USERCRED, USERNAME, VFPUSRCRED, USERTYPE FROM USERACCESS WHERE USERCRED=:pUsercred ";
                lcSqlcmd = lcSqlcmd + "ORDER BY BRNCODE,FNYEAR,USERCRED";
                loLdcommon.moDataadapter = new OracleDataAdapter(GetChar(lcSqlcmd), loLdcommon.gcConn);
                // PadRight makes the bound value ten characters wide, so "AB" becomes "AB"
                // followed by eight spaces. A longer code is passed unchanged, and a null code
                // throws, which the catch turns into a null result.
                AddCharParameter(loLdcommon.moDataadapter.SelectCommand.Parameters, "pUsercred", tcClientcode.PadRight(10, ' '));
                int lnResult = loLdcommon.moDataadapter.Fill(loUsercredential);

                if (loUsercredential.Rows.Count > 0)
                {
                    loLdcommon.gcErrormessage = "" + loUsercredential.Rows.Count.ToString();

                }
                else
                {
                    // A fresh table is used so that the second query's result does not mix with
                    // the columns of the first, empty fill.
                    loUsercredential = new DataTable();

                    lcSqlcmd = "SELECT ACTIVE, AUTHORISED,";
                    lcSqlcmd += "BRNCODE, CHGPWD, CHGDATE, DEPEND, ";
                    lcSqlcmd += "EMAIL, FNYEAR, PASSWORD, SUPERVISOR,";
                    lcSqlcmd += "USERCRED, USERNAME,";
                    lcSqlcmd += "VFPUSRCRED,USERTYPE ";
                    // This fallback adds an FNYEAR condition on top of the USERCRED match.
                    lcSqlcmd = lcSqlcmd + "FROM USERACCESS WHERE USERCRED=:pUsercred and FNYEAR=:pFnyear ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(GetChar(lcSqlcmd), loLdcommon.gcConn);
                    AddCharParameter(loLdcommon.moDataadapter.SelectCommand.Parameters, "pUsercred", tcClientcode.PadRight(10, ' '));
                    // ODP.NET binds parameters by position unless BindByName is set, so these
                    // calls must follow the order of the placeholders in the SQL. FNYEAR is bound
                    // from gcFirmnumber.
                    AddCharParameter(loLdcommon.moDataadapter.SelectCommand.Parameters, "pFnyear", loLdcommon.gcFirmnumber);
                    lnResult = loLdcommon.moDataadapter.Fill(loUsercredential);

                    if (loUsercredential.Rows.Count > 0)
                    {
                        loLdcommon.gcErrormessage = "" + loUsercredential.Rows.Count.ToString();
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "Clear to login";
                    }

                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();

                }

                lcSqlcmd = null;
                return loUsercredential;
            }

            catch (Exception e)
            {
                loLdcommon.ExceptionError(e, "Exception", "While Checking Previous Credential");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns null with "No Records Found" when the query yields no rows. Callers therefore
        /// get null both for an empty portfolio and for a failure, and must read gcErrormessage to
        /// tell them apart.
        /// </summary>
        public DataTable GetPortFolioEntries(Cliole loLdcommon, string tcClientcode, string tcStockcategory)
        {
            string lcSqlcmd = string.Empty;

            try
            {

                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }


                DataTable loDentries = new DataTable();

                // Sums ST.QUANTITY across rows that share the grouped columns, limited to one
                // client, FNYEAR and category, and sorts the result by description.
                lcSqlcmd = "select sum(ST.QUANTITY) AS QUANTITY,";
                lcSqlcmd += "ST.STOCKCODE,";
                lcSqlcmd += "ST.CLIENTCODE,";
                lcSqlcmd += "ST.COMPANYCODE,";
                lcSqlcmd += "ST.STOCKCATEGORY, ";
                lcSqlcmd += "CM.SECTORCODE,";
                lcSqlcmd += "CM.GROUPCODE,";
                lcSqlcmd += "CM.DESCRIPTION,";
                lcSqlcmd += "CM.SCRIPNAME ";
                lcSqlcmd += "from STOCKMOVEMENT ST ";
                lcSqlcmd = lcSqlcmd + "WHERE ST.CLIENTCODE=:pClientcode ";
                lcSqlcmd = lcSqlcmd + "and ST.FNYEAR=:pFnyear ";
                lcSqlcmd = lcSqlcmd + "and ST.CATEGORY=:pCategory ";
                lcSqlcmd += "group by ST.STOCKCODE,ST.CLIENTCODE,ST.COMPANYCODE,ST.STOCKCATEGORY,";
                lcSqlcmd += "CM.SECTORCODE,CM.GROUPCODE,CM.DESCRIPTION,CM.SCRIPNAME ";
                lcSqlcmd += "order by CM.DESCRIPTION ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                // Parameters are added in the same order as the :pClientcode, :pFnyear and
                // :pCategory placeholders, because binding is positional by default.
                AddCharParameter(loLdcommon.moDataadapter.SelectCommand.Parameters, "pClientcode", tcClientcode);
                // FNYEAR is bound from gcFirmnumber, as in the credential fallback query.
                AddCharParameter(loLdcommon.moDataadapter.SelectCommand.Parameters, "pFnyear", loLdcommon.gcFirmnumber);
                AddCharParameter(loLdcommon.moDataadapter.SelectCommand.Parameters, "pCategory", tcStockcategory);
                int lnResult = loLdcommon.moDataadapter.Fill(loDentries);

                if (loDentries.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No Records Found";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    lcSqlcmd = null;
                    return null;
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    lcSqlcmd = null;
                    return loDentries;
                }

            }
            catch (Exception e)
            {
                loLdcommon.ExceptionError(e, "Exception", "While Getting Portfolio Entries");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Types every value as OracleDbType.Char. A null value is sent as DBNull.Value, that is
        /// SQL NULL, and an equality test against NULL matches no row, so a null argument yields an
        /// empty result rather than an error.
        /// </summary>
        private static void AddCharParameter(IDataParameterCollection toParameters, string tcName, object toValue)
        {
            OracleParameter loParameter = new OracleParameter(tcName, OracleDbType.Char);
            loParameter.Value = toValue ?? DBNull.Value;
            toParameters.Add(loParameter);
        }
    }
}
