/*
 * Imports payment request rows from an XML file into PAYMENTREQUEST and PAYMENTREQUESTDETAIL over
 * an Oracle connection held by the Cliole object passed in. The method first rejects a closed
 * connection, a 32-bit process on a 64-bit OS, an empty path, a missing file and a file with no
 * rows. It then checks each XML row against CLIENTAD and PAYMENTREQUEST and collects the accepted
 * values into parallel lists. Once all rows pass, it writes them with two array-bound inserts
 * inside one transaction and commits both together. Any rejection stops the whole import and
 * returns false with a message in gcErrormessage, and the finally block disposes the caller's
 * connection and data adapter on every exit.
 */
#pragma warning disable CS0168 // The variable is declared but never used
#pragma warning disable CS0219 // The variable is assigned but its value is never used
#pragma warning disable IDE1006 // Naming Styles

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Data;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Web;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
using Chilkat;
using System.Net.Http;
using System.Web.Script.Serialization;



namespace clientlevel.Thinclientlevel

{
    public partial class Clientlogin : BLL.BllDisposable
    {
        #region " Payment Request File saving"
        /// <summary>
        /// Returns true only when all XML rows passed the lookups and both inserts committed.
        /// tcFilePath and tcEntryMethod are repeated into every inserted PAYMENTREQUEST row,
        /// tnProductCode fills Product_Code, and loLdcommon supplies the open connection, firm
        /// number, shared data adapter and error message field.
        /// </summary>
        public bool PaymentReq_Save(string tcPaymentRequestXmlFile, string tcFilePath, int tnProductCode, string tcEntryMethod, Cliole loLdcommon, string tcClientcode)
        {
            string lcSQLString = string.Empty;
            // The command is created from gcConn before any check is made. It receives its
            // transaction and insert text only after every row has passed validation.
            OracleCommand loSqlTrans = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loSQLTransaction = null;
            try
            {
                // The method never opens the connection itself, so the caller must open it first.
                // A closed connection returns false here, and the finally block still disposes it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return false;
                }

                // Only a 32-bit process running on a 64-bit OS is rejected. A 32-bit OS or a
                // 64-bit process passes this check.
                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return false;
                }

                if (string.IsNullOrEmpty(tcPaymentRequestXmlFile))
                {
                    loLdcommon.gcErrormessage = "E_Import File Path is Empty";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return false;
                }
                if (System.IO.File.Exists(tcPaymentRequestXmlFile) == false)
                {
                    loLdcommon.gcErrormessage = "E_Import XML File (" + tcPaymentRequestXmlFile.Trim() + ") does not exist";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return false;
                }
                // DataTable.ReadXml builds the rows from the file. The columns read below
                // (CLIENTCODE, REQPAYMENTTYPE, PAYMENTID, AMOUNT, REQPAYMENTID, DEBITMODE,
                // SERVICEFILEID, DESCLENGTH) must exist, because indexing a missing column throws.
                DataTable loXmlds = new DataTable();
                loXmlds.ReadXml(tcPaymentRequestXmlFile);
                // A file that parses but holds no rows is treated as an error, not as a successful
                // import of nothing.
                if (loXmlds.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "E_Import File Does not have any records";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    loXmlds?.Dispose();
                    return false;
                }
                // These are parallel lists: entry i in each filled list comes from XML row i. Each
                // becomes one bind array for the inserts, so all of them must end with equal
                // lengths. Any rejected row returns before the loop ends, so on reaching the
                // inserts every filled list holds one entry per XML row.
                List<long> lnPaymentreqid = new List<long>();
                List<long> lnReqPaymentid = new List<long>();
                List<short> lnDebitmode = new List<short>();
                List<int> lnClientID = new List<int>();
                List<int> lnProductid = new List<int>();
                List<string> lcClientCode = new List<string>();
                List<string> lcReqPaymentidstr = new List<string>();
                List<double> lnAmt = new List<double>();
                List<string> lcReqPaymenttype = new List<string>();
                List<string> lcReqPaymenttypestr = new List<string>();
                List<string> lcPaymentreqidstr = new List<string>();
                List<string> lcServiceFileID = new List<string>();
                List<int> lnDesclength = new List<int>();
                DataTable loGetClientId = null;
                // The transaction starts here and is attached to loSqlTrans. Only the two inserts
                // below run through that command; the lookups use separate adapters.
                loSQLTransaction = loLdcommon.gcConn.BeginTransaction();
                loSqlTrans.Transaction = loSQLTransaction;
                loGetClientId = new DataTable();

                // Each XML row passes up to three lookups. The first checks client code and
                // payment type in CLIENTAD. The next is either a PAYMENTREQUEST check by the row's
                // PAYMENTID, or a check by client code followed by a CLIENTID lookup. The first
                // failing row ends the whole import.
                for (int i = 0; i <= loXmlds.Rows.Count - 1; i++)
                {
                    loGetClientId = new DataTable();
                    // Exceptions raised here are caught below, logged with the SQL text last
                    // built, and turned into a false return. Examples are a missing column or a
                    // PAYMENTID that Convert.ToInt32 cannot parse.
                    try
                    {
                        lcSQLString = "SELECT COUNT(*) AS Result FROM ";
                        lcSQLString = lcSQLString + " [ACHFileWork].CLIENTAD ";
                        lcSQLString = lcSQLString + " WHERE FIRMNUMBER = ? AND CLIENTCODE = ?";
                        lcSQLString = lcSQLString + " AND REQPAYMENTTYPE = ?";

                        // Each lookup builds a fresh OracleDataAdapter and stores it in
                        // loLdcommon.moDataadapter, which is the field the finally block disposes.
                        loLdcommon.moDataadapter = new OracleDataAdapter(lcSQLString, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                        var loParaFirm = new OracleParameter("FIRMNUMBER", OracleDbType.Char, 10);
                        var loParaClientCode = new OracleParameter("CLIENTCODE", OracleDbType.Char, 10);
                        var loParaReqPaymentType = new OracleParameter("REQPAYMENTTYPE", OracleDbType.Char, 25);

                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaFirm).Value = loLdcommon.gcFirmnumber;
                        // Values are space-padded to the declared CHAR widths: 10 for client code
                        // and 25 for payment type. For example, client code "AB12" is bound as
                        // "AB12" followed by six spaces.
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaClientCode).Value = Convert.ToString(loXmlds.Rows[i]["CLIENTCODE"]).PadRight(10, ' ');
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaReqPaymentType).Value = Convert.ToString(loXmlds.Rows[i]["REQPAYMENTTYPE"]).PadRight(25);

                        loLdcommon.moDataadapter.Fill(loGetClientId);
                        // COUNT(*) returns exactly one row, so Rows[0] is present. A zero count
                        // means no CLIENTAD row matches this firm, client code and payment type.
                        if (Convert.ToInt32(loGetClientId.Rows[0]["Result"]) == 0)
                        {
                            loLdcommon.gcErrormessage = "E_Wrong Client Code for the product entered in File";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                                loLdcommon.gcConn.Close();
                            loGetClientId?.Dispose();
                            loXmlds?.Dispose();
                            loParaFirm?.Dispose();
                            loParaClientCode?.Dispose();
                            loParaReqPaymentType?.Dispose();
                            return false;
                        }
                        else
                        {
                            loParaReqPaymentType?.Dispose();
                            // Clearing the old command's collection detaches loParaFirm and
                            // loParaClientCode, so the same objects can be added to the next
                            // adapter's command.
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Clear();
                            loGetClientId = new DataTable();
                            // A non-zero PAYMENTID takes this branch, and that value itself is
                            // stored in lnClientID. A zero PAYMENTID falls to the client-code
                            // path, which looks up the CLIENTID from CLIENTAD instead.
                            if (Convert.ToInt32(loXmlds.Rows[i]["PAYMENTID"]) != 0)
                            {
                                lnClientID.Add(Convert.ToInt32(loXmlds.Rows[i]["PAYMENTID"]));
                                lcSQLString = "SELECT COUNT(*) AS Result FROM ";
                                lcSQLString = lcSQLString + " [ACHFileWork].PAYMENTREQUEST A join [ACHFileWork].CLIENTAD  B on A.FIRMNUMBER=B.FIRMNUMBER AND A.CLIENTID=B.CLIENTID";
                                lcSQLString = lcSQLString + " WHERE A.FIRMNUMBER = ? AND B.CLIENTCODE = ? AND A.PAYMENTREQID = ?";
                                loLdcommon.moDataadapter = new OracleDataAdapter(lcSQLString, loLdcommon.gcConn);
                                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                                var loParaClientID = new OracleParameter("PAYMENTREQID", OracleDbType.Int32);
                                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaFirm).Value = loLdcommon.gcFirmnumber;
                                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaClientCode).Value = Convert.ToString(loXmlds.Rows[i]["CLIENTCODE"]).PadRight(10, ' ');
                                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaClientID).Value = Convert.ToInt32(loXmlds.Rows[i]["PAYMENTID"]);

                                loLdcommon.moDataadapter.Fill(loGetClientId);

                                // The row is rejected when PAYMENTREQUEST already holds this
                                // PAYMENTREQID for the same client code. A non-zero PAYMENTID in
                                // the file must therefore not already be on record.
                                if (Convert.ToInt32(loGetClientId.Rows[0]["Result"]) != 0)
                                {
                                    loLdcommon.gcErrormessage = "E_Wrong Payment Request ID";
                                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                                        loLdcommon.gcConn.Close();
                                    loGetClientId?.Dispose();
                                    loXmlds?.Dispose();
                                    loParaFirm?.Dispose();
                                    loParaClientCode?.Dispose();
                                    loParaClientID?.Dispose();
                                    return false;
                                }
                            }
                            else
                            {
                                lcSQLString = "SELECT COUNT(*) AS Result FROM ";
                                lcSQLString = lcSQLString + " [ACHFileWork].PAYMENTREQUEST A join [ACHFileWork].CLIENTAD  B on A.FIRMNUMBER=B.FIRMNUMBER AND A.CLIENTID=B.CLIENTID";
                                lcSQLString = lcSQLString + " WHERE A.FIRMNUMBER = ? AND B.CLIENTCODE = ?";

                                loLdcommon.moDataadapter = new OracleDataAdapter(lcSQLString, loLdcommon.gcConn);
                                loLdcommon.moDataadapter.SelectCommand.BindByName = true;

                                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaFirm).Value = loLdcommon.gcFirmnumber;
                                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaClientCode).Value = Convert.ToString(loXmlds.Rows[i]["CLIENTCODE"]).PadRight(10, ' ');

                                loLdcommon.moDataadapter.Fill(loGetClientId);

                                // On this path a client code is accepted only when it has no
                                // PAYMENTREQUEST rows yet. For example, a client code with two
                                // existing requests gives a count of 2 and ends the import with
                                // "E_Wrong ClientCodes in the file".
                                if (Convert.ToInt32(loGetClientId.Rows[0]["Result"]) == 0)
                                {
                                    System.Data.DataTable ldtClientid;
                                    ldtClientid = new System.Data.DataTable();
                                    lcSQLString = "SELECT CLIENTID FROM ";
                                    lcSQLString = lcSQLString + " [ACHFileWork].CLIENTAD ";
                                    lcSQLString = lcSQLString + " WHERE FIRMNUMBER = ? AND CLIENTCODE = ?";
                                    // The previous command is cleared before loParaFirm and
                                    // loParaClientCode are added to the new adapter's command.
                                    loLdcommon.moDataadapter.SelectCommand.Parameters.Clear();
                                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSQLString, loLdcommon.gcConn);
                                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaFirm).Value = loLdcommon.gcFirmnumber;
                                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaClientCode).Value = Convert.ToString(loXmlds.Rows[i]["CLIENTCODE"]).PadRight(10, ' ');
                                    loLdcommon.moDataadapter.Fill(ldtClientid);
                                    // The CLIENTID of the first matching CLIENTAD row is used, and
                                    // it becomes this row's entry in lnClientID.
                                    lnClientID.Add(Convert.ToInt32(ldtClientid.Rows[0]["CLIENTID"]));
                                    ldtClientid?.Dispose();
                                    loGetClientId?.Dispose();
                                }
                                else
                                {
                                    loLdcommon.gcErrormessage = "E_Wrong ClientCodes in the file";
                                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                                        loLdcommon.gcConn.Close();
                                    loGetClientId?.Dispose();
                                    loXmlds?.Dispose();
                                    loParaFirm?.Dispose();
                                    loParaClientCode?.Dispose();
                                    return false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The logged SQL text is whichever lookup was built last, which shows
                        // which of the three queries was running when the row failed.
                        loLdcommon.WriteToErrorLog("Payment req save", ex.StackTrace, ex.Message, loLdcommon.gcFirmnumber, lcSQLString);
                        loLdcommon.gcErrormessage = "E_Error while fetching Client ID From Client ADD";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return false;
                    }

                    // These values are appended only after the row's lookups passed. Conversion
                    // failures here fall outside the row's try and reach the outer catch, which
                    // rolls back. Examples are a non-numeric AMOUNT or DEBITMODE, or a DESCLENGTH
                    // beyond Int16 range such as 40000.
                    lcPaymentreqidstr.Add(Convert.ToString(loXmlds.Rows[i]["PAYMENTID"]));
                    lcClientCode.Add(Convert.ToString(loXmlds.Rows[i]["CLIENTCODE"]));
                    lnAmt.Add(Convert.ToDouble(loXmlds.Rows[i]["AMOUNT"]));
                    // Convert.ToString turns DBNull into an empty string, so a missing
                    // REQPAYMENTID is stored as "".
                    lcReqPaymentidstr.Add(!string.IsNullOrEmpty(Convert.ToString(loXmlds.Rows[i]["REQPAYMENTID"])) ? Convert.ToString(loXmlds.Rows[i]["REQPAYMENTID"]) : "");
                    // An empty REQPAYMENTTYPE is stored as "W" in lcReqPaymenttype.
                    // lcReqPaymenttypestr keeps the raw value padded to 25 characters, so an empty
                    // type becomes 25 spaces there.
                    lcReqPaymenttype.Add(!string.IsNullOrEmpty(Convert.ToString(loXmlds.Rows[i]["REQPAYMENTTYPE"])) ? Convert.ToString(loXmlds.Rows[i]["REQPAYMENTTYPE"]) : "W");
                    lcReqPaymenttypestr.Add(Convert.ToString(loXmlds.Rows[i]["REQPAYMENTTYPE"]).PadRight(25));
                    lnDebitmode.Add(Convert.ToInt16(loXmlds.Rows[i]["DEBITMODE"]));
                    lcServiceFileID.Add(Convert.ToString(loXmlds.Rows[i]["SERVICEFILEID"]));
                    lnDesclength.Add(Convert.ToInt16(loXmlds.Rows[i]["DESCLENGTH"]));

                }

                // BindByName is on, so the ":FirmNumber", ":FilePathValue" and ":EntryMethodValue"
                // placeholders bind to the parameters carrying those names.
                loSqlTrans.CommandType = CommandType.Text;
                loSqlTrans.BindByName = true;

                // These fourteen parameter objects are shared by both inserts and receive new
                // value arrays each time. Their names and declared types do not always match the
                // list bound to them, so trace each Add call to its list when mapping values to
                // columns.
                var loPCodePara = new OracleParameter("ClientID", OracleDbType.NChar, 10, ParameterDirection.Input);
                var loPFilePara = new OracleParameter("ClientCode", OracleDbType.NChar, 10, ParameterDirection.Input);
                var loAmountPara = new OracleParameter("Amount", OracleDbType.Char, 10, ParameterDirection.Input);
                var loStatPara = new OracleParameter("DebitMode", OracleDbType.Char, ParameterDirection.Input);
                var loTypePara = new OracleParameter("EntryMethod", OracleDbType.NChar, ParameterDirection.Input);
                var loLoginpara = new OracleParameter("NewPaymentreqid", OracleDbType.Char, ParameterDirection.Input);
                var loServicefilePath = new OracleParameter("ServiceFilepath", OracleDbType.Char, ParameterDirection.Input);
                var loOrigpara = new OracleParameter("Origpaymentreqid", OracleDbType.Char, ParameterDirection.Input);
                var loServiceFileID = new OracleParameter("ServiceFileID", OracleDbType.NChar, ParameterDirection.Input);
                var loClientDesclength = new OracleParameter("ClientDesclength", OracleDbType.Char, ParameterDirection.Input);
                var loOrigClientCode = new OracleParameter("OrigClientCode", OracleDbType.NChar, ParameterDirection.Input);
                var loFirmNumberPara = new OracleParameter("FirmNumber", OracleDbType.Varchar2, ParameterDirection.Input);
                var loFilePathValuePara = new OracleParameter("FilePathValue", OracleDbType.Varchar2, ParameterDirection.Input);
                var loEntryMethodValuePara = new OracleParameter("EntryMethodValue", OracleDbType.Varchar2, ParameterDirection.Input);

                DateTime ldToday = System.DateTime.Today;
                lcSQLString = string.Empty;

                // Filing, editing and request dates come from the server's current_date and
                // sysdate, so every row of one import carries the database server's date and time,
                // not the client's.
                lcSQLString = " INSERT INTO " + " [ACHFileWork].PAYMENTREQUEST ";
                lcSQLString = lcSQLString + " (FIRMNUMBER,PAYMENTREQID,REQPAYMENTID,CLIENTID,REQPAYMENTTYPE,AMOUNT,STATUS,REQPAYMENTTYPESTR,FILING_ENTRYDATE,";
                lcSQLString = lcSQLString + " FILING_ENTRYTIME,FILING_USERID,EDITING_ENTRYDATE,EDITING_ENTRYTIME,EDITING_USERID,REQDATE, ";
                lcSQLString = lcSQLString + " VOID_ENTRYDATE,VOID_ENTRYTIME,VOID_USERID,GENERALBATCHID,FILECODE ";
                lcSQLString = lcSQLString + " ,Product_Code ";
                lcSQLString = lcSQLString + " ,File_Path ";
                lcSQLString = lcSQLString + " ,Entry_Method ";
                lcSQLString = lcSQLString + " ,REQFILENAME,EFFECTIVEDATE,BALANCETYPE,GLCODE,QUEUESTATUS,IMPORT_DATE,IMPORTED_USERID,COMMUNICATIONMEDIA,DEBITMODE,ORIGPAYMENTREQID,SERVICEFILEID,CLIENTDESCLENGTH,ORIGCLIENTCODE)";
                lcSQLString = lcSQLString + " VALUES (:FirmNumber,? ,?,?,?,?,'C',";
                lcSQLString = lcSQLString + "'Accepted',";
                lcSQLString = lcSQLString + "current_date,to_char(sysdate,'hh24:mi:ss'),'',current_date,to_char(sysdate,'hh24:mi:ss'),'',";
                lcSQLString = lcSQLString + "current_date,current_date,'','',";
                // tnProductCode is an int, so it is concatenated into the SQL as a numeric literal
                // and is the same for every row. It is not a bind parameter.
                lcSQLString = lcSQLString + "'','N'," + tnProductCode;
                lcSQLString = lcSQLString + ", :FilePathValue";
                lcSQLString = lcSQLString + ",:EntryMethodValue";
                lcSQLString = lcSQLString + ",'','',1,'151','P','','Y','Web',?,?,?,?,?,?)";
                loSqlTrans.CommandText = lcSQLString;
                loSqlTrans.Parameters.Clear();

                // With ArrayBindCount set, each bound parameter needs an array of that many
                // elements. Enumerable.Repeat therefore turns the firm number, file path and entry
                // method into arrays; with 3 XML rows, each array holds 3 copies.
                loSqlTrans.Parameters.Add(loFirmNumberPara).Value = Enumerable.Repeat(loLdcommon.gcFirmnumber, lnClientID.Count).ToArray();
                loSqlTrans.Parameters.Add(loFilePathValuePara).Value = Enumerable.Repeat(tcFilePath, lnClientID.Count).ToArray();
                loSqlTrans.Parameters.Add(loEntryMethodValuePara).Value = Enumerable.Repeat(tcEntryMethod, lnClientID.Count).ToArray();
                loSqlTrans.Parameters.Add(loLoginpara).Value = lcPaymentreqidstr.ToArray();
                loSqlTrans.Parameters.Add(loPFilePara).Value = lcReqPaymentidstr.ToArray();
                loSqlTrans.Parameters.Add(loPCodePara).Value = lnClientID.ToArray();
                loSqlTrans.Parameters.Add(loTypePara).Value = lcReqPaymenttype.ToArray();
                loSqlTrans.Parameters.Add(loAmountPara).Value = lnAmt.ToArray();
                loSqlTrans.Parameters.Add(loStatPara).Value = lnDebitmode.ToArray();
                loSqlTrans.Parameters.Add(loOrigpara).Value = lcPaymentreqidstr.ToArray();
                loSqlTrans.Parameters.Add(loServiceFileID).Value = lcServiceFileID.ToArray();
                loSqlTrans.Parameters.Add(loClientDesclength).Value = lnDesclength.ToArray();
                loSqlTrans.Parameters.Add(loOrigClientCode).Value = lcClientCode.ToArray();
                loSqlTrans.Parameters.Add(loServicefilePath).Value = lcReqPaymenttypestr.ToArray();
                // ArrayBindCount equals the row count, so one ExecuteNonQuery call runs the insert
                // once per element. With 3 rows, element 0 of every array forms the first inserted
                // row, element 1 the second, and element 2 the third.
                loSqlTrans.ArrayBindCount = lnClientID.Count();
                loSqlTrans.ExecuteNonQuery();
                // The detail insert reuses the same command, transaction and parameter objects
                // after Parameters.Clear. Apart from FIRMNUMBER, every column, including STATUS,
                // ACION and REQPAYMENTTYPESTR, is bound from a list rather than written as a
                // literal.
                lcSQLString = " INSERT INTO " + " [ACHFileWork].PAYMENTREQUESTDETAIL ";
                lcSQLString = lcSQLString + " (FIRMNUMBER,PAYMENTREQID,CLIENTID,REQPAYMENTID,REQPAYMENTTYPE,AMOUNT,STATUS,ACION,REQPAYMENTTYPESTR)";
                lcSQLString = lcSQLString + " VALUES (:FirmNumber,?,?,?,?,?,?,?,?)";
                loSqlTrans.CommandText = lcSQLString;
                loSqlTrans.Parameters.Clear();

                // The firm number is repeated again because Parameters.Clear dropped the earlier
                // binding. The array length again comes from lnClientID.Count, so every list bound
                // here must have that same length.
                loSqlTrans.Parameters.Add(loFirmNumberPara).Value = Enumerable.Repeat(loLdcommon.gcFirmnumber, lnClientID.Count).ToArray();
                loSqlTrans.Parameters.Add(loPCodePara).Value = lnClientID.ToArray();
                loSqlTrans.Parameters.Add(loLoginpara).Value = lcReqPaymentidstr.ToArray();
                loSqlTrans.Parameters.Add(loAmountPara).Value = lcPaymentreqidstr.ToArray();
                loSqlTrans.Parameters.Add(loTypePara).Value = lnAmt.ToArray();
                loSqlTrans.Parameters.Add(loServicefilePath).Value = lcReqPaymenttype.ToArray();
                loSqlTrans.Parameters.Add(loOrigpara).Value = lcReqPaymenttypestr.ToArray();
                loSqlTrans.Parameters.Add(loStatPara).Value = lcClientCode.ToArray();
                loSqlTrans.Parameters.Add(loClientDesclength).Value = lcServiceFileID.ToArray();
                loSqlTrans.ArrayBindCount = lnClientID.Count();

                loSqlTrans.ExecuteNonQuery();

                // Commit runs only after both inserts succeed. If the detail insert throws, the
                // outer catch rolls back the PAYMENTREQUEST rows as well.
                if (loSQLTransaction != null)
                {
                    loSQLTransaction.Commit();
                }

                // The connection is closed on success too. Together with the finally block,
                // loLdcommon leaves this method with gcConn set to null.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                loPCodePara?.Dispose();
                loPFilePara?.Dispose();
                loAmountPara?.Dispose();
                loStatPara?.Dispose();
                loTypePara?.Dispose();
                loLoginpara?.Dispose();
                loServicefilePath?.Dispose();
                loOrigpara?.Dispose();
                loServiceFileID?.Dispose();
                loClientDesclength?.Dispose();
                loOrigClientCode?.Dispose();
                loFirmNumberPara?.Dispose();
                loFilePathValuePara?.Dispose();
                loEntryMethodValuePara?.Dispose();
                lnPaymentreqid?.Clear();
                lnReqPaymentid?.Clear();
                lnDebitmode?.Clear();
                lnClientID?.Clear();
                lnProductid?.Clear();
                lcClientCode?.Clear();
                lcReqPaymentidstr?.Clear();
                lnAmt?.Clear();
                lcReqPaymenttype?.Clear();
                lcReqPaymenttypestr?.Clear();
                lcPaymentreqidstr?.Clear();
                lcServiceFileID?.Clear();
                lnDesclength?.Clear();
                loXmlds?.Dispose();
                lcSQLString = null;
                loSqlTrans.Parameters.Clear();
                loSqlTrans?.Dispose();
                loSQLTransaction?.Dispose();
                return true;
            }
            catch (Exception e)
            {
                // Rollback is attempted only when a transaction was begun and its Connection is
                // not null. Failures before BeginTransaction have nothing to roll back.
                if (loSQLTransaction != null)
                {
                    if (loSQLTransaction.Connection != null)
                        loSQLTransaction.Rollback();
                }

                // The exception goes to loLdcommon.ExceptionError with the "E_Payment Req Save"
                // tag, and the import reports false.
                loLdcommon.ExceptionError(e, "", "E_Payment Req Save");
                return false;
            }
            finally
            {
                // The finally block runs after every return above, including the early validation
                // failures. Each call therefore consumes loLdcommon.gcConn, and callers must
                // assign and open a new connection before the next database call on this object.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion
    }
}
