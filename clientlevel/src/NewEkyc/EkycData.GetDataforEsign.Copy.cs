/*
 * Loads one client's customer profile and KYC desktop record from Oracle into a two-table DataSet
 * for e-sign use. The caller's Cliole object supplies the open connection, holds the data adapter
 * and receives the status or error text in gcErrormessage. The method checks the connection and
 * process bitness, then runs two parameterized queries on the same client code. It returns null on
 * any failure or when no customer row exists. Once the try block is entered, the finally block
 * disposes and nulls both the adapter and the connection on the caller's object, so that object
 * needs a new connection before reuse.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using clientlevel;
using System.Net.Http;

namespace NewEkyc
{
    public class EkycData : BLL.BllDisposable
    {

        #region "Esign WebReference"


        /// <summary>
        /// Passing true for tlCalledfromccm skips only the 64-bit process check. On success
        /// gcErrormessage holds the customer row count rather than an error.
        /// </summary>
        public System.Data.DataSet getDataforEsign(Cliole loLdcommon, string tcClientcode, bool tlCalledfromccm = false)
        {

            // This return happens before the try block, so the connection is neither closed nor
            // disposed here.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is not open. Please check";
                return null;
            }

            if (System.Environment.Is64BitOperatingSystem)
            {
                // Only a 32-bit process on a 64-bit OS is rejected; on a 32-bit OS the check is
                // skipped entirely. The connection is closed but not disposed, since this is
                // outside the try block.
                if (!System.Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = "This application is not executed in 64 bit environment";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();

                    return null;
                }
            }
            try
            {
                // Branch data is LEFT JOINed, so its columns may be null, but cmentity is INNER
                // JOINed, so a customer without a matching entity firm yields no row. email_arn
                // and mobile_arn take the branch value and fall back to the entity value when the
                // branch one is null.
                string lcQuery = "SELECT clientcode, ClientFullname, susrFullname relationship, customer.schemecode, customer.firmnumber, ";
                lcQuery += "customer.clientmobiletodcp, customer.clientemailidtodcp, customer.branchcode, ClientMobileApp, ClientEmailidApp, ";
                lcQuery += "DateofBirth, clientpan , ClientAddress1, ClientAddress2, ClientAddress3, clientcity , clientpincode , ClientState, ";
                lcQuery += "clientcountry , clienttype , brokerid , activefrom, cmbranch.address branchaddress, cmbranch.firstname firstname, ";
                lcQuery += "cmbranch.LastName lastname, cmbranch.emailid branchemailid, cmbranch.mobileno branchmobile, cmentity.email entityemail, ";
                lcQuery += "cmentity.mobile entitymobile, cmentity.entitydesc,  NVL(cmbranch.email_arn,cmentity.email_arn) email_arn, NVL(cmbranch.mobile_arn,cmentity.mobile_arn) mobile_arn,clientmobiletodcp2 ";
                lcQuery += "FROM    support.customer LEFT JOIN support.cmbranch ON customer.firmnumber = cmbranch.firmnumber ";
                lcQuery += "AND customer.branchcode=cmbranch.branchcode INNER JOIN support.cmentity ON cmentity.firmnumber= customer.firmnumber ";
                lcQuery += "WHERE customer.clientcode=:clientcode";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                // A null client code is bound as DBNull, and clientcode = NULL matches nothing, so
                // it ends in the "No Data Found" path.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("clientcode", (object)tcClientcode ?? DBNull.Value));
                DataTable loDbdatatable = new DataTable();
                int nCnt = loLdcommon.moDataadapter.Fill(loDbdatatable);

                lcQuery = "SELECT clientcode,firmnumber, firstname,lastname,emailid,mobileno,TYPE,kra_modifiedon,kra_lastupdate,";
                lcQuery += "kra_verified,kra_solid,msgfielddone,msgfieldmisscode,msgfieldpending,activestatus,remarks,kycrec, ";
                // A communicationmode of '1' gives ccemail 'Y', '2' gives ccsms 'Y', and any other
                // value gives 'N' for both.
                lcQuery += "occupationtype,incomerange,brokerid ,mothername,(CASE WHEN UPPER(communicationmode)='1' THEN 'Y' ELSE 'N' END) as ccemail,";
                lcQuery += " (CASE WHEN UPPER(communicationmode)='2' THEN 'Y' ELSE 'N' END) as ccsms,addressline1,addressline2,addressline3,city ,";
                lcQuery += "pincode,state,country,ipno,kycrequestdate,STATUS,uboname,comkraerr, MACHINEID,";
                lcQuery += "PANSTATUS,PANGIR,ADDVER1STATUS,ADDVER2STATUS,CLIENTTYPE,upload_modifiedon,upload_lastupdate,";
                lcQuery += "catg,TO_CHAR(appaddedon,'YYYY/MM/DD HH24:MI')  appaddedon,PEP,doc1 as panattachment , doc2 as aadharattachment, doc4 as paymentreceipt, doc12 as indianpassport, doc13 as voterid, doc14 as passbook , doc23 as leiattachment, doc31 as incomeproof, doc32 as networth, doc26 as selfie, sign_otp, esign_erro ";
                lcQuery += "FROM ACCOUNTS.CKYC_DESKTOP WHERE clientcode=:clientcode";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("clientcode", (object)tcClientcode ?? DBNull.Value));
                System.Data.DataTable dswebDatatable = new System.Data.DataTable();
                int ndswebCnt = loLdcommon.moDataadapter.Fill(dswebDatatable);


                System.Data.DataSet loDataset = new System.Data.DataSet();
                // Only the customer query decides success; an empty KycDesktop table is still
                // returned.
                if (loDbdatatable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No Data Found";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();

                    loDataset?.Dispose(); loDataset = null;
                    loDbdatatable?.Dispose(); loDbdatatable = null;
                    dswebDatatable?.Dispose(); dswebDatatable = null;
                    return null;
                }

                // Consumers of the DataSet find the tables by these names.
                loDbdatatable.TableName = "Clientdata";
                dswebDatatable.TableName = "KycDesktop";

                //add tables to dataset
                loDataset.Tables.Add(loDbdatatable);
                loDataset.Tables.Add(dswebDatatable);
                // With one matching customer this reads "Total records for ccm are 1".
                loLdcommon.gcErrormessage = "Total records for ccm are " + Convert.ToString(loDbdatatable.Rows.Count);

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                lcQuery = null;

                return loDataset;
            }
            catch (Exception exe)
            {
                int erroratline = 0;
                // Pulls the first "line N" number from the stack trace. erroratline stays 0 when
                // the trace carries no line information.
                if (Regex.IsMatch(exe.StackTrace, "line *"))
                {

                    if (Regex.Match(exe.StackTrace, "line *").Index > 0)
                        erroratline = Convert.ToInt32(Regex.Match(exe.StackTrace, @"line\s+(\d+)").Groups[1].Value);

                }
                loLdcommon.gcErrormessage = exe.Message + System.Environment.NewLine + "Method Name : " + MethodBase.GetCurrentMethod().Name + " at line " + erroratline.ToString();

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // The error is logged after the connection is closed, with the method name, trace,
                // composed message and firm number.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name.ToString(), exe.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber);

                return null;
            }
            finally
            {
                //Close connection after all req
                loLdcommon.moDataadapter.Dispose();
                // The finally block runs after the return value has been chosen, so the returned
                // DataSet is unaffected by these disposals.
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion
    }

}
