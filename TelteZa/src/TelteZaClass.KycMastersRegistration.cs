/*
 * Exposes KYC operations as string-returning entry points. The master lookups (bank, IFSC, DP,
 * address proof, nationality, residential status, country, state, city, occupation) open a
 * connection through Initconnection, run one EkycData query and return the table as JSON. The
 * onboarding updates choose between the shared oConn field and a control-level Cliole connection
 * by tnAngleselection, then delegate to NewEkyc.EkycData. A PAN query, an e-sign PDF download and
 * a base64 document upload into the EkycDocimages folder under the application base directory
 * complete the set. Results use a status prefix: "99~" plus a payload on success, "01~" plus a
 * message on failure. The same two-character check on a connection status string gates the work,
 * and oConn is handed to Kill at the end of a call.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.IO;
using System.Diagnostics;
using Ionic.Zip;
using Microsoft.Win32;
using System.Data.Common;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        #region KYC

        /// <summary>
        /// Runs OptionHistory against the client code, opens the control connection as well when
        /// tnAngleselection is 2, then asks EkycData.getPDFDocDownload to fetch the e-signed PDF
        /// for the document id and reference number into EkycDocimages. The outcome becomes a
        /// status string: "99~" when the download result is non-null, "01~" plus oConn's error
        /// message when it is null, "01~" plus the exception message on a throw, and an empty
        /// string when OptionHistory does not report 99.
        /// </summary>
        public string UpdateEsigndet(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcDocumentId, string tcClientcode, string tnEkycDocumentrefno, string tcEsignmethod, string tcEsignPdffilename, string tcEsignfileinfo)
        {
            String lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            DataTable lcDtTable = new DataTable();
            EKyc.EkycData loEkyc = new EKyc.EkycData();
            // Created up front so the Kill at the end can be called on it whether or not the
            // control branch ran.
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            // The padded label and the fixed "0", "5" and "" arguments are passed as they stand.
            // Only the first two characters of the returned status are inspected, and "99" means
            // the work may go ahead.
            lcConn = OptionHistory(lcFirmNumber, tcClientcode, "R-Ekyc    ", "Esign Details Update", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

            // Any other status skips the whole download, and lcReturnStr stays the empty string it
            // was initialised to.
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // Value 2 adds the control-level connection. oConn remains the first argument
                    // to getPDFDocDownload in either case, and oControlConn is passed alongside
                    // it.
                    if (tnAngleselection == 2)
                    {
                        lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                        if (lcConn.Substring(0, 2) != "99")
                        {
                            // Formats the failure with the error text and the current time on
                            // separate lines, and writes it to the message log.
                            lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                            WriteMessageLog(lcConn);
                        }
                    }
                    // Target folder for the downloaded PDF. UploadDocimageData creates and writes
                    // into the same BaseDirectory-relative folder.
                    String lcImgpath1 = AppDomain.CurrentDomain.BaseDirectory + @"\EkycDocimages\";

                    // Convert.ToInt64 throws FormatException for a non-numeric reference number
                    // such as "12A"; the catch below turns that into "01~" plus the message. The
                    // out value is discarded and the final flag is false.
                    lcReturnStr = loEkyc.getPDFDocDownload(oConn, tnAngleselection, tcClientcode, tcDocumentId, Convert.ToInt64(tnEkycDocumentrefno), lcImgpath1, oControlConn, tcEsignmethod, tcEsignPdffilename, tcEsignfileinfo, out _, false);

                    // Null is the failure signal from getPDFDocDownload. The reason is read from
                    // oConn.gcErrormessage, logged, and returned after the "01~" prefix.
                    if (lcReturnStr == null)
                    {
                        WriteMessageLog(oConn.gcErrormessage);
                        lcReturnStr = "01~" + oConn.gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~Seccess";
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            // Both connections are released on every path, whether or not OptionHistory succeeded
            // and whichever branch opened them.
            Kill(oConn);
            Kill(oControlConn);
            loEkyc = null;

            return lcReturnStr;
        }

        /// <summary>
        /// Pattern shared by the master lookups that follow: Initconnection with firm, year, branch
        /// and data string, one EkycData query, then DataTableToJSONWithJSONNet with a "99~"
        /// prefix. If Initconnection does not report 99, the empty lcReturnStr is returned, so the
        /// caller sees neither prefix. An exception becomes "01~" plus its message and is also
        /// logged. Here the query is filtered by tcBankcode.
        /// </summary>
        public string getBankmasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcBankcode)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            // The status string from Initconnection gates the query; only its first two characters
            // are checked.
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // The trailing false is passed through unchanged. The returned table is
                    // serialised as is, so an empty table still yields "99~" with the JSON of no
                    // rows.
                    lcDtTable = ekyc.getBankmasterdetails(oConn, tcBankcode, false);
                    lcDataJSON = DataTableToJSONWithJSONNet(lcDtTable);

                    lcReturnStr = "99~" + lcDataJSON;
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            // oConn is released on every path, including a failed connection and a caught
            // exception.
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Same pattern as getBankmasterdetails, looking up IFSC master rows for tcIfsccode. The
        /// three other filter arguments are passed empty, and the two flags are passed as true then
        /// false.
        /// </summary>
        public string getIFSCmaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcIfsccode)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // Only the IFSC code comes from the caller; the three empty strings and both
                    // flags are fixed here.
                    lcDtTable = ekyc.getIFSCmaster(oConn, tcIfsccode, "", "", "", true, false);
                    lcDataJSON = DataTableToJSONWithJSONNet(lcDtTable);

                    lcReturnStr = "99~" + lcDataJSON;
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Lists DP master rows through the same Initconnection, query and JSON sequence. It takes
        /// no filter argument from the caller.
        /// </summary>
        public string getDPMaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // The caller cannot supply a branch code; an empty one is always passed to
                    // getDPMaster.
                    string lcBranchcode = String.Empty;
                    lcDtTable = ekyc.getDPMaster(oConn, lcBranchcode, true, false);
                    lcDataJSON = DataTableToJSONWithJSONNet(lcDtTable);

                    lcReturnStr = "99~" + lcDataJSON;
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Returns the address-proof master from getAddressproofdetails as "99~" plus JSON. It
        /// takes no filter beyond the connection parameters.
        /// </summary>
        public string getKraAddressProof(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcDtTable = ekyc.getAddressproofdetails(oConn, false);
                    lcDataJSON = DataTableToJSONWithJSONNet(lcDtTable);

                    lcReturnStr = "99~" + lcDataJSON;
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Returns the nationality master from getNationality as "99~" plus JSON, using the same
        /// connection gating and error mapping as the other lookups.
        /// </summary>
        public string getNationality(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcDtTable = ekyc.getNationality(oConn, false);
                    lcDataJSON = DataTableToJSONWithJSONNet(lcDtTable);

                    lcReturnStr = "99~" + lcDataJSON;
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Returns the residential-status master from getResidentialstatus as "99~" plus JSON, with
        /// the same gating and error mapping.
        /// </summary>
        public string getResidentialstatus(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcDtTable = ekyc.getResidentialstatus(oConn, false);
                    lcDataJSON = DataTableToJSONWithJSONNet(lcDtTable);

                    lcReturnStr = "99~" + lcDataJSON;
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Returns city master rows narrowed by tcCountry and tcState, both passed straight to
        /// getCitymasterdetails, as "99~" plus JSON.
        /// </summary>
        public string getCitymasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcCountry, string tcState)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcDtTable = ekyc.getCitymasterdetails(oConn, tcCountry, tcState, false);
                    lcDataJSON = DataTableToJSONWithJSONNet(lcDtTable);

                    lcReturnStr = "99~" + lcDataJSON;
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Returns the country master from getCountrymasterdetails as "99~" plus JSON, with no
        /// filter argument.
        /// </summary>
        public string getCountrymasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcDtTable = ekyc.getCountrymasterdetails(oConn, false);
                    lcDataJSON = DataTableToJSONWithJSONNet(lcDtTable);

                    lcReturnStr = "99~" + lcDataJSON;
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Returns state master rows for tcCountry. Unlike its siblings, the result is built in
        /// lccErrorMsg, and that variable is the return value.
        /// </summary>
        public string getStatemasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcCountry)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = String.Empty;
            String lcDataJSON = String.Empty;

            DataTable lcDtTable = new DataTable();
            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcDtTable = ekyc.getStatemasterdetails(oConn, tcCountry, false);

                    // Appends to a string that starts empty, so on success the value is exactly
                    // "99~" followed by the JSON.
                    lccErrorMsg += "99~" + DataTableToJSONWithJSONNet(lcDtTable);
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lccErrorMsg;
        }
        /// <summary>
        /// Runs OptionHistory under lcClientCode with a bank-response label, then calls
        /// EkycData.getbankresponce with the account number and IFSC code. The resulting table is
        /// returned as "99~" plus JSON. Two further string arguments are passed empty, the out
        /// value is discarded, and both flags are false.
        /// </summary>
        public string getbankresponce(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string tcBankacnumber, string tcIfsccode)
        {
            string lcConn = "";
            string lcReturnStr = "";
            string lcbankresp = string.Empty, lcisrejected = string.Empty;
            string lcacnum = string.Empty;
            DataTable lcDtTable = new DataTable();

            lcConn = OptionHistory(lcFirmNumber, lcClientCode, "R-Ekyc    ", "Bank Response from Digio", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);



            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {

                    // The account number and IFSC code go through unchanged. Any exception from
                    // the call or the JSON conversion lands in the catch below as "01~" plus its
                    // message.
                    lcDtTable = ekyc.getbankresponce(oConn, tcBankacnumber, tcIfsccode, "", "", out _, false, false);

                    lcReturnStr = "99~" + DataTableToJSONWithJSONNet(lcDtTable);
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }

        /// <summary>
        /// Looks up the KRA occupation master filtered by tcOccupation, passing the flags true then
        /// false. The result is returned as "99~" plus JSON, with the usual connection gating and
        /// error mapping.
        /// </summary>
        public String getKraOccupation(String lcFirmNumber, String lcFinancialYear, String lcBranchId, String lcDataString, string tcOccupation)
        {
            string lcConn = "";
            string lcReturnStr = "";
            String lccErrorMsg = string.Empty;
            DataTable lcDtTable = new DataTable();

            lcConn = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            EKyc.EkycData ekyc = new EKyc.EkycData();

            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcDtTable = ekyc.getKraOccupation(oConn, tcOccupation, true, false);
                    lcReturnStr = "99~" + DataTableToJSONWithJSONNet(lcDtTable);
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            ekyc = null;
            Kill(oConn);

            return lcReturnStr;
        }
        /// <summary>
        /// Writes one or more base64-encoded files into EkycDocimages under the application base
        /// directory. lcBase64 and tcFileName are parallel "~"-separated lists matched by position:
        /// "P1~P2" with "a.jpg~b.jpg" writes the decoded P1 to a.jpg and P2 to b.jpg. Returns
        /// "99~File has been Uploaded" after all writes. Otherwise it returns "01~" plus the
        /// message of the first exception, and files written before that point stay on disk.
        /// </summary>
        public string UploadDocimageData(string lcBase64, string tcFileName)
        {
            String lcReturnStr = "99~File has been Uploaded";
            try
            {
                // Creates the folder on first use; CreateDirectory also creates any missing parent
                // directories.
                if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\EkycDocimages\"))
                {
                    System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"\EkycDocimages\");
                }


                String Base64String = lcBase64;
                // Splitting on "~" is unambiguous because "~" is not in the base64 alphabet, so no
                // payload can contain it.
                String[] lcsBase64 = Base64String.Split('~');


                String imagename = tcFileName;
                // Each payload needs a file name at the same index. A shorter name list raises
                // IndexOutOfRangeException inside the loop, which is caught below, and any extra
                // names beyond the payload count are ignored.
                String[] Filename = imagename.Split('~');

                // Fully resolved folder path that keeps its trailing separator. Every target path
                // must start with this prefix.
                String lcDocFolder = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + @"EkycDocimages\");

                for (int i = 0; i < lcsBase64.Length; i++)
                {
                    // Malformed base64 throws FormatException here, before anything is written for
                    // this entry.
                    byte[] newbytes = Convert.FromBase64String(lcsBase64[i]);
                    // GetFullPath resolves ".." segments, and Combine returns a rooted name
                    // unchanged. So a name like "..\x.jpg" or "C:\x.jpg" resolves to a path
                    // outside lcDocFolder.
                    String lcFilePath = Path.GetFullPath(Path.Combine(lcDocFolder, Filename[i]));
                    // Rejects any resolved path that is not under the folder, comparing without
                    // regard to case as Windows file names do. Because lcDocFolder ends with a
                    // separator, a sibling folder whose name merely begins with EkycDocimages does
                    // not match.
                    if (!lcFilePath.StartsWith(lcDocFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new UnauthorizedAccessException("Invalid file name : " + Filename[i]);
                    }
                    // Overwrites any existing file with the same name in the folder.
                    File.WriteAllBytes(lcFilePath, newbytes);
                }

            }
            catch (Exception ex)
            {
                // The log gets the stack trace as well, while the caller only receives the message
                // after the "01~" prefix.
                WriteMessageLog(ex.Message + " - " + ex.StackTrace);
                return "01~" + ex.Message;



            }
            return lcReturnStr;

        }

        /// <summary>
        /// Runs OptionHistory, then one SQL query that joins Accountaddressdetail and
        /// tblclientuccdetail on client code and firm number. The query returns the PAN, mobile,
        /// formatted date of birth and a new value from the sq_KRArequestno sequence. Returns null
        /// when no row matches, the query table otherwise, and the initial empty table when
        /// OptionHistory does not report 99 or the query throws.
        /// </summary>
        public DataTable getPannumber(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode)
        {
            string lcConn = "";
            string lcquery = string.Empty;
            DataTable lcDtTable = new DataTable();

            lcConn = OptionHistory(lcFirmNumber, tcClientcode, "R-Ekyc    ", "Get PAN for KRA", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

            if (lcConn.Substring(0, 2) == "99")
            {

                try
                {
                    // to_char with "ddMMyyyy" gives day, month and four-digit year without
                    // separators, so 5 March 1990 becomes 05031990. nextval draws a new sequence
                    // number for each returned row, so every call consumes fresh numbers.
                    lcquery = "select Accountaddressdetail.pangir as cPannumber, accountaddressdetail.Mobile as cMobile, to_char(tblclientuccdetail.ddateofbirth,'ddMMyyyy') as cdob, Ldbo.sq_KRArequestno.nextval as nKycrequestrefno ";
                    lcquery += " from Accountaddressdetail, tblclientuccdetail ";

                    // The client code is embedded as a literal. Null becomes empty and each single
                    // quote is doubled, so AB'C is sent as 'AB''C' and stays one SQL string.
                    lcquery += " where AccountAddressdetail.oowncode='" + (tcClientcode ?? "").Replace("'", "''") + "' ";

                    // The firm number comes from the connection object, not from the lcFirmNumber
                    // argument.
                    lcquery += "  and Accountaddressdetail.firmnumber='" + oConn.gcFirmnumber + "' ";

                    // These two conditions pair each address row with the UCC row of the same
                    // client and firm, so a client missing from either table yields no row.
                    lcquery += " and AccountAddressdetail.oowncode=tblclientuccdetail.cClientcode ";

                    lcquery += " and Accountaddressdetail.firmnumber=tblclientuccdetail.cFirmnumber ";

                    lcDtTable = oConn.Ld_Datatable(lcquery);

                    // No matching row yields null rather than an empty table, so callers must test
                    // for null before reading Rows.
                    if (lcDtTable.Rows.Count == 0)
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged. The empty DataTable created at the start is
                    // what gets returned, with no rows and no columns.
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            Kill(oConn);

            return lcDtTable;
        }

        /// <summary>
        /// Chooses the connection by tnAngleselection: 1 is oConn after OptionHistory with no
        /// client code, 2 is oControlConn via CCMInitconnection with the lcCCM credentials. The
        /// chosen connection goes to NewEkyc.EkycData.UpdateLoginDetails with the contact fields.
        /// On success the table that call fills through ref is returned as "99~" plus JSON. A
        /// failed connection returns the connection status string itself.
        /// </summary>
        public string UpdateLoginDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, int tnOption, string tcFormcode, string tcClientname, string tcMobile, string tcEmailaddress, string tcLocation)
        {
            string lcConn = "";
            string lcReturnStr = "";
            DataTable lcDTable = new DataTable();
            // lcDTable is handed over by ref, so whatever UpdateLoginDetails leaves in it is what
            // gets serialised on success.
            NewEkyc.EkycData newekyc = new NewEkyc.EkycData();
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            if (tnAngleselection == 1)
                lcConn = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Update Login Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            else if (tnAngleselection == 2)
            {
                lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcConn.Substring(0, 2) != "99")
                {
                    // Formats the failure with a timestamp. This "01~" text also becomes the
                    // return value through the else branch below.
                    lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcConn);
                }
            }
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // The conditional picks the same connection object whose status was just
                    // checked, so the callee works on the connection that was opened.
                    lcReturnStr = newekyc.UpdateLoginDetails(tnAngleselection == 1 ? oConn : oControlConn, tnAngleselection, tnOption, tcFormcode, tcClientname, tcMobile, tcEmailaddress, tcLocation, ref lcDTable, lcFirmNumber);
                    // newekycdata returns null on failure and leaves the reason on the connection it
                    // was given, so the message is read from that connection.
                    if (lcReturnStr == null)
                    {
                        lcReturnStr = (tnAngleselection == 1 ? oConn : oControlConn).gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~" + DataTableToJSONWithJSONNet(lcDTable);
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                // Returns the OptionHistory status or the formatted control-connection error
                // without change.
                lcReturnStr = lcConn;
            }
            Kill(oConn);
            Kill(oControlConn);
            newekyc = null;

            return lcReturnStr;
        }
        /// <summary>
        /// Uses the same connection choice and result mapping as UpdateLoginDetails. It forwards
        /// the PAN, birth date, US-citizen and KRA-verified flags, the KRA response and the mobile
        /// and email family values to NewEkyc.EkycData.UpdateKYCCheckDetails. A non-null result
        /// maps to "99~Success" and the returned text itself is discarded.
        /// </summary>
        public string UpdateKYCCheckDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcPannumber, string tcBirthdate, string tcIsUSCitizen, string tcIsKRAVerified, string tcKraresponse, string tcMobileFamily, string tcEmailFamily)
        {
            string lcConn = "";
            string lcReturnStr = "";
            NewEkyc.EkycData newekyc = new NewEkyc.EkycData();
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            if (tnAngleselection == 1)
                lcConn = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Update Ekyc Check Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            else if (tnAngleselection == 2)
            {
                lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcConn.Substring(0, 2) != "99")
                {
                    lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcConn);
                }
            }
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // The nine trailing parameters are always sent as empty strings; callers of
                    // this method cannot set them.
                    lcReturnStr = newekyc.UpdateKYCCheckDetails(tnAngleselection == 1 ? oConn : oControlConn, tnAngleselection, tcFormcode, tcPannumber, tcBirthdate, tcIsUSCitizen, tcIsKRAVerified, tcKraresponse, tcMobileFamily, tcEmailFamily, "", "", "", "", "", "", "", "", "");
                    if (lcReturnStr == null)
                    {
                        lcReturnStr = (tnAngleselection == 1 ? oConn : oControlConn).gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~Success";
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcReturnStr = lcConn;
            }
            Kill(oConn);
            Kill(oControlConn);
            newekyc = null;
            return lcReturnStr;
        }

        /// <summary>
        /// Forwards the personal, correspondence-address and permanent-address fields one to one to
        /// NewEkyc.EkycData.UpdateProfileDetails on the chosen connection, with the same status
        /// mapping as the other updates. The td-prefixed dates travel as strings, so any parsing
        /// happens in the callee.
        /// </summary>
        public string UpdateProfileDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcPrefix, string tcFirstname, string tcSecondname, string tcLastname, string tcNameasperpan, string tcFatherspouseflag, string tcFatherspouseprefix, string tcFatherspousename, string tcMothersname, string tcGender, string tcMaritalstatus, string tcOccupation, string tcOtheroccupation, string tcNationality, string tcOthernationality, string tcResdstatuscode, string tcResphoneno, string tcCorrsaddline1, string tcCorrsaddline2, string tcCorrsaddline3, string tcCorrsaddcountry, string tcCorrsaddstate, string tcCorrsaddcity, string tcCorrsaddpin, string tcCorraddressproof, string tcCorraddressrefid, string tdCorraddressproofissuedt, string tdCorraddressproofexpirydt, string tcSameascorrespondence, string tcPermaddline1, string tcPermaddline2, string tcPermaddline3, string tcPermaddcountry, string tcPermaddstate, string tcPermaddcity, string tcPermaddpin, string tcPfraddressproof, string tcPfraddressproofrefid, string tdPfraddressproofissuedt, string tdPfraddressproofexpirydt, string tcAddressasperkra)
        {
            string lcConn = "";
            string lcReturnStr = "";
            NewEkyc.EkycData newekyc = new NewEkyc.EkycData();
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            if (tnAngleselection == 1)
                lcConn = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Update Profile Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            else if (tnAngleselection == 2)
            {
                lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcConn.Substring(0, 2) != "99")
                {
                    lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcConn);
                }
            }
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // Argument order must match the callee's positional parameters exactly. With
                    // this many adjacent strings, a shifted argument still compiles. The last five
                    // arguments are fixed empty strings.
                    lcReturnStr = newekyc.UpdateProfileDetails(tnAngleselection == 1 ? oConn : oControlConn, tnAngleselection, tcFormcode, tcPrefix, tcFirstname, tcSecondname, tcLastname, tcNameasperpan, tcFatherspouseflag, tcFatherspouseprefix, tcFatherspousename, tcMothersname, tcGender, tcMaritalstatus, tcOccupation, tcOtheroccupation, tcNationality, tcOthernationality, tcResdstatuscode, tcResphoneno, tcCorrsaddline1, tcCorrsaddline2, tcCorrsaddline3, tcCorrsaddcountry, tcCorrsaddstate, tcCorrsaddcity, tcCorrsaddpin, tcCorraddressproof, tcCorraddressrefid, tdCorraddressproofissuedt, tdCorraddressproofexpirydt, tcSameascorrespondence, tcPermaddline1, tcPermaddline2, tcPermaddline3, tcPermaddcountry, tcPermaddstate, tcPermaddcity, tcPermaddpin, tcPfraddressproof, tcPfraddressproofrefid, tdPfraddressproofissuedt, tdPfraddressproofexpirydt, tcAddressasperkra, "", "", "", "", "");
                    if (lcReturnStr == null)
                    {
                        lcReturnStr = (tnAngleselection == 1 ? oConn : oControlConn).gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~Success";
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcReturnStr = lcConn;
            }
            Kill(oConn);
            Kill(oControlConn);
            newekyc = null;
            return lcReturnStr;
        }
        /// <summary>
        /// Passes GST, authorization, PEP, education, income, net worth, declaration, IPV,
        /// experience and document-submission data to NewEkyc.EkycData.UpdateBankIncomeDetails,
        /// together with tnUpdateBank and the tcBankdetails string. Net worth and the year counts
        /// travel as ints. The status mapping matches the other update methods.
        /// </summary>
        public string UpdateBankIncomeDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcGstnumber, string tcAuthorizationtype, string tdAuthorizationdate, string tcPepstatus, string tcEducation, string tcAnnualincome, int tnNetworth, string tdNetworthdate, string tcPermaddresstypeflag, string tcCorresaddresstypeflag, string tdDeclarationdate, string tcDeclarationplace, string tcDocipvcode, string tdDocipvdate, string tcNameofpersondoingipv, string tcIpvpersondesignation, string tcOrgpersonipv, string tcPriorexperienceflag, int tnYearsincommodities, int tnYearsinotherinvestment, string tcDocsubmissioncode, int tnUpdateBank, string tcBankdetails)
        {
            string lcConn = "";
            string lcReturnStr = "";
            NewEkyc.EkycData newekyc = new NewEkyc.EkycData();
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            if (tnAngleselection == 1)
                lcConn = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Update Bank/Income Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            else if (tnAngleselection == 2)
            {
                lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcConn.Substring(0, 2) != "99")
                {
                    lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcConn);
                }
            }
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // A single empty string fills the final parameter.
                    lcReturnStr = newekyc.UpdateBankIncomeDetails(tnAngleselection == 1 ? oConn : oControlConn, tnAngleselection, tcFormcode, tcGstnumber, tcAuthorizationtype, tdAuthorizationdate, tcPepstatus, tcEducation, tcAnnualincome, tnNetworth, tdNetworthdate, tcPermaddresstypeflag, tcCorresaddresstypeflag, tdDeclarationdate, tcDeclarationplace, tcDocipvcode, tdDocipvdate, tcNameofpersondoingipv, tcIpvpersondesignation, tcOrgpersonipv, tcPriorexperienceflag, tnYearsincommodities, tnYearsinotherinvestment, tcDocsubmissioncode, tnUpdateBank, tcBankdetails, "");
                    if (lcReturnStr == null)
                    {
                        lcReturnStr = (tnAngleselection == 1 ? oConn : oControlConn).gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~Success";
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcReturnStr = lcConn;
            }
            Kill(oConn);
            Kill(oControlConn);
            newekyc = null;
            return lcReturnStr;
        }
        /// <summary>
        /// Sends the introducer, the segment flags for equity, commodity, currency, futures and
        /// options and mutual funds, the existing and new DP details, the POA flag and the
        /// brokerage scheme to NewEkyc.EkycData.UpdateSegmentDPDetails on the chosen connection. It
        /// returns "99~Success", the connection's error message, or the connection status string.
        /// </summary>
        public string UpdateSegmentDPDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcIntroducercode, string tcEquityFlag, string tcCommodityFlag, string tcCurrencyFlag, string tcFutureoptionflag, string tcMutualfundflag, string tcExistingdpflag, string tcDPdetails, string tcNewdpopenflag, string tcSelectdp, string tcPoaflag, string tcBrokerageScheme)
        {
            string lcConn = "";
            string lcReturnStr = "";
            NewEkyc.EkycData newekyc = new NewEkyc.EkycData();
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            if (tnAngleselection == 1)
                lcConn = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Update Segment/DP Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            else if (tnAngleselection == 2)
            {
                lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);
                // On the control path only, the caller's firm number is copied onto oControlConn
                // so that the callee receives it with that connection.
                oControlConn.gcFirmnumber = lcFirmNumber;

                if (lcConn.Substring(0, 2) != "99")
                {
                    lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcConn);
                }
            }
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    // The two trailing flags are always "N" from this entry point.
                    lcReturnStr = newekyc.UpdateSegmentDPDetails(tnAngleselection == 1 ? oConn : oControlConn, tnAngleselection, tcFormcode, tcIntroducercode, tcEquityFlag, tcCommodityFlag, tcCurrencyFlag, tcFutureoptionflag, tcMutualfundflag, tcExistingdpflag, tcDPdetails, tcNewdpopenflag, tcSelectdp, tcPoaflag, tcBrokerageScheme, "N", "N");
                    if (lcReturnStr == null)
                    {
                        lcReturnStr = (tnAngleselection == 1 ? oConn : oControlConn).gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~Success";
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcReturnStr = lcConn;
            }
            Kill(oConn);
            Kill(oControlConn);
            newekyc = null;
            return lcReturnStr;
        }
        /// <summary>
        /// Passes the form code, file path and document-details string to
        /// NewEkyc.EkycData.UpdateDocumentDetails on the connection chosen by tnAngleselection. It
        /// returns "99~Success", the connection's error message on a null result, or the connection
        /// status string.
        /// </summary>
        public string UpdateDocumentDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcFilePath, string tcDocdetails)
        {
            string lcConn = "";
            string lcReturnStr = "";
            NewEkyc.EkycData newekyc = new NewEkyc.EkycData();
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            if (tnAngleselection == 1)
                lcConn = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Update Esigned Document ", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            else if (tnAngleselection == 2)
            {
                lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcConn.Substring(0, 2) != "99")
                {
                    lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcConn);
                }
            }
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcReturnStr = newekyc.UpdateDocumentDetails(tnAngleselection == 1 ? oConn : oControlConn, tnAngleselection, tcFormcode, tcFilePath, tcDocdetails);
                    if (lcReturnStr == null)
                    {
                        lcReturnStr = (tnAngleselection == 1 ? oConn : oControlConn).gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~Success";
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcReturnStr = lcConn;
            }
            Kill(oConn);
            Kill(oControlConn);
            newekyc = null;
            return lcReturnStr;
        }

        /// <summary>
        /// Passes the form code and the integer document id to NewEkyc.EkycData.DeleteDocuments on
        /// the chosen connection. It returns "99~Success", the connection's error message on a null
        /// result, or the connection status string.
        /// </summary>
        public string DeleteDocuments(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, int tnDcoumentid)
        {
            string lcConn = "";
            string lcReturnStr = "";
            NewEkyc.EkycData newekyc = new NewEkyc.EkycData();
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            if (tnAngleselection == 1)
                lcConn = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Delete Esigned Document ", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            else if (tnAngleselection == 2)
            {
                lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcConn.Substring(0, 2) != "99")
                {
                    lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcConn);
                }
            }
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcReturnStr = newekyc.DeleteDocuments(tnAngleselection == 1 ? oConn : oControlConn, tnAngleselection, tcFormcode, tnDcoumentid);
                    if (lcReturnStr == null)
                    {
                        lcReturnStr = (tnAngleselection == 1 ? oConn : oControlConn).gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~Success";
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcReturnStr = lcConn;
            }
            Kill(oConn);
            Kill(oControlConn);
            newekyc = null;
            return lcReturnStr;
        }

        /// <summary>
        /// Passes only tcUsername, with no form code, to NewEkyc.EkycData.UpdateAssignuser on the
        /// connection chosen by tnAngleselection. It uses the same "99~Success", error-message and
        /// connection-status mapping as the other update methods.
        /// </summary>
        public string UpdateAssignuser(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcUsername)
        {
            string lcConn = "";
            string lcReturnStr = "";
            NewEkyc.EkycData newekyc = new NewEkyc.EkycData();
            clientlevel.Cliole oControlConn = new clientlevel.Cliole();

            if (tnAngleselection == 1)
                lcConn = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Assign User ", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            else if (tnAngleselection == 2)
            {
                lcConn = oControlConn.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcConn.Substring(0, 2) != "99")
                {
                    lcConn = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcConn);
                }
            }
            if (lcConn.Substring(0, 2) == "99")
            {
                try
                {
                    lcReturnStr = newekyc.UpdateAssignuser(tnAngleselection == 1 ? oConn : oControlConn, tnAngleselection, tcUsername);
                    if (lcReturnStr == null)
                    {
                        lcReturnStr = (tnAngleselection == 1 ? oConn : oControlConn).gcErrormessage;
                    }
                    else
                    {
                        lcReturnStr = "99~Success";
                    }
                }
                catch (Exception ex)
                {
                    lcReturnStr = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcReturnStr = lcConn;
            }
            Kill(oConn);
            Kill(oControlConn);
            newekyc = null;
            return lcReturnStr;
        }
        #endregion
    }
}
