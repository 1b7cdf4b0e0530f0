/*
 * Imports a payment-request XML file and records its payments in Oracle as one transaction. Each
 * row is first checked against the online and logical receipt tables. Its values are then appended
 * to parallel lists, which feed two array-bound statements that run only after every row has
 * passed. The method returns true only after both statements run and the transaction commits. Any
 * other outcome returns false, with the reason in loLdcommon.gcErrormessage. The caller's
 * connection is consumed: the finally block disposes gcConn and sets it to null, so each call
 * needs a new open connection.
 */
using BLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using System.Diagnostics.Eventing.Reader;

using BAL;
using System.Security.Policy;
using clientlevel;
using System.Xml;
using EncodedStrings;


namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Methods here take their connection, adapter and status text from the Cliole argument rather
    /// than from fields of this class.
    /// </summary>
    public class Clientlogin : BLL.BllDisposable
    {

        #region PaymentReq_Save

        /// <summary>
        ///  Payment Saving From Ws Data

        /// </summary>

        public bool PaymentReq_Save(string tcPaymentRequestXmlFile, string tcFilePath, int tnProductCode, string tcEntryMethod, Cliole loLdcommon, string tcClientcode)
        {
            // Each XML row adds exactly one entry to every list. The receipt number is added in
            // one of the two branches below, and the other values are added after the checks. All
            // lists therefore have the same length, which the later ArrayBindCount relies on.
            System.Data.DataTable laDatatable = default(System.Data.DataTable);
            List<int> laReceiptNos;
            List<Int16> laPaymentTypes;
            List<string> laPayAttemptStatus;
            List<string> laTranRefNo;
            List<double> laAmounts;
            List<string> laPgLastCalled = default(List<string>);
            List<string> laPaymentChannel = default(List<string>);
            List<string> laCardType;
            List<string> laPayStage = default(List<string>);
            List<int> laPartition = default(List<int>);
            string lcSQL = string.Empty;
            // The command is created before the try block, so a null gcConn throws to the caller
            // instead of being caught. The finally block still runs only for code inside the try.
            Oracle.ManagedDataAccess.Client.OracleCommand loCommand = loLdcommon.gcConn.CreateCommand();
            Oracle.ManagedDataAccess.Client.OracleTransaction trans = null;

            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {

                    loLdcommon.gcErrormessage = "Unable to connect to database. Try again later";
                    return false;
                }

                // A 32-bit process on a 64-bit OS is rejected before the file is read.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    // 64-bit operating system with 32-bit process

                    loLdcommon.gcErrormessage = "Kindly close the application and reopen it";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    return false;
                }

                if (string.IsNullOrEmpty(tcPaymentRequestXmlFile))
                {
                    loLdcommon.gcErrormessage = "Payment request file was not imported";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    return false;
                }

                // The path is trimmed only in the message; the existence check uses it as given.
                if (!System.IO.File.Exists(tcPaymentRequestXmlFile))
                {
                    loLdcommon.gcErrormessage = "Cannot find the payment request file : " + tcPaymentRequestXmlFile.Trim() + ". kindly verify";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    return false;
                }

                //Load the xml file in a dataset

                DataTable loDs = new DataTable();

                // Prohibiting DTDs and clearing the resolver means the reader processes no
                // document type declarations and fetches no external resources.
                System.Xml.XmlReaderSettings loReaderSettings = new System.Xml.XmlReaderSettings();
                loReaderSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                loReaderSettings.XmlResolver = null;
                System.Data.XmlReadMode mode;
                using (System.Xml.XmlReader loReader = System.Xml.XmlReader.Create(tcPaymentRequestXmlFile, loReaderSettings))
                {
                    // ReadXml infers the columns from the file. The column names indexed below
                    // must all exist, otherwise row indexing throws and the inner catch returns
                    // false.
                    mode = loDs.ReadXml(loReader);
                }

                // An empty file returns false before any transaction is started.
                if (loDs.Rows.Count == 0)
                {

                    loLdcommon.gcErrormessage = "No transactions in the file";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    loDs?.Dispose();
                    loDs = null;
                    return false;
                }

                laReceiptNos = new List<int>();
                laPaymentTypes = new List<Int16>();
                laPayAttemptStatus = new List<string>();
                laTranRefNo = new List<string>();
                laAmounts = new List<double>();
                laPgLastCalled = new List<string>();
                laPaymentChannel = new List<string>();
                laCardType = new List<string>();
                laPayStage = new List<string>();
                laPartition = new List<int>();

                // The transaction starts only after the file checks, so none of the earlier
                // returns has anything to roll back. Only loCommand is enlisted in it.
                trans = loLdcommon.gcConn.BeginTransaction();
                loCommand.Transaction = trans;

                laDatatable = new System.Data.DataTable();

                for (int i = 0; i <= loDs.Rows.Count - 1; i++)
                {
                    try
                    {
                        // A fresh table is used for each row, so the count read at index 0 always
                        // comes from this row's query.
                        laDatatable = new System.Data.DataTable();

                        //Check if online receipt exists based on firm number and online receipt no
                        lcSQL = " SELECT Count(*) cnt FROM lgf_online_receipts ";
                        lcSQL = lcSQL + " WHERE partition_number = '" + loLdcommon.gcFirmnumber + "'";
                        lcSQL = lcSQL + " AND online_receipt_number = :OnlineReceiptNumber";
                        lcSQL = lcSQL + " AND payment_type_id = :PaymentTypeId";
                        loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQL, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                        // Both values are right-padded with spaces: "A123" becomes "A123" plus six
                        // spaces, ten characters in all, and the payment type is padded to 25.
                        // Longer values are left unchanged, and DBNull becomes all spaces.
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add("OnlineReceiptNumber", Oracle.ManagedDataAccess.Client.OracleDbType.Char).Value = Convert.ToString(loDs.Rows[i]["MER_REF_NO"]).PadRight(10, ' ');
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PaymentTypeId", Oracle.ManagedDataAccess.Client.OracleDbType.Char).Value = Convert.ToString(loDs.Rows[i]["PAYMENTTYPEID"]).PadRight(25);
                        loLdcommon.moDataadapter.Fill(laDatatable);

                        // One row without a matching online receipt rejects the whole file; no
                        // statement has run yet.
                        if (Convert.ToInt32(laDatatable.Rows[0]["cnt"]) == 0)
                        {
                            loLdcommon.gcErrormessage = "Corresponding Online receipt was not found";

                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();

                            }
                            laDatatable?.Dispose();
                            loDs?.Dispose();
                            laDatatable = null;
                            loDs = null;
                            return false;
                        }
                        laDatatable = new System.Data.DataTable();

                        // A nonzero RECEIPT_NO is used as given. A zero makes the else branch
                        // fetch a new receipt number.
                        if (Convert.ToInt32(loDs.Rows[i]["RECEIPT_NO"]) != 0)
                        {
                            laReceiptNos.Add(Convert.ToInt32(loDs.Rows[i]["RECEIPT_NO"]));

                            //Check if Logical Receipt Exists
                            lcSQL = " SELECT Count(*) cnt FROM lgf_logical_receipts ";
                            lcSQL = lcSQL + " WHERE partition_number = '" + loLdcommon.gcFirmnumber + "'";
                            lcSQL = lcSQL + " AND online_receipt_number = :OnlineReceiptNumber";
                            lcSQL = lcSQL + " AND rcpt_number = :ReceiptNumber";
                            loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQL, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("OnlineReceiptNumber", Oracle.ManagedDataAccess.Client.OracleDbType.Char).Value = Convert.ToString(loDs.Rows[i]["MER_REF_NO"]);
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("ReceiptNumber", Oracle.ManagedDataAccess.Client.OracleDbType.Int32).Value = Convert.ToInt32(loDs.Rows[i]["RECEIPT_NO"]);
                            loLdcommon.moDataadapter.Fill(laDatatable);

                            // A nonzero count stops processing and returns false.
                            if (Convert.ToInt32(laDatatable.Rows[0]["cnt"]) != 0)
                            {
                                loLdcommon.gcErrormessage = "Corresponding  logical receipt was not found.";

                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();

                                }
                                laDatatable?.Dispose();
                                loDs?.Dispose();
                                laDatatable = null;
                                loDs = null;
                                return false;
                            }
                        }
                        else
                        {
                            //Check if Logical Receipt Exists
                            lcSQL = " SELECT Count(*) cnt FROM lgf_logical_receipts ";
                            lcSQL = lcSQL + " WHERE partition_number = '" + loLdcommon.gcFirmnumber + "'";
                            // In this branch the reference is spliced into the text with quotes
                            // doubled, for example AB'1 becomes AB''1, and the rest of the
                            // condition comes from StringLookup.
                            lcSQL = lcSQL + StringLookup.GetString(1462667) + Convert.ToString(loDs.Rows[i]["MER_REF_NO"]).Replace("'", "''") + "'";
                            lcSQL += StringLookup.GetString(1462734);
                            lcSQL += StringLookup.GetString(1462805);
                            loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQL, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.Fill(laDatatable);

                            if (Convert.ToInt32(laDatatable.Rows[0]["cnt"]) != 0)
                            {
                                loLdcommon.gcErrormessage = StringLookup.GetString(1462890);

                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();

                                }
                                laDatatable?.Dispose();
                                loDs?.Dispose();
                                laDatatable = null;
                                loDs = null;
                                return false;
                            }

                            DataTable loDts = new DataTable();
                            // The new receipt number is read from the first row of a StringLookup
                            // query. An empty result throws on Rows[0] and is caught below.
                            lcSQL = StringLookup.GetString(1463060);
                            loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQL, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.Fill(loDts);

                            laReceiptNos.Add(Convert.ToInt32(loDts.Rows[0]["receiptnumber"]));

                            loDts?.Dispose();
                            laDatatable?.Dispose();

                        }

                    }
                    catch (Exception e)
                    {

                        // The log records lcSQL, which holds the statement last built for this
                        // row.
                        loLdcommon.WriteToErrorLog("Transaction Failed", e.StackTrace, e.Message, loLdcommon.gcFirmnumber, lcSQL);
                        loLdcommon.gcErrormessage = "Unexpected error occured";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();

                        }
                        return false;
                    }

                    // Reached only when the row passed its checks. PARTITION goes through Int16
                    // before widening to int, so values outside -32768..32767 throw
                    // OverflowException and reach the outer catch.
                    laPaymentTypes.Add(Convert.ToInt16(loDs.Rows[i]["PAYMENT_TYPE"]));
                    laTranRefNo.Add(Convert.ToString(loDs.Rows[i]["MER_REF_NO"]));
                    laAmounts.Add(Convert.ToDouble(loDs.Rows[i]["AMOUNT"]));
                    // Convert.ToString turns DBNull into an empty string, so null and empty values
                    // are both stored as "".
                    laPgLastCalled.Add(!string.IsNullOrEmpty(Convert.ToString(loDs.Rows[i]["PG_LAST_CALLED"])) ? Convert.ToString(loDs.Rows[i]["PG_LAST_CALLED"]) : "");
                    laPaymentChannel.Add(!string.IsNullOrEmpty(Convert.ToString(loDs.Rows[i]["PAYMENTCHANNEL"])) ? Convert.ToString(loDs.Rows[i]["PAYMENTCHANNEL"]) : "");
                    laCardType.Add(Convert.ToString(loDs.Rows[i]["PAYMENTTYPEID"]).PadRight(25));
                    laPayStage.Add(Convert.ToString(loDs.Rows[i][StringLookup.GetString(1463432)]));
                    laPayAttemptStatus.Add(Convert.ToString(loDs.Rows[i]["PAYATTEMPTSTATUS"]));
                    laPartition.Add((int)Convert.ToInt16(loDs.Rows[i]["PARTITION"]));
                }

                loCommand.CommandType = CommandType.Text;

                loCommand.BindByName = true;

                // Each parameter object is created once and reused by both statements. BindByName
                // matches them to placeholders by name, not by the order in which they are added.
                Oracle.ManagedDataAccess.Client.OracleParameter ReceiptNos = new Oracle.ManagedDataAccess.Client.OracleParameter("ReceiptNos", Oracle.ManagedDataAccess.Client.OracleDbType.NChar, 10, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter PaymentTypes = new Oracle.ManagedDataAccess.Client.OracleParameter("PaymentTypes", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 10, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter PaymentId = new Oracle.ManagedDataAccess.Client.OracleParameter("PaymentId", Oracle.ManagedDataAccess.Client.OracleDbType.Char, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter PayAttemptStatus = new Oracle.ManagedDataAccess.Client.OracleParameter("PayAttemptStatus", Oracle.ManagedDataAccess.Client.OracleDbType.NChar, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter Amounts = new Oracle.ManagedDataAccess.Client.OracleParameter("Amounts", Oracle.ManagedDataAccess.Client.OracleDbType.Char, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter PgLastCalled = new Oracle.ManagedDataAccess.Client.OracleParameter("PgLastCalled", Oracle.ManagedDataAccess.Client.OracleDbType.Char, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter PaymentChannel = new Oracle.ManagedDataAccess.Client.OracleParameter("PaymentChannel", Oracle.ManagedDataAccess.Client.OracleDbType.Char, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter CardType = new Oracle.ManagedDataAccess.Client.OracleParameter("CardType", Oracle.ManagedDataAccess.Client.OracleDbType.NChar, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter Partition = new Oracle.ManagedDataAccess.Client.OracleParameter("Partition", Oracle.ManagedDataAccess.Client.OracleDbType.Char, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter IpAddressLisiting = new Oracle.ManagedDataAccess.Client.OracleParameter("IpAddressLisiting", Oracle.ManagedDataAccess.Client.OracleDbType.NChar, ParameterDirection.Input);

                // The firm number, product code, client code and entry method are spliced into
                // this statement's text. Only the list values below are bound.
                lcSQL = StringLookup.GetString(1463731);
                lcSQL = lcSQL + StringLookup.GetString(1463814) + loLdcommon.gcFirmnumber + StringLookup.GetString(1463857);
                lcSQL = lcSQL + StringLookup.GetString(1463934);
                lcSQL = lcSQL + StringLookup.GetString(1464096) + tnProductCode.ToString() + StringLookup.GetString(1464121) + tcClientcode + StringLookup.GetString(1464158) + tcEntryMethod + StringLookup.GetString(1464199);
                lcSQL = lcSQL + StringLookup.GetString(1464359);
                lcSQL = lcSQL + StringLookup.GetString(1464557);
                lcSQL = lcSQL + StringLookup.GetString(1464682);
                lcSQL = lcSQL + StringLookup.GetString(1464743);
                lcSQL = lcSQL + StringLookup.GetString(93220);
                lcSQL = lcSQL + StringLookup.GetString(93277);
                lcSQL = lcSQL + StringLookup.GetString(1465035);
                lcSQL = lcSQL + StringLookup.GetString(1465281);
                lcSQL = lcSQL + StringLookup.GetString(95276);
                lcSQL = lcSQL + StringLookup.GetString(1465487);
                lcSQL = lcSQL + StringLookup.GetString(1465739);

                loCommand.CommandText = lcSQL;

                // Clear is needed because the same command and parameter objects are reused for
                // the second statement.
                loCommand.Parameters.Clear();
                // Array binding: each parameter gets a whole array, and with ArrayBindCount set to
                // the row count, ExecuteNonQuery runs the statement once per element. For example,
                // three rows give three executions in one call.
                loCommand.Parameters.Add(ReceiptNos).Value = laReceiptNos.ToArray();
                loCommand.Parameters.Add(PaymentId).Value = laTranRefNo.ToArray();
                loCommand.Parameters.Add(PayAttemptStatus).Value = laAmounts.ToArray();
                loCommand.Parameters.Add(CardType).Value = laPaymentTypes.ToArray();
                loCommand.Parameters.Add(IpAddressLisiting).Value = laPartition.ToArray();

                loCommand.ArrayBindCount = laReceiptNos.Count();

                loCommand.ExecuteNonQuery();

                // The second statement also receives the firm number as text and uses the same
                // array length.
                lcSQL = StringLookup.GetString(1465895);
                lcSQL = lcSQL + StringLookup.GetString(7307) + loLdcommon.gcFirmnumber + StringLookup.GetString(1465976);
                lcSQL = lcSQL + StringLookup.GetString(1466055);
                lcSQL = lcSQL + StringLookup.GetString(1466265);
                lcSQL = lcSQL + StringLookup.GetString(1466465);
                lcSQL = lcSQL + StringLookup.GetString(1466570);
                lcSQL = lcSQL + StringLookup.GetString(1466770);
                lcSQL = lcSQL + StringLookup.GetString(1466833);
                lcSQL = lcSQL + StringLookup.GetString(1466926);
                lcSQL = lcSQL + StringLookup.GetString(1466999);
                lcSQL = lcSQL + StringLookup.GetString(1467072);
                lcSQL = lcSQL + StringLookup.GetString(1467165);
                lcSQL = lcSQL + StringLookup.GetString(1467244);
                lcSQL = lcSQL + StringLookup.GetString(1467345);
                lcSQL = lcSQL + StringLookup.GetString(1467418);
                lcSQL = lcSQL + StringLookup.GetString(1467485);
                lcSQL = lcSQL + StringLookup.GetString(32563);
                lcSQL = lcSQL + StringLookup.GetString(1467538);
                lcSQL = lcSQL + StringLookup.GetString(1467682);
                lcSQL = lcSQL + StringLookup.GetString(1467840);
                lcSQL = lcSQL + StringLookup.GetString(26141);
                lcSQL = lcSQL + StringLookup.GetString(1467911);
                lcSQL = lcSQL + StringLookup.GetString(1468061);
                lcSQL = lcSQL + StringLookup.GetString(1468211);

                loCommand.CommandText = lcSQL;

                loCommand.Parameters.Clear();
                loCommand.Parameters.Add(ReceiptNos).Value = laReceiptNos.ToArray();
                loCommand.Parameters.Add(Amounts).Value = laPgLastCalled.ToArray();
                loCommand.Parameters.Add(PaymentTypes).Value = laPayAttemptStatus.ToArray();
                loCommand.Parameters.Add(PayAttemptStatus).Value = laAmounts.ToArray();
                loCommand.Parameters.Add(PgLastCalled).Value = laPaymentChannel.ToArray();
                loCommand.Parameters.Add(PaymentChannel).Value = laCardType.ToArray();
                loCommand.Parameters.Add(PaymentId).Value = laTranRefNo.ToArray();
                loCommand.Parameters.Add(Partition).Value = laPayStage.ToArray();

                loCommand.ArrayBindCount = laReceiptNos.Count();

                loCommand.ExecuteNonQuery();


                // The commit happens only after both statements succeed. An exception from either
                // one reaches the outer catch, which rolls back.
                if ((trans != null))
                {
                    trans.Commit();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();

                }
                ReceiptNos?.Dispose();
                PaymentTypes?.Dispose();
                PaymentId?.Dispose();
                PayAttemptStatus?.Dispose();
                PgLastCalled?.Dispose();
                PaymentChannel?.Dispose();
                CardType?.Dispose();
                Partition?.Dispose();
                IpAddressLisiting?.Dispose();
                Amounts?.Dispose();
                ReceiptNos = null;
                PaymentTypes = null;
                PaymentId = null;
                PayAttemptStatus = null;
                PgLastCalled = null;
                PaymentChannel = null;
                CardType = null;
                Partition = null;
                IpAddressLisiting = null;
                Amounts = null;
                laReceiptNos.Clear();
                laPaymentTypes.Clear();
                laPayAttemptStatus.Clear();
                laTranRefNo.Clear();
                laAmounts.Clear();
                laPgLastCalled.Clear();
                laPaymentChannel.Clear();
                laCardType.Clear();
                laPayStage.Clear();
                laPartition.Clear();
                laReceiptNos = null;
                laPaymentTypes = null;
                laPayAttemptStatus = null;
                laTranRefNo = null;
                laAmounts = null;
                laPgLastCalled = null;
                laPaymentChannel = null;
                laCardType = null;
                laPayStage = null;
                laPartition = null;
                loDs?.Dispose();
                loDs = null;
                lcSQL = null;
                // Parameters are cleared before the command is disposed. The lists and parameters
                // are emptied and set to null only on this success path.
                loCommand.Parameters.Clear();
                loCommand?.Dispose();
                loCommand = null;
                trans?.Dispose();
                trans = null;
                return true;
            }

            catch (Exception loException)
            {
                int nErrorline = 0;
                if (Regex.IsMatch(loException.StackTrace, @":line (\d)+$"))
                {
                    //check to get the index of where the number will start
                    if (Regex.Match(loException.StackTrace, @":line (\d)+$").Index > 0)
                    {
                        nErrorline = Convert.ToInt32(loException.StackTrace.Substring(loException.StackTrace.LastIndexOf(":line") + 6));
                    }
                }

                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + loException.Message + Environment.NewLine + "Error at line : " + MethodBase.GetCurrentMethod().Name + " Line No : " + nErrorline.ToString();
                // trans is null when the failure happened before BeginTransaction, and rollback is
                // attempted only while the transaction still has a connection.
                if (trans != null && trans.Connection != null)
                {
                    trans.Rollback();

                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();

                }
                loLdcommon.WriteToErrorLog("Transaction Failed", loException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return false;
            }
            finally
            {
                // This runs after every return inside the try, including the early validation
                // returns. gcConn is disposed and set to null, so the Cliole object cannot reuse
                // it.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        #endregion
    }
}
