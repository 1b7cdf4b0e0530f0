/*
 * Builds a client's net outstanding position report from a menu name, a method label, date and
 * settlement filters, and returns it either as a status string with JSON or as the path of an XML
 * file. GlobalNetOutstandingPosition first records the request through OptionHistory. It then
 * turns the method label into a numeric method code, swaps in a Real Family code where the menu
 * asks for it, and sends the query to one of the clientlogin query methods through the shared
 * oConn connection. It then checks oConn.gcErrormessage and reshapes the resulting table.
 * GetNullFilledDataTableForXML and GetNullFilledDataSetForXML turn typed tables into all-string
 * copies with blanks in place of nulls before they are written as XML. CompressString gzips a
 * string and returns the compressed bytes packed one per char.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Reflection;
using System.Linq.Expressions;
using System.Globalization;

using Oracle.ManagedDataAccess.Client;

using Newtonsoft.Json;
using System.Web.UI;
using System.Web;
using Razorpay.Api;
using System.Security.Cryptography;
using System.Security.AccessControl;


namespace TelteZa
{
    public partial class TelteZaClass
    {

        public string GlobalNetOutstandingPosition(int lnEntireExch,
                                                   string lcExchangecode,
                                                   int lnEntireBookType,
                                                   string lcBookTypeCode,
                                                   int lnStartSettlement,
                                                   int lnEndSettlement,
                                                   string ldStartdate,
                                                   string ldEnddate,
                                                   int lnIgnoreFirmnumber,
                                                   string lcMethodType,
                                                   int lnDatasessionid,
                                                   string lcBackend,
                                                   string lcDbfalias,
                                                   string lcClientcode,
                                                   string lcSubString,
                                                   int lnIgnoreExchange,
                                                   string lcHavingfilter,
                                                   string lcTransactionType,
                                                   bool lbIgnorebroughtfowrward,
                                                   string lcChargeSelection,
                                                   string lcFirmnumber,
                                                   string lcFinancialYear,
                                                   string lcBranchId,
                                                   string lcDataString,
                                                   string lcMenuName,
                                                   string lcJasonOutput,
                                                   string lcProductFilter,
                                                   out string lcClientName,
                                                   out string lcTerminalCode)
        {
            clientlevel.Thinclientlevel.Clientlogin lccmclientlogin;
            string lcParams;
            string lcErrorMessage;
            DataTable ldtbl;
            DataTable ldtbl1;
            DateTime ldStartDate;
            DateTime ldEndDate;
            DateTime ldTranDate;
            // These five locals never change and are passed as fixed arguments to the query
            // methods. lcClientcode1 and lcDbfalias1 go in as empty strings, while the client code
            // itself travels in a later argument position.
            Int32 lnStartFin = 0;
            string lcClientcode1 = "";
            string lcDbfalias1 = "";
            int lnOptionClient = 0;
            Boolean lbvaluationsummary = false;

            lccmclientlogin = new clientlevel.Thinclientlevel.Clientlogin();
            // Captures the first twenty inputs as one comma-joined string, used only in log text.
            // It is built before any Real Family substitution, so the log shows the client code as
            // received.
            lcParams = lnEntireExch + "," + lcExchangecode + "," + lnEntireBookType + "," + lcBookTypeCode + "," + lnStartSettlement
                       + "," + lnEndSettlement + "," + ldStartdate + "," + ldEnddate + "," + lnIgnoreFirmnumber + "," + lcMethodType
                       + "," + lnDatasessionid + "," + lcBackend + "," + lcDbfalias + "," + lcClientcode + "," + lcSubString
                       + "," + lnIgnoreExchange + "," + lcHavingfilter + "," + lcTransactionType + "," + lbIgnorebroughtfowrward + "," + lcChargeSelection;

            lcErrorMessage = "";
            ldtbl = new System.Data.DataTable();
            ldtbl1 = new System.Data.DataTable();
            // ParseExact needs exactly two-digit day and month and a four-digit year, so
            // "5/3/2024" throws. These parses sit outside the try block, so a malformed date
            // reaches the caller as an exception instead of an "01~" string.
            ldStartDate = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
            ldEndDate = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
            // The transaction date is taken from the end date, not the start date.
            ldTranDate = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));

            lcClientName = "";
            lcTerminalCode = "";

            Int32 lnMethodType = 0;
            lbvaluationsummary = false;

            try
            {

                // The request is logged through OptionHistory before any data is read. A reply not
                // starting with "99" skips the query entirely and goes to the else branch below.
                lcErrorMessage = OptionHistory(lcFirmnumber, lcClientcode, "Query Data", lcMenuName, "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcErrorMessage.Substring(0, 2) == "99")
                {

                    // Cash menus map method labels to numeric codes. A label and its "Include
                    // Charges" twin can share a code (Cumulative and Cumulative Include Charges
                    // both give 1). The label string, not the code, later picks the
                    // charge-inclusive query method.
                    if (lcMenuName.Contains("LD Global Cash Net Outstanding") || lcMenuName.Contains("Real Family Cash Net Outstanding")
                        || lcMenuName.Contains("Real Family Cash Portfolio"))
                    {
                        switch (lcMethodType)
                        {
                            case "Cumulative":
                                lnMethodType = 1;
                                break;
                            case "Details":
                                lnMethodType = 15;
                                break;
                            case "Cost-Basis":
                                // Only the Real Family Cash Portfolio menu gets its own cost-basis
                                // codes, 21 and 210. These send the query to the Real Family
                                // per-transaction branch below.
                                if (!lcMenuName.Contains("Real Family Cash Portfolio"))
                                {
                                    lnMethodType = 2;
                                }
                                else
                                {
                                    lnMethodType = 21;
                                }
                                break;
                            case "Cumulative Include Charges":
                                lnMethodType = 1;
                                break;
                            case "Details Include Charges":
                                lnMethodType = 15;
                                break;
                            case "Cost-Basis Include Charges":
                                if (!lcMenuName.Contains("Real Family Cash Portfolio"))
                                {
                                    lnMethodType = 200;
                                }
                                else
                                {
                                    lnMethodType = 210;
                                }
                                break;

                            case "Delivery":
                                lnMethodType = 92;
                                break;
                            case "Delivery-Inclusive":
                                lnMethodType = 97;
                                break;
                            // An unknown label gives 0, which matches none of the query branches,
                            // so ldtbl stays an empty table and processing continues with whatever
                            // status oConn already holds.
                            default:
                                lnMethodType = 0;
                                break;
                        }
                    }
                    else if (lcMenuName.Contains("LD Global Derivative Net OS") || lcMenuName.Contains("Real Family Derivative Net Outstanding"))
                    {
                        switch (lcMethodType)
                        {
                            case "Cumulative":
                                lnMethodType = 42;
                                break;
                            case "Options Closing":
                                lnMethodType = 32;
                                break;
                            case "Cost-Basis":
                                lnMethodType = 4;
                                break;
                            case "Expiry-Expired":
                                lnMethodType = 20;
                                break;
                            case "Cumulative Include Charges":
                                lnMethodType = 42;
                                break;
                            case "Options Closing Include Charges":
                                lnMethodType = 32;
                                break;
                            case "Cost-Basis Include Charges":
                                lnMethodType = 400;
                                break;
                            case "Expiry-Expired Include Charges":
                                lnMethodType = 20;
                                break;
                            default:
                                lnMethodType = 0;
                                break;
                        }
                    }

                    // For Real Family menus the client code is replaced by the family code from
                    // the mapping table. All later queries and the print-information lookup then
                    // run against the family.
                    if (lcMenuName.Contains("Real Family"))
                    {
                        ldtbl = lccmclientlogin.getRealfamilydetails(1, 0, oConn, lcClientcode);

                        // A "01" status on the shared connection after the lookup ends the request
                        // with that message as-is.
                        if (oConn.gcErrormessage.Substring(0, 2) == "01")
                        {
                            lcErrorMessage = oConn.gcErrormessage;
                            WriteMessageLog(lcErrorMessage);
                            return lcErrorMessage;
                        }
                        else
                        {
                            if (ldtbl == null || ldtbl.Rows.Count == 0)
                            {
                                lcErrorMessage = "01~No Real Family mapping for selected Client ";
                                return lcErrorMessage;
                            }
                            // A single space is appended to the family code, so the blank check on
                            // the next line only catches a whitespace-only stored code, not an
                            // empty one.
                            lcClientcode = Convert.ToString(ldtbl.Rows[0]["CREALFAMILYCODE"]) + " ";
                            if (string.IsNullOrWhiteSpace(lcClientcode))
                            {
                                lcErrorMessage = "01~No Real Family mapping for selected Client ";
                                return lcErrorMessage;
                            }
                        }

                        // The connection is initialised again after the mapping lookup and before
                        // any position query; its returned message is not checked here.
                        lcErrorMessage = this.Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                    }

                    ldtbl = new System.Data.DataTable();
                    // Portfolio cost-basis codes 21 and 210 run the Real Family per-transaction
                    // query and also save a copy to the Download folder under a GUID name. For
                    // example, menu "Real Family Cash Portfolio" with label "Cost-Basis" gives 21.
                    // It passes this block, matches neither list below, and moves on to the status
                    // check with this table.
                    if (lnMethodType == 21 || lnMethodType == 210)
                    {
                        ldtbl = lccmclientlogin.Realgeteachtranprofitloss(lnEntireExch, lcExchangecode, lnEntireBookType,
                                                              lcBookTypeCode, lnStartSettlement, lnEndSettlement,
                                                              ldStartDate, ldEndDate, lnIgnoreFirmnumber, lnMethodType,
                                                              lnDatasessionid, lcBackend, lcClientcode, lcSubString,
                                                              lcHavingfilter, oConn, lcFirmnumber, lnStartFin, ldTranDate, lbvaluationsummary);
                        var LdtblxmlPath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"Download", "RealFamily_" + Guid.NewGuid() + ".xml");
                        ldtbl.TableName = "Ldtbl";
                        ldtbl.WriteXml(LdtblxmlPath);
                    }

                    // Cost-basis codes (2, 4, 200, 400) and delivery codes (92, 97) use the
                    // per-transaction profit and loss query, in its Real Family form when the menu
                    // name contains "Real Family".
                    if (lnMethodType == 2 || lnMethodType == 4 || lnMethodType == 200 || lnMethodType == 400 || lnMethodType == 92 || lnMethodType == 97)
                    {
                        if (lcMenuName.Contains("Real Family"))
                        {
                            ldtbl = lccmclientlogin.Realgeteachtranprofitloss(lnEntireExch, lcExchangecode, lnEntireBookType,
                                                                      lcBookTypeCode, lnStartSettlement, lnEndSettlement,
                                                                      ldStartDate, ldEndDate, lnIgnoreFirmnumber, lnMethodType,
                                                                      lnDatasessionid, lcBackend, lcClientcode, lcSubString,
                                                                      lcHavingfilter, oConn, lcFirmnumber, lnStartFin, ldTranDate, lbvaluationsummary);
                        }
                        else
                        {
                            ldtbl = lccmclientlogin.geteachtranprofitloss(lnEntireExch, lcExchangecode, lnEntireBookType,
                                                                  lcBookTypeCode, lnStartSettlement, lnEndSettlement,
                                                                  ldStartDate, ldEndDate, lnIgnoreFirmnumber, lnMethodType,
                                                                  lnDatasessionid, lcBackend, lcClientcode, lcSubString,
                                                                  lcHavingfilter, oConn, lcFirmnumber, lnStartFin, ldTranDate, lbvaluationsummary);
                        }

                    }

                    else if (lnMethodType == 1 || lnMethodType == 15 || lnMethodType == 20 || lnMethodType == 32
                             || lnMethodType == 42 || lnMethodType == 92 || lnMethodType == 97 || lnMethodType == 34)
                    {

                        // Within the position codes, the label text decides the query method:
                        // charge-inclusive labels go to the _incl methods and plain labels to the
                        // standard ones. A label in neither list leaves ldtbl as the fresh empty
                        // table.
                        if (lcMethodType == "Options Closing Include Charges" || lcMethodType == "Expiry-Expired Include Charges"
                            || lcMethodType == "Cumulative Include Charges" || lcMethodType == "Cumulative Include Charges" || lcMethodType == "Details Include Charges"
                            || lcMethodType == "Delivery-Inclusive")
                        {
                            // Only the Real Family Derivative and Cash Net Outstanding menus use
                            // the Real methods here. The Real Family Portfolio menu never reaches
                            // this branch, because its codes are handled above.
                            if (lcMenuName.Contains("Real Family Derivative Net Outstanding") || lcMenuName.Contains("Real Family Cash Net Outstanding"))
                            {
                                ldtbl = lccmclientlogin.Realglobalnetoutstandingposition_incl(lnEntireExch, lcExchangecode, lnEntireBookType,
                                                                                              lcBookTypeCode, lnStartSettlement, lnEndSettlement,
                                                                                              ldStartDate, ldEndDate, lnIgnoreFirmnumber, lnMethodType,
                                                                                              lnDatasessionid, lcBackend, lcClientcode1, lcSubString,
                                                                                              lnIgnoreExchange, lcHavingfilter, lcTransactionType,
                                                                                              lbIgnorebroughtfowrward, lcClientcode, lnOptionClient, lnStartFin,
                                                                                              ldTranDate, lcFirmnumber, oConn, lcProductFilter, lcDbfalias1);
                            }
                            else
                            {
                                ldtbl = lccmclientlogin.globalnetoutstandingposition_incl(lnEntireExch, lcExchangecode, lnEntireBookType,
                                                                                          lcBookTypeCode, lnStartSettlement, lnEndSettlement,
                                                                                          ldStartDate, ldEndDate, lnIgnoreFirmnumber, lnMethodType,
                                                                                          lnDatasessionid, lcBackend, lcClientcode1, lcSubString,
                                                                                          lnIgnoreExchange, lcHavingfilter, lcTransactionType,
                                                                                          lbIgnorebroughtfowrward, lcClientcode, lnOptionClient, lnStartFin,
                                                                                          ldTranDate, lcFirmnumber, oConn, lcProductFilter, lcDbfalias1);
                            }
                        }
                        else if (lcMethodType == "Cumulative" || lcMethodType == "Options Closing" || lcMethodType == "Expiry-Expired"
                                 || lcMethodType == "Cumulative Details" || lcMethodType == "Delivery" || lcMethodType == "Details")
                        {
                            if (lcMenuName.Contains("Real Family Derivative Net Outstanding") || lcMenuName.Contains("Real Family Cash Net Outstanding"))
                            {
                                ldtbl = lccmclientlogin.Realglobalnetoutstandingposition(lnEntireExch, lcExchangecode, lnEntireBookType,
                                                                        lcBookTypeCode, lnStartSettlement, lnEndSettlement,
                                                                        ldStartDate, ldEndDate, lnIgnoreFirmnumber, lnMethodType,
                                                                        lnDatasessionid, lcBackend, lcClientcode1, lcSubString,
                                                                        lnIgnoreExchange, lcHavingfilter, lcTransactionType,
                                                                        lbIgnorebroughtfowrward, lcClientcode, lnOptionClient, lnStartFin,
                                                                        ldTranDate, lcFirmnumber, oConn, lcProductFilter, lcDbfalias1);
                            }
                            else
                            {
                                ldtbl = lccmclientlogin.globalnetoutstandingposition(lnEntireExch, lcExchangecode, lnEntireBookType,
                                                                        lcBookTypeCode, lnStartSettlement, lnEndSettlement,
                                                                        ldStartDate, ldEndDate, lnIgnoreFirmnumber, lnMethodType,
                                                                        lnDatasessionid, lcBackend, lcClientcode1, lcSubString,
                                                                        lnIgnoreExchange, lcHavingfilter, lcTransactionType,
                                                                        lbIgnorebroughtfowrward, lcClientcode, lnOptionClient, lnStartFin,
                                                                        ldTranDate, lcFirmnumber, oConn, lcProductFilter, lcDbfalias1);
                            }
                        }
                    }
                    // Every query method reports through oConn.gcErrormessage rather than a return
                    // code. Substring(3) strips the "NN~" prefix before the message is wrapped in
                    // a new "01~" text.
                    lcErrorMessage = oConn.gcErrormessage;
                    if (lcErrorMessage.Substring(0, 2) != "99")
                    {
                        oConnDisconnnect();
                        lcErrorMessage = "01~Error In Method Call : " + lcErrorMessage.Substring(3);
                        WriteMessageLog(lcErrorMessage);
                        lccmclientlogin = null;
                        Kill(oConn);
                        return lcErrorMessage;
                    }
                    // Print and export menus return the path of an XML file with schema instead of
                    // JSON, so the caller can build the document from it.
                    if (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
                    {
                        lcErrorMessage = this.Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                        // The client code is inserted into a SQL fragment with each single quote
                        // doubled so it stays inside the string literal. On Real Family menus this
                        // is the padded family code.
                        ldtbl1 = lccmclientlogin.getClientprintinformation(oConn, "and Ldfibs.Oowncode = '" + (lcClientcode ?? "").Replace("'", "''") + "'", 1, 0, 0);
                        lcErrorMessage = oConn.gcErrormessage;
                        if (lcErrorMessage.Substring(0, 2) != "99")
                        {
                            WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParams + Environment.NewLine + "Error : " + lcErrorMessage);
                            lccmclientlogin = null;
                            Kill(oConn);
                            oConnDisconnnect();
                            lcClientName = "";
                            lcTerminalCode = "";
                            return lcErrorMessage;
                        }
                        // Name and terminal code come from the first print-information row only;
                        // with no rows they keep their empty values.
                        if (ldtbl1.Rows.Count > 0)
                        {
                            lcClientName = ldtbl1.Rows[0]["CCLIENTNAME"].ToString();
                            lcTerminalCode = ldtbl1.Rows[0]["CTERMCODE"].ToString();
                        }


                        DataSet dsRes = new DataSet();
                        // A null result is swapped for an empty table so the DataSet still has a
                        // table named GT to write.
                        if (ldtbl == null) ldtbl = new DataTable();
                        dsRes.Tables.Add(ldtbl);
                        dsRes.Tables[0].TableName = "GT";
                        string lcFileName, filename;

                        if (lcMenuName.Contains("Derivative"))
                        {
                            lcFileName = "GlobalDer_";

                        }
                        else
                        {
                            lcFileName = "GlobalCash_";
                        }

                        if (lcMenuName.Contains("Real Family"))
                        {
                            // Replacing "Global" turns the prefix into RealFamilyDer_ or
                            // RealFamilyCash_, and a GUID keeps concurrent requests from sharing a
                            // file.
                            lcFileName = lcFileName.Replace("Global", "RealFamily");
                        }

                        filename = lcFileName + Guid.NewGuid().ToString() + ".xml";

                        var path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"Download", @filename);
                        dsRes.WriteXml(path, XmlWriteMode.WriteSchema);

                        lccmclientlogin = null;
                        Kill(oConn);
                        oConnDisconnnect();
                        return path;
                    }

                    // The column renames and additions below give every query method's output one
                    // set of column names for the caller: NPAVERAGE, NSAVERAGE, NNETAVERAGE and
                    // NMARKVALUE.
                    if (ldtbl != null)
                    {
                        if (ldtbl.Columns.Contains("NPURCHAVG"))
                        {
                            ldtbl.Columns["NPURCHAVG"].ColumnName = "NPAVERAGE";
                        }
                        if (ldtbl.Columns.Contains("NSALESAVG"))
                        {
                            ldtbl.Columns["NSALESAVG"].ColumnName = "NSAVERAGE";
                        }
                        if (ldtbl.Columns.Contains("NNAVERAGE"))
                        {
                            ldtbl.Columns["NNAVERAGE"].ColumnName = "NNETAVERAGE";
                        }
                        if (ldtbl.Columns.Contains("NMARKETVALUE"))
                        {
                            ldtbl.Columns["NMARKETVALUE"].ColumnName = "NMARKVALUE";
                        }
                        // A table with NMARKET but no NMARKVALUE gets an empty NMARKVALUE column.
                        // The NMARKET values are not copied into it.
                        if (ldtbl.Columns.Contains("NMARKET"))
                        {
                            if (!ldtbl.Columns.Contains("NMARKVALUE"))
                            {
                                ldtbl.Columns.Add("NMARKVALUE");
                            }
                        }

                        // Net figures are derived only when both quantity columns exist and
                        // neither net column does. Columns added without a type hold strings,
                        // which is why the values are stored with ToString.
                        if (ldtbl.Columns.Contains("NPURCHQTY") && ldtbl.Columns.Contains("NSALESQTY"))
                        {
                            if (!ldtbl.Columns.Contains("NNETQTY") && !ldtbl.Columns.Contains("NNETAVERAGE"))
                            {
                                ldtbl.Columns.Add("NNETQTY");
                                ldtbl.Columns.Add("NNETAVERAGE");
                                foreach (DataRow ldr in ldtbl.Rows)
                                {
                                    decimal ldNetAvg = 0;
                                    // Example: purchase 100 for 10000 and sale 40 for 3800 give
                                    // net quantity 60 and net average (10000 - 3800) / 60 =
                                    // 103.33…. Rows with net quantity zero or less keep an average
                                    // of "0", so the division never has a zero divisor.
                                    int lnNetQty = Convert.ToInt32(ldr["NPURCHQTY"].ToString()) - Convert.ToInt32(ldr["NSALESQTY"].ToString());
                                    ldr["NNETQTY"] = lnNetQty.ToString();
                                    ldr["NNETAVERAGE"] = ldNetAvg.ToString();
                                    if (lnNetQty > 0)
                                    {
                                        // The quantities are parsed from their string form, so a
                                        // fractional or empty quantity throws here, and the catch
                                        // block turns it into an "01~" message.
                                        ldNetAvg = (Convert.ToDecimal(ldr["NPURCHVALUE"].ToString()) - Convert.ToDecimal(ldr["NSALESVALUE"].ToString()))
                                                / (Convert.ToInt32(ldr["NPURCHQTY"].ToString()) - Convert.ToInt32(ldr["NSALESQTY"].ToString()));
                                        ldr["NNETAVERAGE"] = ldNetAvg.ToString();
                                    }
                                }
                            }
                        }

                        // Both net columns are guaranteed to exist afterwards, even if empty, so
                        // the JSON and XML always carry them.
                        if (!ldtbl.Columns.Contains("NNETQTY"))
                        {
                            ldtbl.Columns.Add("NNETQTY");
                        }
                        if (!ldtbl.Columns.Contains("NNETAVERAGE"))
                        {
                            ldtbl.Columns.Add("NNETAVERAGE");
                        }

                        // Tildes are removed from the JSON because the tilde separates fields in
                        // the returned status string. The row count is appended after one more
                        // tilde.
                        lcJasonOutput = DataTableToJSONWithJSONNet(ldtbl).Replace("~", "") + "~" + ldtbl.Rows.Count;

                        // The XML copy is made from the all-string, null-blanked table. The JSON
                        // above was built from the typed table, before this conversion.
                        ldtbl = GetNullFilledDataTableForXML(ldtbl);

                        string xmlFileNameValue = "GlobalNetOs" + GetRandomFileName();

                        var xmlpath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"Download", @xmlFileNameValue + ".xml");

                        ldtbl.TableName = "GT";
                        ldtbl.WriteXml(xmlpath);
                        ldtbl = null;
                        // fnZipData receives the bare file name without the .xml extension, the
                        // same value that goes into the returned status string.
                        fnZipData(xmlFileNameValue);
                        lcErrorMessage = "99~" + xmlFileNameValue + "~" + lcJasonOutput + "~";
                        lccmclientlogin = null;
                        Kill(oConn);
                        return lcErrorMessage;
                    }
                    // Reached only when a query method returned null. The caller then gets the
                    // connection's success status without a file name or JSON.
                    return lcErrorMessage;
                }
                else
                {
                    oConnDisconnnect();
                    // Substring(3) drops the "NN~" prefix of the OptionHistory reply before the
                    // text is wrapped again.
                    lcErrorMessage = "01~Error in Option History : " + lcErrorMessage.Substring(3);
                    WriteMessageLog(lcErrorMessage);
                    lccmclientlogin = null;
                    Kill(oConn);
                    return "01~" + lcErrorMessage;
                }
            }
            catch (Exception ex)
            {
                oConnDisconnnect();
                // The exception text includes the logged parameter string and the stack trace. The
                // same text is both logged and returned to the caller, starting with "01~".
                lcErrorMessage = "01~Exception Raised~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~"
                                 + Environment.NewLine + "Parameters : " + lcParams + Environment.NewLine + "Message : "
                                 + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString()
                                 + Environment.NewLine;
                WriteMessageLog(lcErrorMessage);
                lccmclientlogin = null;
                Kill(oConn);
                return lcErrorMessage;
            }
        }

        /// <summary>
        /// Each char is cast to a single byte, so only its low eight bits survive. A round trip
        /// gives back the same text only for chars in the range 0 to 255. The gzip output bytes are
        /// mapped back one-to-one to chars 0 to 255, so the result is not readable text.
        /// </summary>
        public static string CompressString(string value)
        {
            var stringBytes = new byte[value.Length];

            int counter = 0;
            foreach (char current in value.ToCharArray())
            {
                stringBytes[counter++] = (byte)current;
            }

            var memoryStream = new MemoryStream();
            var gzipCompressor = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Compress);

            gzipCompressor.Write(stringBytes, 0, stringBytes.Length);
            // Closing the gzip stream flushes its final block and footer into the memory stream.
            // Reading the array before this point would give an incomplete gzip stream.
            gzipCompressor.Close();

            stringBytes = memoryStream.ToArray();

            var sb = new System.Text.StringBuilder(stringBytes.Length);

            foreach (byte item in stringBytes)
            {
                sb.Append((char)item);
            }

            memoryStream.Close();
            gzipCompressor.Dispose();
            memoryStream.Dispose();


            return sb.ToString();
        }

        /// <summary>
        /// Returns a copy whose columns are all strings and whose nulls are empty strings. WriteXml
        /// leaves out elements for null values, so blanking them keeps every column in every row of
        /// the XML. The source table is not changed.
        /// </summary>
        private DataTable GetNullFilledDataTableForXML(DataTable dtSource)
        {
            // Clone copies only the schema, with no rows, so column types can still be changed on
            // the copy.
            DataTable dtTarget = dtSource.Clone();
            foreach (DataColumn dc in dtTarget.Columns)
                dc.DataType = typeof(String);

            int nColCount = dtTarget.Columns.Count;
            // Add data to DataTable from DataSource.
            DataRow drTarget;
            foreach (DataRow drSource in dtSource.Rows)
            {
                drTarget = dtTarget.NewRow();
                // Assigning the source item array converts each typed value into the string
                // column. For example, a decimal 103.5 is stored as "103.5", while DBNull stays
                // DBNull until the loop below.
                drTarget.ItemArray = drSource.ItemArray;

                for (int i = 0; i < nColCount; i++)
                {
                    // A DataColumn converts to text as its name, so besides nulls, a value is also
                    // blanked when its source column name is empty or whitespace.
                    if (drTarget[i] == DBNull.Value || (string.IsNullOrWhiteSpace(dtSource.Columns[i].ToString())) ||
                        (string.IsNullOrEmpty(dtSource.Columns[i].ToString())))
                        drTarget[i] = string.Empty;
                }
                dtTarget.Rows.Add(drTarget);
            }
            return dtTarget;
        }

        /// <summary>
        /// Applies the same string conversion and null blanking to each table of a DataSet. It
        /// returns a new DataSet that holds the copies in the original table order, with names kept
        /// through Clone.
        /// </summary>
        private DataSet GetNullFilledDataSetForXML(DataSet dtSource)
        {
            DataSet dsTarget = new DataSet();
            DataTable dtTarget;
            foreach (DataTable tbl in dtSource.Tables)
            {
                dtTarget = tbl.Clone();
                foreach (DataColumn dc in dtTarget.Columns)
                    dc.DataType = typeof(String);

                int nColCount = dtTarget.Columns.Count;
                // Add data to DataTable from DataSource.
                DataRow drTarget;
                foreach (DataRow drSource in tbl.Rows)
                {
                    drTarget = dtTarget.NewRow();
                    drTarget.ItemArray = drSource.ItemArray;

                    // The blanking rules match GetNullFilledDataTableForXML: a DBNull value, or a
                    // value whose source column name is blank, becomes an empty string.
                    for (int i = 0; i < nColCount; i++)
                    {
                        if (drTarget[i] == DBNull.Value || (string.IsNullOrWhiteSpace(tbl.Columns[i].ToString())) ||
                            (string.IsNullOrEmpty(tbl.Columns[i].ToString())))
                            drTarget[i] = string.Empty;
                    }
                    dtTarget.Rows.Add(drTarget);

                }
                dsTarget.Tables.Add(dtTarget);
            }

            return dsTarget;
        }

    }
}
