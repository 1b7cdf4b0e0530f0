/*
 * Reads client signature rows, depository participant master rows, bank branch (IFSC) master rows
 * and address-proof list rows from Oracle into DataTables, and computes an HMAC-SHA512 signature
 * of a string. Each query method works through a Cliole object. It uses that object's open gcConn
 * and reports through its gcErrormessage. It refuses to run when the connection is not open, or
 * when a 32-bit process runs on a 64-bit OS unless tlCalledfromccm is true. On an empty result or
 * an error it returns null and leaves a message. On the try path the finally block disposes the
 * adapter and the connection and nulls both, so the caller must give loLdcommon a newly opened
 * connection before the next call; getDPMaster and getIFSCmaster skip this when their show-error
 * flag is false. Caught exceptions are written through WriteToErrorLog.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using clientlevel;
using System.Security.Cryptography;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using BLL;
using System.Text.RegularExpressions;
namespace EKyc
{
  public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns the signature rows for one client from CLIENTACCT and from CLIENTSITEDETAIL, the
        /// latter joined to CLIENTGENINFO for the firm signature, merged with UNION ALL and sorted
        /// by client code. Rows with status 'I' or without CLIENTSIGNATURE are left out. Returns
        /// null when nothing matches or on error, with the reason in gcErrormessage.
        /// </summary>
        public DataTable getClientsignature(Cliole loLdcommon, string
         tcClientcode,string tcFirmnumber,bool tlCalledfromccm)
        {

            // This guard runs before the try, so returning here leaves gcConn and moDataadapter as
            // they are; no finally block runs for it.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // On a 64-bit OS a 32-bit process is turned away unless tlCalledfromccm is true; the
            // connection is closed here but, being outside the try, it is not disposed or nulled.
            if (Environment.Is64BitOperatingSystem)
            {

                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            string lcsql = string.Empty;
            try
            {
               

                lcsql = "Select  Clientid, Clientcode, Firmcsignature as firmcsig  , Clientusignature as clientusig,signtime, signnotes Content, ";
                // Each branch builds picturepath from the firm number and client code. For
                // example, firm F1 and client C100 give /clientacct/F1/C100/Esign/C100 here and
                // /clientacct/F1/C100/Esign_foreign/C100 in the second branch.
                lcsql += "CASE  WHEN (Clientusignature is not NULL) or (Clientisignature is not NULL) THEN 'Clientsignature' WHEN Clientsignature is not null THEN 'Clientsignature' Else 'No Signature' END as signaturetype, '/clientacct/' || :tcFirmnumber || '/' || CLIENTCODE  ||'/Esign/'||CLIENTCODE  picturepath ";
                // signturedate keeps only the day part of signtime by formatting it as dd/mm/yyyy
                // and parsing it back.
                lcsql += ", to_date(to_char(signtime,'dd/mm/yyyy') ,'dd/mm/yyyy') signturedate FROM CLIENTACCT WHERE  CLIENTSIGNATURE   is not null AND clientcode = :tcClientcode ";
                lcsql += "and Status <> 'I' ";
                lcsql += "Union All Select  CLIENTSITEDETAIL.Clientid, CLIENTSITEDETAIL.Clientcode, CLIENTGENINFO.Firmcsignature as firmcsig  , CLIENTSITEDETAIL.Clientusignature as clientusig,signtime, signnotes ,";
                lcsql += "CASE  WHEN (Clientusignature is not NULL) or (Clientisignature is not NULL) THEN 'Clientsignature' WHEN CLIENTSITEDETAIL.Clientsignature is not null THEN 'Clientsignature' Else 'No Signature' END as signaturetype ,'/clientacct/' || :tcFirmnumber || '/' || CLIENTCODE  ||'/Esign_foreign/'||CLIENTCODE  picturepath";
                lcsql += ",to_date(to_char(CLIENTSITEDETAIL.signtime,'dd/mm/yyyy') ,'dd/mm/yyyy') signturedate FROM CLIENTSITEDETAIL left join CLIENTGENINFO ";
                lcsql += "on CLIENTGENINFO.clientid = CLIENTSITEDETAIL.clientid where CLIENTSITEDETAIL.CLIENTSIGNATURE is not null and CLIENTSITEDETAIL.clientcode = :tcClientcode ";
                lcsql += "and CLIENTSITEDETAIL.Status <> 'I' Order By Clientcode";

                OracleCommand loCommand = new OracleCommand(lcsql, loLdcommon.gcConn);
                // Both :tcFirmnumber and :tcClientcode appear twice in the SQL; binding by name
                // lets each parameter added once fill every occurrence, whereas positional binding
                // would need one value per placeholder in order.
                loCommand.BindByName = true;
                loCommand.Parameters.Add("tcFirmnumber", OracleDbType.Varchar2).Value = (object)tcFirmnumber ?? DBNull.Value;
                // A null client code is sent as DBNull, and clientcode = NULL is never true in
                // SQL, so no row matches and the empty-result path runs.
                loCommand.Parameters.Add("tcClientcode", OracleDbType.Varchar2).Value = (object)tcClientcode ?? DBNull.Value;
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable dtr = new DataTable();
                int i = loLdcommon.moDataadapter.Fill(dtr);
                // An empty result counts as a failure: the table is disposed, the message set and
                // null returned, and the finally block still disposes the adapter and connection.
                if (dtr.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = "Client's Signature not found in database";
                    dtr?.Dispose();
                    dtr = null;
                    lcsql = null;
                    return null;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcsql = null;
                return dtr;


            }
            catch (Exception e)
            {
                // Looks for the marker lncc in the stack trace and, when it is found past the
                // start, converts the text starting six characters after it to an int; otherwise
                // Line stays 0. The number is appended to the message after the method name.
                int Line = 0;
                if (Regex.IsMatch(e.StackTrace, "lncc(.+)"))
                {
                    if (Regex.Match(e.StackTrace, "lncc(.+)").Index > 0)
                    {
                        Line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf("lncc", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + e.Message + Environment.NewLine + "Method: " + MethodBase.GetCurrentMethod().Name + "-## Line No# " + Line.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The SQL text that was being run is logged together with the firm number before
                // null is returned.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage,
                    loLdcommon.gcFirmnumber, lcsql);
                return null;

            }
            finally
            {
                // This runs on every exit from the try, including the returns above, so after a
                // call gcConn is null and the caller has to set up a new open connection for the
                // next query.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }
        /// <summary>
        /// Get DP master
        /// </summary>
        /// <param name="tcDpid"> '16'</param>
        public DataTable getDPMaster(Cliole loLdcommon, string tcDpid, bool tbShowerror = true,bool tlCalledfromccm=false
            )
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {

                if (!Environment.Is64BitProcess&&!tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                // Lists the depository participants of the firm in loLdcommon.gcFirmnumber, or
                // only the one whose dpid equals tcDpid when that is not blank. AsmdpType is 2 for
                // CDSL, 1 for NSDL and null for any other type, and gstno1, store_value and
                // depositoryname come back as empty strings.
                OracleCommand loCommand = new OracleCommand();
                loCommand.BindByName = true;

                string lcsql = "select CASE WHEN DPMaster.DPType = 'CDSL' THEN 2 WHEN DPMASTER.DPTYPE = 'NSDL' THEN 1 END AsmdpType,"
                + "dpid depositoryparticipant, dpname,address1, address2,city,district,state,country,dppincode pincode,panno panno1,'' gstno1, "
                + "'' store_value,'' depositoryname from dpmaster where firmid = :gcFirmnumber";
                loCommand.Parameters.Add("gcFirmnumber", OracleDbType.Varchar2).Value = (object)loLdcommon.gcFirmnumber ?? DBNull.Value;

                // A null, empty or whitespace tcDpid adds no filter, so all of the firm's rows
                // come back.
                if (!string.IsNullOrWhiteSpace(tcDpid))
                {
                    lcsql += " and dpmaster.dpid = :tcDpid";
                    loCommand.Parameters.Add("tcDpid", OracleDbType.Varchar2).Value = tcDpid;
                }

                loCommand.CommandText = lcsql;
                loCommand.Connection = loLdcommon.gcConn;
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable dtr = new DataTable();
                loLdcommon.moDataadapter.Fill(dtr);
                // With tbShowerror false, an empty result returns null without setting
                // gcErrormessage or closing the connection, so any earlier message stays in place.
                if (dtr.Rows.Count == 0)
                {
                    if (tbShowerror)
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loLdcommon.gcErrormessage = "No Data Available..";
                    }
                    dtr?.Dispose();
                    dtr = null;
                    return null;
                }
                // tbShowerror also decides who owns the connection: when it is false the
                // connection stays open here and in finally, together with moDataadapter, so the
                // caller can run further queries on it and must close it itself.
                if (tbShowerror)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                // On success the message carries the row count, e.g. 3 rows give Ok...3.
                loLdcommon.gcErrormessage = "Ok..." + dtr.Rows.Count.ToString();
                lcsql = null;
                return dtr;


            }
            catch (Exception e)
            {
                int Line = 0;
                if (Regex.IsMatch(e.StackTrace, "lncc(.+)"))
                {
                    if (Regex.Match(e.StackTrace, "lncc(.+)").Index > 0)
                    {
                        Line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf("lncc", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + e.Message + Environment.NewLine + "Method: " + MethodBase.GetCurrentMethod().Name + "-## Line No# " + Line.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage,
                    loLdcommon.gcFirmnumber, "");
                return null;

            }
            finally
            {
                if (tbShowerror)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
               
            }
        }

        /// <summary>
        /// Searches bank branch rows in wtbnk, limited to four bank codes and to rows with no end
        /// date and a non-null ben_add61, optionally filtered by IFSC, bank name, city and state.
        /// Any blank filter is skipped. ms_state and mt_city are joined by their codes so the state
        /// and city names can be matched.
        /// </summary>
        public DataTable getIFSCmaster(Cliole loLdcommon, string tcIfSCcode, string tcBankname, string tcBankcity,
            string tcBankstate, bool lbShowError = true,bool tlCalledfromccm=false)
        {
            string lcsql = string.Empty;


            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {

                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            // This runs outside the try. A null or blank city is left as it is, so the city
            // filter below is skipped; any other city is wrapped in %.
            tcBankcity = string.IsNullOrWhiteSpace(tcBankcity) ? tcBankcity : "%" + tcBankcity.ToUpper().Trim() + "%";
            try
            {
                OracleCommand loCommand = new OracleCommand();
                loCommand.BindByName = true;

                // decode turns each of the four allowed bank codes into a numeric bankid and a
                // short bankcode. ifsccode is the trimmed ben_add61 left-padded with zeros to 11
                // characters, e.g. an 8-character value gets three leading zeros. Branch type '1'
                // reads Service Branch and anything else reads Main Branch.
                lcsql = "Select decode(bnk_cd,'001',1,'129',2,'000',3,'130',4) bankid,decode(bnk_cd,'001','CANBK','129','HDFC','000','BANDHAN',"
                + "'130','AU') bankcode,lpad(trim(ben_add61),11,'0') ifsccode,bnk_nm bankname " +
                   ",decode(BNK_TYP,'1','Service Branch','Main Branch') servicetype " +
                   ",mcr_cd micrcode,str_nm || ' ' || are_cd || ' ' || brn_nm add1, '' add2,'' add3,int_ac_no accountnum,"
                + "'' swiftcode,of_cd boctrlnum,of_nm addctrlcode, :gcFirmnumber store_value,'' efdate,'DEFAULT' micrmatch,'DEFAULT' rtgsmat,'' Branch " +
                  " from wtbnk left outer join ms_state on ms_state.ste_cd=wtbnk.ben_add51  left outer join mt_city  on mt_city.cty_cd=wtbnk.ben_add41 " +
                   " where 1 = 1";
                // The firm number only fills the store_value output column; it does not filter
                // rows.
                loCommand.Parameters.Add("gcFirmnumber", OracleDbType.Varchar2).Value = (object)loLdcommon.gcFirmnumber ?? DBNull.Value;
                if (!string.IsNullOrWhiteSpace(tcIfSCcode))
                {
                    // This compares the raw ben_add61 column with the given code exactly, not with
                    // the zero-padded ifsccode shown in the output.
                    lcsql += " and wtbnk.ben_add61 = :tcIfSCcode";
                    loCommand.Parameters.Add("tcIfSCcode", OracleDbType.Varchar2).Value = tcIfSCcode;
                }
                if (!string.IsNullOrWhiteSpace(tcBankname))
                {
                    lcsql += " and wtbnk.bnk_nm like :tcBankname";
                    // The name is uppercased and padded with spaces to 40 characters before the
                    // wildcard, e.g. abc becomes ABC, 37 spaces and %, so the pattern requires
                    // those spaces after the name; a name longer than 40 characters is not cut and
                    // only gets the %.
                    loCommand.Parameters.Add("tcBankname", OracleDbType.Varchar2).Value = tcBankname.ToUpper().PadRight(40, ' ') + "%";
                }
                if (!string.IsNullOrWhiteSpace(tcBankcity))
                {
                    lcsql += " and mt_city.cty_nm like :tcBankcity";
                    // The city was already wrapped before the try, e.g. " pune " became %PUNE%, so
                    // it matches any city name containing PUNE.
                    loCommand.Parameters.Add("tcBankcity", OracleDbType.Varchar2).Value = tcBankcity;
                }
                if (!string.IsNullOrWhiteSpace(tcBankstate))
                {
                    lcsql += " and ms_state.ste_nm like :tcBankstate";
                    // The state is handled like the bank name but with a width of 20, e.g. up
                    // becomes UP, 18 spaces and %.
                    loCommand.Parameters.Add("tcBankstate", OracleDbType.Varchar2).Value = tcBankstate.ToUpper().PadRight(20, ' ') + "%";
                }
                lcsql += " and wtbnk.end_ty_dt is null and wtbnk.bnk_cd in('001','129','000','130')";
                lcsql += " and ben_add61 is not null ";



                loCommand.CommandText = lcsql;
                loCommand.Connection = loLdcommon.gcConn;
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable dtr = new DataTable();
                loLdcommon.moDataadapter.Fill(dtr);
                // Only an IFSC lookup treats no rows as an error, and it sets the message whatever
                // lbShowError is; a search by name, city or state alone returns an empty, non-null
                // table.
                if (!string.IsNullOrWhiteSpace(tcIfSCcode))
                {
                    if (dtr.Rows.Count == 0)
                    {
                        loLdcommon.gcErrormessage = "No IFSC Data found..";
                        if (lbShowError)
                        {
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                        }
                        dtr?.Dispose();
                        dtr = null;
                        return null;
                    }
                }
                
                  
                // As in getDPMaster, lbShowError false keeps the connection and adapter alive for
                // the caller to reuse and close.
                if (lbShowError)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                 
                lcsql = null;
                return dtr;


            }
            catch (Exception e)
            {
                int Line = 0;
                if (Regex.IsMatch(e.StackTrace, "lncc(.+)"))
                {
                    if (Regex.Match(e.StackTrace, "lncc(.+)").Index > 0)
                    {
                        Line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf("lncc", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + e.Message + Environment.NewLine + "Method: " + MethodBase.GetCurrentMethod().Name + "-## Line No# " + Line.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage,
                    loLdcommon.gcFirmnumber, "--");
                return null;
            }
          
            finally
            {
                if (lbShowError)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
                
            }



        }

        /// <summary>
        /// Returns the address-proof list from kraaddproofm ordered by lstname, then docdesc. When
        /// lbOnlyCKycproof is true, only rows with ckyc_ind = 1 come back. No value from the caller
        /// goes into the SQL.
        /// </summary>
        public DataTable getKraAddressProof(Cliole loLdcommon, bool tlCalledfromccm = false,
            bool lbOnlyCKycproof = false)
        {

            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {

                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            string lcsql = string.Empty;
            try
            {

                lcsql = "Select lstcd,lstname,subtype,docdesc,ckyc_ind " +
                  "from kraaddproofm ";
                if (lbOnlyCKycproof)
                {
                    lcsql += " where ckyc_ind = 1 ";
                }
                lcsql += " Order by lstname,docdesc ";

                // The adapter is built directly from the SQL text and the connection, since the
                // query has no parameters to bind.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsql, loLdcommon.gcConn);
                DataTable dtr = new DataTable();
                int i = loLdcommon.moDataadapter.Fill(dtr);
                if (dtr.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = "No Data Available..";
                    dtr?.Dispose();
                    dtr = null;
                    return null;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // As in getDPMaster, the success message carries the row count.
                loLdcommon.gcErrormessage = "Ok..." + dtr.Rows.Count.ToString();
                lcsql = null;
                return dtr;


            }
            catch (Exception e)
            {
                int Line = 0;
                if (Regex.IsMatch(e.StackTrace, "lncc(.+)"))
                {
                    if (Regex.Match(e.StackTrace, "lncc(.+)").Index > 0)
                    {
                        Line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf("lncc", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + e.Message + Environment.NewLine + "Method: " + MethodBase.GetCurrentMethod().Name + "-## Line No# " + Line.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage,
                    loLdcommon.gcFirmnumber, lcsql);
                return null;

            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }




        }
        /// <summary>
        /// Computes an HMAC-SHA512 of the UTF-8 bytes of checksum, keyed with the UTF-8 bytes of
        /// secretkey, and returns it as Base64; the 64-byte hash encodes to 88 characters. On an
        /// exception it instead returns a string starting with Error:, so callers have to tell a
        /// signature from a failure by its content.
        /// </summary>
        public string signaturechecksum(string secretkey, string checksum)
        {
            try
            {
                using (HMACSHA512 myhmacsha512 = new HMACSHA512())
                {
                    myhmacsha512.Key = Encoding.UTF8.GetBytes(secretkey);
                    byte[] hashValue = myhmacsha512.ComputeHash(Encoding.UTF8.GetBytes(checksum));
                    string xsignature = Convert.ToBase64String(hashValue);
                    if(hashValue !=null)
                    {
                        // The raw hash bytes are zeroed once the Base64 string has been made,
                        // leaving only the returned string.
                        Array.Clear(hashValue,0,hashValue.Length);
                    }
                    hashValue = null;
                    return xsignature;
                }
            }
            catch (Exception e)
            {
                // A null secretkey or checksum makes Encoding.GetBytes throw, which lands here and
                // yields the error string in place of a signature; the inner exception text is
                // added when present.
                int Line = 0;
                if (Regex.IsMatch(e.StackTrace, "lncc(.+)"))
                {
                    if (Regex.Match(e.StackTrace, "lncc(.+)").Index > 0)
                    {
                        Line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf("lncc", 0) + 6));
                    }
                }
                return "Error:" + e.Message +   "--" + e.InnerException?.ToString() +  "-## Line No# " + Line.ToString();
            }

        }
    }
}
