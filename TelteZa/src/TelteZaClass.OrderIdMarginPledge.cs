/*
 * Creates payment orders and drives the POA-to-margin-pledge screens, returning tilde-delimited
 * strings whose first field is "99" on success or "01" on failure. Each public method runs
 * OptionHistory or Initconnection first and goes on only when that result starts with "99".
 * Queries go through the shared oConn connection or the LD_DataTable helper, and result tables are
 * turned into JSON with DataTableToJSONWithJSONNet. getOrderId checks the IFSC against a gateway
 * lookup, creates a Razorpay order, records it as 'Initiated' and returns an encrypted summary.
 * updatepoatomarginpledge hands Clientlogin an XML file that ConvertstringtoXml builds from a
 * pipe-and-tilde record string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Xml;
using System.Data.Common;
using ldNSDLDLL;
using Ionic.Zip;
using System.Net.Mail;
using FTApiCall;
using Razorpay.Api;
using System.Web.UI;
using System.Security.Cryptography;


namespace TelteZa
{
    public partial class TelteZaClass
    {

        /// <summary>
        /// Get the Order id from Razor for Auto debit payment mode and store in the local table with status as 'Initiated'
        /// </summary>
        /// <param name="lcFirmNumber">     </param>
        /// <param name="lcClientCode">    </param>
        /// <param name="lcBranchId">   </param>
        /// <param name="lcFinancialYear">    </param>
        /// <param name="lcBankName">    </param>
        /// <param name="lcIFSCCode">    </param>
        /// <param name="lcAccountNo">    </param>
        /// <param name="lcAccountName">    </param>
        /// <param name="lnAmount">    </param>
        /// <param name="lcPaymentMethod">    </param>
        /// <param name="lcMerchantId">    </param>
        /// <param name="lcDataString">    </param>
        /// <returns>99~orderid~key~code type~encryptdata or errormessage as 01~</returns>
        public string getOrderId(string lcFirmNumber, string lcClientCode, string lcBranchId, string lcFinancialYear, string lcBankName, string lcIFSCCode, string lcAccountNo, string lcAccountName, long lnAmount, string lcPaymentMethod, string lcMerchantId, string lcDataString)
        {

            DataTable datatable = new DataTable();
            string xmlresponse = string.Empty;
            string lcQuery = string.Empty;
            string lcOrderId = string.Empty;
            string tcSigkeyRequest = string.Empty;
            string tcSigkeyResponse = string.Empty;
            // Captures every argument, including the account number, so the same text can be
            // logged at entry and again when the IFSC check or order creation fails.
            string lcParameters = "Parameters in method call from Mobile app to dll : " + lcFirmNumber + "," + lcClientCode + "," + lcBranchId + "," + lcFinancialYear + "," + lcBankName + "," + lcIFSCCode + "," + lcAccountNo + "," + lcAccountName +"," + lnAmount + "," + lcPaymentMethod + "," + lcMerchantId + "," + lcDataString;
            // Goes into the SQL text as the first argument of ldbo.fn_getuniqueno for each
            // non-blank stored credential column below.
            var rpPassword = "<DB-DECRYPTION-KEY>";

            WriteMessageLog(lcParameters);
            try
            {
                string result;
                // Any OptionHistory result not starting with "99" is returned to the caller
                // unchanged. A result shorter than two characters makes Substring throw, which
                // ends in the outer catch.
                result = OptionHistory(lcFirmNumber, lcClientCode, "Daytoday    ", "Get RzorPay Order ID", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                WriteMessageLog(result);
                if (result.Substring(0,2) != "99")
                {
                    return result;
                }


                lcQuery = "Select distinct TblAtompaymentgateway.Cfirmnumber as Cfirmnumber,TblAtompaymentgateway.Cmerchantid as Cmerchantid,";
                lcQuery = lcQuery + "TblAtompaymentgateway.Ntransactionamt as Ntransactionamt,TblAtompaymentgateway.Cloginid as Cloginid,";
                // nvl(trim(x), ' ') = ' ' is true for null, empty and all-space values, so those
                // pass through unchanged. Only non-blank values go through ldbo.fn_getuniqueno.
                lcQuery = lcQuery + " case when nvl(trim(TblAtompaymentgateway.cPassword), ' ') = ' ' then TblAtompaymentgateway.cPassword else ldbo.fn_getuniqueno('" + rpPassword + "', TblAtompaymentgateway.cPassword) end As cPassword, ";
                lcQuery = lcQuery + "TblAtompaymentgateway.Cproductid as Cproductid,TblAtompaymentgateway.Ccurrency as Ccurrency,TblAtompaymentgateway.Cchannelid as Cchannelid, ";
                lcQuery = lcQuery + " case when nvl(trim(TblAtompaymentgateway.Csignature_Request), ' ') = ' ' then TblAtompaymentgateway.Csignature_Request else ldbo.fn_getuniqueno('" + rpPassword + "', TblAtompaymentgateway.Csignature_Request) end As cSignature_Request, ";
                lcQuery = lcQuery + " case when nvl(trim(TblAtompaymentgateway.Csignature_Response), ' ') = ' ' then TblAtompaymentgateway.Csignature_Response else ldbo.fn_getuniqueno('" + rpPassword + "', TblAtompaymentgateway.Csignature_Response) end As cSignature_Response, ";
                lcQuery = lcQuery + "TblAtompaymentgateway.Cdiscriminator as Cdiscriminator, ";
                lcQuery = lcQuery + "TblAtompaymentgateway.CURL as CURL, ";
                lcQuery = lcQuery + "TblAtompaymentgateway.CUPDATEDIRECTLIMIT as CUPDATEDIRECTLIMIT, ";
                lcQuery = lcQuery + "TblAtompaymentgateway.CVOUCHERSERIES as CVOUCHERSERIES, TblAtompaymentgateway.cExchangecode, ";
                lcQuery = lcQuery + "TblAtompaymentgateway.CTPVKEY, TblAtompaymentgateway.CNTPVKEY ";
                lcQuery = lcQuery + "from TblAtompaymentgateway TblAtompaymentgateway ";
                // The filter is on firm and merchant. If several rows match, only the first row is
                // read below.
                lcQuery = lcQuery + " where TblAtompaymentgateway.Cfirmnumber='" + EscapeSqlLiteral(lcFirmNumber) + "' ";
                lcQuery = lcQuery + " and TblAtompaymentgateway.Cmerchantid='" + EscapeSqlLiteral(lcMerchantId) + "' ";              

                // A null or empty result means no gateway row is set up for this firm and merchant
                // pair, and the method returns "01~" without calling out.
                datatable = LD_DataTable(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);

                if (datatable == null || datatable.Rows.Count == 0)
                {
                    return "01~Razor Payment Gateway details does not exist";
                }

                // These two decoded columns become the Razorpay key id and secret further down.
                // The request value is also handed back to the caller as the third field of the
                // success string.
                tcSigkeyRequest = datatable.Rows[0]["Csignature_Request"].ToString();
                tcSigkeyResponse = datatable.Rows[0]["Csignature_Response"].ToString();

                // These ServicePointManager settings are process-wide, so every later
                // HttpWebRequest in the AppDomain also uses TLS 1.2 without Expect: 100-continue.
                ServicePointManager.Expect100Continue = false;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // Each key is appended to CURL to form a lookup URL. key1 is always tried; key2 is
                // tried only for non-UPI methods when the first response fails the IFSC test.
                string key1 = datatable.Rows[0]["ctpvkey"].ToString();
                string key2 = datatable.Rows[0]["cntpvkey"].ToString();

                string URL = datatable.Rows[0]["CURL"].ToString();
                WriteMessageLog("URL : "+URL);
                URL = URL + key1;
                // A plain GET whose network credential is the key as user name with an empty
                // password. The second Credentials assignment replaces the first, so only the
                // NetworkCredential takes effect.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
                req.Method = "GET";
                req.ContentType = "application/json";
                req.UseDefaultCredentials = true;
                req.PreAuthenticate = true;
                req.Credentials = CredentialCache.DefaultCredentials;
                req.Credentials = new NetworkCredential(key1, "");
                WebResponse response = req.GetResponse();
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    xmlresponse = reader.ReadToEnd();
                }

                // For UPI the response from key1 is the only one checked.
                if (lcPaymentMethod != "UPI")
                {
                    // The test is a raw substring search of the response body for the first four
                    // IFSC characters. For example, an IFSC beginning "ABCD" passes if "ABCD"
                    // appears anywhere in the body. An IFSC shorter than four characters throws
                    // here and ends in the outer catch.
                    if (xmlresponse.Contains(lcIFSCCode.Substring(0, 4)) == false)
                    {
                        URL = datatable.Rows[0]["CURL"].ToString() + key2;
                        req = (HttpWebRequest)WebRequest.Create(URL);
                        req.Method = "GET";
                        req.ContentType = "application/json";
                        req.UseDefaultCredentials = true;
                        req.PreAuthenticate = true;
                        req.Credentials = CredentialCache.DefaultCredentials;
                        req.Credentials = new NetworkCredential(key2, "");
                        response = req.GetResponse();
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            xmlresponse = reader.ReadToEnd();
                        }
                    }
                }               

                // This runs for every payment method. It rejects the request with the IFSC and
                // bank name on separate lines, and no order is created.
                if (xmlresponse.Contains(lcIFSCCode.Substring(0, 4)) == false)
                {
                    xmlresponse = "01~Invalid IFSC Code : " + lcIFSCCode + Environment.NewLine + "Bank Name : " + lcBankName;
                    WriteMessageLog(lcParameters);
                    return xmlresponse;
                }

                // The Razorpay client takes the key id first and the secret second.
                RazorpayClient client = new RazorpayClient(tcSigkeyRequest, tcSigkeyResponse);

                // When the trimmed name is over 50 characters, the first 50 characters of the
                // untrimmed string are used, so leading spaces count toward the limit. The
                // assignment also writes the shortened name back into lcAccountName.
                object BankAccount = new BankDetails
                {
                    account_number = lcAccountNo,
                    name = (lcAccountName = lcAccountName.Trim().Length > 50 ? lcAccountName.Substring(0, 50) : lcAccountName.Trim()),
                    ifsc = lcIFSCCode
                };

                // This inner try reports order-creation failures as "01~" with the message and
                // stack trace. Failures elsewhere reach the outer catch, which returns the bare
                // message.
                try
                {
                    Dictionary<string, object> options = new Dictionary<string, object>();
                    options.Add("amount", lnAmount); // amount in the smallest currency unit
                    options.Add("currency", "INR");
                    options.Add("method", lcPaymentMethod);
                    options.Add("payment_capture", 1);
                    options.Add("bank_account", BankAccount);
                    Order order = client.Order.Create(options);
                    // The gateway's order id is what gets stored in tblclrecorders and returned as
                    // the second field of the result.
                    lcOrderId = order.Attributes["id"];
                }
                catch (Exception orderex)
                {
                    xmlresponse = "01~ Could not Get the Order Id" + Environment.NewLine + orderex.Message.ToString() + Environment.NewLine + "Trace : " + orderex.StackTrace.ToString();
                    WriteMessageLog(xmlresponse);
                    WriteMessageLog(lcParameters);
                    return xmlresponse;
                }

                lcQuery = "";
                lcQuery = "select ldfibs.oowncode ";
                lcQuery = lcQuery + "from ldfibs ";
                // ctermcode is compared against the client code padded to 10 characters, so "A123"
                // becomes "A123" plus six spaces. A match sets clientcode to "termcode"; no row
                // sets "clientcode". That flag is the fourth field of the result.
                lcQuery = lcQuery + "  where ldfibs.ctermcode = rpad('" + EscapeSqlLiteral(lcClientCode) + "',10,' ') ";
                lcQuery = lcQuery + "   and ldfibs.firmnumber = '" + EscapeSqlLiteral(lcFirmNumber) + "' ";

                datatable = LD_DataTable(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);
                string clientcode;
                if (datatable == null || datatable.Rows.Count == 0)
                {
                    clientcode = "clientcode";
                }
                else
                {
                    clientcode = "termcode";
                }

                // Records the order with status 'Initiated' and the database's sysdate. The insert
                // is run through oConn.Ld_Datatable directly rather than the LD_DataTable helper,
                // and the returned table is discarded.
                lcQuery = "Insert into tblclrecorders (cfirmnumber, dorderdate, corderid, cclientcode, cifsccode, caccountnumber, namount,corderstatus) values";
                lcQuery = lcQuery + "('" + EscapeSqlLiteral(lcFirmNumber) + "',sysdate,'" + EscapeSqlLiteral(lcOrderId) + "', '" + EscapeSqlLiteral(lcClientCode) + "', '" + EscapeSqlLiteral(lcIFSCCode) + "','" + EscapeSqlLiteral(lcAccountNo) + "', " + lnAmount + ", + 'Initiated')";

                datatable = new DataTable();
                datatable = oConn.Ld_Datatable(lcQuery);

                // The eight tilde-joined fields are encrypted with AES through
                // EncryptionAlgorithm. lcDate is neither a parameter nor a local, so it comes from
                // class state.
                string lcData = lcOrderId + "~" + lcFirmNumber + "~" + lcDate + "~" + lcClientCode + "~" + lcAccountNo + "~" + lnAmount + "~" + lcMerchantId + "~" + lcFinancialYear;
                EncryptionAlgorithm algorithm = new EncryptionAlgorithm();
                string encryptdata = algorithm.Encrypt<AesManaged>(lcData);

                // The result fields are, in order: 99, order id, request key, termcode or
                // clientcode flag, and the encrypted payload.
                return "99~" + lcOrderId + "~" + tcSigkeyRequest + "~" + clientcode + "~" + encryptdata;


            }
            catch (Exception laex)
            {
                // Logs the fields known so far, calls Kill on oConn, then returns the raw
                // exception message without a "01~" prefix. A caller that tests for "99" still
                // reads it as a failure.
                WriteMessageLog("Response Values from API call" + lcOrderId + "~" + lcFirmNumber + "~" + lcDate + "~" + lcClientCode + "~" + lcAccountNo + "~" + lnAmount + "~" + lcMerchantId + "~" + lcFinancialYear);
                WriteMessageLog("Exception Raised " + laex.Message.ToString() + "~" + laex.StackTrace.ToString());
                Kill(oConn);
                return laex.Message;
            }
        }

        /// <summary>
        /// Takes '|'-separated records of nine '~'-separated fields and writes them to a uniquely
        /// named XML file in the download path. It returns that file path, or null when any record
        /// has the wrong field count.
        /// </summary>
        public string ConvertstringtoXml(string tcRecordsstring)
        {
            string lcQuery = string.Empty;
            DataTable dataTable = new DataTable();
            string xmlfilename = string.Empty;

            //Create a Blank DataTable with same structure as of the PoaMargin

            lcQuery = "";
            // Selecting from Dual with Rownum=0 returns no rows, but the DataTable still gets
            // these columns with their database types to receive the parsed records.
            lcQuery = lcQuery + "Select Rpad(' ',10) as CCLIENTCODE, ";
            lcQuery = lcQuery + "       Rpad(' ',10) as CSCRIPCODE, ";
            lcQuery = lcQuery + "       Rpad(' ',12) as CISINCODE, ";
            lcQuery = lcQuery + "       To_date(Null) as DTRANSACTIONDATE, ";
            lcQuery = lcQuery + "       Rpad(' ',10) as CPOADPCODE, ";
            lcQuery = lcQuery + "       Rpad(' ',10) as CPOADPID, ";
            lcQuery = lcQuery + "       0 as nPoastock, ";
            lcQuery = lcQuery + "       0 as NENTEREDQUANTITY, ";
            lcQuery = lcQuery + "        Rpad(' ',10) as CSCRIPNAME ";
            lcQuery = lcQuery + "From Dual ";
            lcQuery = lcQuery + "     Where Rownum=0 ";

            dataTable = oConn.Ld_Datatable(lcQuery);
            // The fixed table name "PoaMargin" is written into the XML, so the consumer of the
            // file can find the table by that name.
            dataTable.TableName = "PoaMargin";

            // A trailing '|' leaves an empty last element; the blank check below skips it.
            string[] laRecords = tcRecordsstring.Split('|');

            if (laRecords.Length > 0)
            {
                //Create a unique Xml filename to hold all the records in a xml          
                xmlfilename = getDownloadPath() + "PoatoPledge" + System.Guid.NewGuid().ToString() + ".xml";

                for (var index = 0; index < laRecords.Count(); index++)
                {
                    var nestedarray = laRecords[index].Split('~');
                    // Blank or whitespace-only records are skipped rather than rejected.
                    if (!string.IsNullOrWhiteSpace(laRecords[index])) //Check not to accept balank rows
                    {
                        // Field 5 must be exactly dd/MM/yyyy. Any other form throws
                        // FormatException, which updatepoatomarginpledge catches and turns into
                        // "01~".
                        DateTime DtbFrom = DateTime.ParseExact(nestedarray[5],
                                                      "dd/MM/yyyy",
                                                      new System.Globalization.CultureInfo("en-GB"));
                        WriteMessageLog("Converted Tran date :" + DtbFrom);
                        // Exactly nine fields are required. Any other count logs a message and
                        // returns null for the whole input, discarding rows already added. The
                        // caller treats null the same as a blank file name.
                        if (nestedarray.Length == 9)
                        {
                            var row = dataTable.NewRow();
                            //Fetch the fields from the Data String
                            row["CCLIENTCODE"] = nestedarray[0];
                            row["CSCRIPCODE"] = nestedarray[1];
                            row["CISINCODE"] = nestedarray[2];
                            row["CPOADPCODE"] = nestedarray[3];
                            row["CPOADPID"] = nestedarray[4];
                            row["DTRANSACTIONDATE"] = DtbFrom;
                            // Field 6 goes to NENTEREDQUANTITY and field 7 to nPoastock, the
                            // reverse of their order in the template SELECT. The string values are
                            // converted to the column types when stored.
                            row["NENTEREDQUANTITY"] = nestedarray[6];
                            row["nPoastock"] = nestedarray[7];
                            row["CSCRIPNAME"] = nestedarray[8];
                            dataTable.Rows.Add(row);
                        }
                        else
                        {
                            WriteMessageLog("01~Input String of POA Pledge must have 9 tilda characters ");
                            return null;
                        }
                    }
                }

                //If there are some records then write the datatable to the xml file
                if (dataTable.Rows.Count > 0)
                {
                    // WriteSchema keeps column types in the file. The file is written only when
                    // rows exist, but the name is returned either way, so input made only of blank
                    // records yields a path with no file behind it.
                    dataTable.WriteXml(xmlfilename, XmlWriteMode.WriteSchema);
                }
            }
            return xmlfilename;
        }

        public string getpoatomarginpledge(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, String tdPoadate, String tcClientcode, string tcClientfilter, String tdMarketdate, String tcPledgeedpcode, String tcPledgeedpid, int tnAngleselection)

        {
            clientlevel.Thinclientlevel.Clientlogin oLogin = new clientlevel.Thinclientlevel.Clientlogin();
            string xmlresponse = "";


            string result;
            result = OptionHistory( lcFirmNumber,  tcClientcode,  "R-Ekyc    ",  "POA to Margin Pledge-Refresh",  "0",  "5",  "",  lcDataString,  lcFinancialYear,  lcBranchId);
           

            DataTable rpm_poapledgedatatable = new DataTable();
            // If OptionHistory does not return "99", xmlresponse stays empty, and the cleanup
            // below still runs before "" is returned.
            if (result.Substring(0, 2) == "99")
            {
                try
                {

                    // Both dates must match dd/MM/yyyy exactly. With an all-numeric pattern the
                    // culture does not change the result.
                    DateTime Dtmarket = DateTime.ParseExact(tdMarketdate,
                                                      "dd/MM/yyyy",
                                                      new System.Globalization.CultureInfo("en-US"));
                    DateTime DtPoadate1 = DateTime.ParseExact(tdPoadate,
                                                      "dd/MM/yyyy",
                                                      new System.Globalization.CultureInfo("en-US"));

                    rpm_poapledgedatatable = oLogin.PoatoMarginPledge(DtPoadate1, tcClientcode, tcClientfilter, oConn, Dtmarket, tcPledgeedpcode, tcPledgeedpid, tnAngleselection);


                    // Failure is signalled through the "01" prefix of oConn.gcErrormessage rather
                    // than by an exception. Any other prefix is treated as success and the table
                    // is serialized.
                    if (oConn.gcErrormessage.Substring(0, 2) == "01")
                    {
                        xmlresponse = oConn.gcErrormessage;
                        WriteMessageLog(xmlresponse);

                    }
                    else
                    {
                        xmlresponse = "99~" + DataTableToJSONWithJSONNet(rpm_poapledgedatatable);

                    }
                }
                catch (Exception ex)
                {
                    xmlresponse = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            // Kill and oConnDisconnnect run on every path, including when OptionHistory failed.
            Kill(oConn);
            oLogin = null;
            oConnDisconnnect();
            return xmlresponse;
        }

        public string updatepoatomarginpledge(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile,
            string tcMachineIP, string tcEntryDoneAt, string tcClientcode)
        {
            clientlevel.Thinclientlevel.Clientlogin oLogin = new clientlevel.Thinclientlevel.Clientlogin();

            string xmlresponse = "";

            string lcQuery = string.Empty;
            string tcXML = "";
            string result;
            result = OptionHistory(lcFirmNumber, tcClientcode, "R-Ekyc    ", "POA to Margin Pledge-Save", "0", "5", "",  lcDataString,  lcFinancialYear,  lcBranchId);
            DataTable machinDt = new DataTable();
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    // The tcMachineIP argument is replaced by the client IP address that Oracle
                    // reports for the current session, so the value passed in is never used.
                    lcQuery = "Select sys_context('userenv','ip_address') as cIpaddress from dual ";
                    machinDt = oConn.Ld_Datatable(lcQuery);
                    tcMachineIP = System.Convert.ToString(machinDt.Rows[0]["cIpaddress"]);

                    // A null result (bad field count) and an empty string both fall to the "cannot
                    // be blank" branch below.
                    tcXML = ConvertstringtoXml(tcMarginreqfile);

                    if (!string.IsNullOrWhiteSpace(tcXML))
                    {
                        xmlresponse = oLogin.UpdatePoatoMarginPledge(oConn, tcPledgeeDpcode, tcPledgeeDpid, tcXML, tcMachineIP, tcEntryDoneAt, false);

                        // A null from UpdatePoatoMarginPledge means failure, and the detail is
                        // read from oConn.gcErrormessage. Any non-null value is reported as
                        // "99~Success" without being examined.
                        if (xmlresponse == null)
                        {
                            xmlresponse = "01~" + oConn.gcErrormessage;
                            WriteMessageLog(xmlresponse);
                        }
                        else
                        {
                            xmlresponse = "99~Success";
                        }

                    }
                    else
                    {
                        xmlresponse = "01~Margin xml file cannot be blank";
                        WriteMessageLog(xmlresponse);

                    }

                }
                catch (Exception ex)
                {

                    xmlresponse = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            oLogin = null;
            oConnDisconnnect();
            Kill(oConn);
            return xmlresponse;
        }

        public string getPledgeedetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode)

        {
            string temp = "";
            string xmlresponse = ""; string lcqry = string.Empty;
            DataTable cldatatable = new DataTable();


            clientlevel.Thinclientlevel.Clientlogin oLogin = new clientlevel.Thinclientlevel.Clientlogin();
            // Unlike the other pledge methods, this one gates on Initconnection rather than
            // OptionHistory. When that fails, the method returns an empty string.
            temp = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
            if (temp.Substring(0, 2) == "99")
            {
                try
                {

                    // The CTE collects the DP ids of the client's DP accounts flagged
                    // cPowerofattorney='Y'. tcClientcode is compared with Oowncode as given,
                    // without padding.
                    lcqry = "With tbltempclientid as ";
                    lcqry += "   (Select distinct Cldp.Dpid as cClientid ";
                    lcqry += "       From Cldp Cldp ";
                    lcqry += "           Inner join ldfibs Ldfibs ";
                    lcqry += "              On Cldp.Oowncode=Ldfibs.Oowncode ";
                    lcqry += "             and Cldp.Firmnumber=Ldfibs.Firmnumber ";
                    lcqry = lcqry + "           Where Cldp.Firmnumber='" + EscapeSqlLiteral(lcFirmNumber) + "' ";
                    lcqry = lcqry + "             and Ldfibs.Oowncode='" + EscapeSqlLiteral(tcClientcode) + "' ";
                    lcqry += "             and Cldp.cPowerofattorney='Y' ";
                    lcqry += "    ) ";
                    lcqry += "Select tblpledgeemaster.CDPCODE as CDPCODE, ";
                    lcqry += "       tblpledgeemaster.CDPID as CDPID, ";
                    lcqry += "       TRIM(tblpledgeemaster.CPLEDGEENAME) as CPLEDGEENAME ";
                    lcqry += "  from tblpledgeemst tblpledgeemaster ";
                    lcqry += "       Inner join tbltempclientid tbltempclientid ";
                    // Pledgees are matched to the client's DP ids on the first two characters
                    // only. Pledgees with a non-zero nexchangemargin or Nfundedstock are excluded.
                    lcqry += "          On substr(tblpledgeemaster.cDpid,1,2)=substr(tbltempclientid.cClientid,1,2) ";
                    lcqry = lcqry + " Where tblpledgeemaster.cFirmnumber = '" + EscapeSqlLiteral(lcFirmNumber) + "' ";
                    lcqry += "   And tblPledgeemaster.nexchangemargin = 0 ";
                    lcqry += "   and tblPledgeemaster.Nfundedstock=0 ";


                    cldatatable = oConn.Ld_Datatable(lcqry);

                    // The connection is initialised again before getPledgeExecutiondt is called.
                    // If that fails, the pledgee list is dropped and oConn.gcErrormessage is
                    // returned instead.
                    temp = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    if (temp.Substring(0, 2) == "99")
                    {
                        string date = oLogin.getPledgeExecutiondt(oConn);
                        // The execution date is parsed and re-formatted, which enforces
                        // dd/MM/yyyy. A date in any other form throws and is returned as "01~"
                        // with the message.
                        DateTime Execdate = DateTime.ParseExact(date,
                                                      "dd/MM/yyyy",
                                                      new System.Globalization.CultureInfo("en-GB"));
                        // The response is "99~", then the pledgee JSON, then "~" and the execution
                        // date.
                        xmlresponse = "99~" + DataTableToJSONWithJSONNet(cldatatable) + "~" + Execdate.ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        xmlresponse = oConn.gcErrormessage;
                        WriteMessageLog(xmlresponse);
                    }

                }
                catch (Exception ex)
                {
                    xmlresponse = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                    // Kill runs here and again after the try, so on an exception the connection is
                    // killed twice.
                    Kill(oConn);
                }

            }

            oLogin = null;
            Kill(oConn);
            return xmlresponse;
        }

        public string Stockrelease(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tdTransactiondate, string tnEntirerefno, string tcReferencenumber)

        {
            clientlevel.Thinclientlevel.Clientlogin oLogin = new clientlevel.Thinclientlevel.Clientlogin();

            string xmlresponse = "";
            // The KDP limit passed to Clientlogin.Stockrelease is always 0.
            int tnkdplimit = 0;


            string result;
            result = OptionHistory(lcFirmNumber, tcClientcode, "R-Ekyc    ", "UnPledge-Refresh", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

            DataTable poapledgereleasedatatable = new DataTable();
            if (result.Substring(0, 2) == "99")
            {
                try
                {

                    DateTime Dttrandate = DateTime.ParseExact(tdTransactiondate,
                                                     "dd/MM/yyyy",
                                                     new System.Globalization.CultureInfo("en-US"));


                    // Convert.ToInt32 returns 0 for a null tnEntirerefno and throws
                    // FormatException for non-numeric text, which the catch turns into "01~".
                    DataSet poastatic = oLogin.Stockrelease(Dttrandate, tcClientcode, oConn, tnkdplimit, Convert.ToInt32(tnEntirerefno), tcReferencenumber);
                    

                    if (oConn.gcErrormessage.Substring(0, 2) == "01")
                    {
                        xmlresponse = oConn.gcErrormessage;
                        WriteMessageLog(xmlresponse);

                    }
                    else
                    {
                        // The loop picks the first table named exactly "Staticdetails", and the
                        // comparison is case-sensitive. If no table matches, an empty DataTable is
                        // serialized after "99~".
                        for (int i = 0; i <= poastatic.Tables.Count - 1; i++)
                        {
                            if (poastatic.Tables[i].TableName == "Staticdetails")
                            {
                                poapledgereleasedatatable = poastatic.Tables[i];
                                break;
                            }
                        }
                        xmlresponse = "99~" + DataTableToJSONWithJSONNet(poapledgereleasedatatable);


                    }
                }
                catch (Exception ex)
                {
                    xmlresponse = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            // Cleanup runs whether or not OptionHistory succeeded. When it did not, the method
            // returns an empty string.
            Kill(oConn);
            oLogin = null;
            oConnDisconnnect();
            return xmlresponse;
        }

    }
}
