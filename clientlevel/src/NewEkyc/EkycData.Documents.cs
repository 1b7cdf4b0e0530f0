/*
 * Stores and deletes eKYC document rows for a form code in the clfdo table, using the open Oracle
 * connection held by the Cliole object passed in. Both public methods follow the same order:
 * require an open connection, refuse a 32-bit process on a 64-bit OS, check that the form code
 * exists in clfhd, and then run their statements inside one transaction. UpdateDocumentDetails
 * parses a delimited document list, reads each named file from disk through GetDocumentPath, and
 * array-binds one insert row per document. Errors go to gcErrormessage and the method returns
 * null; on success it returns "Success". Once the try block is entered, the finally block disposes
 * and nulls the connection and the adapter, so each call needs a fresh connection.
 */
using clientlevel;
using Microsoft.CSharp;
using Oracle.ManagedDataAccess.Client;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        //*************************************************
        public string UpdateDocumentDetails(Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcFilePath, string tcDocdetails)
        {
            // Declared outside the try so the catch block can roll back whatever the try block
            // began.
            OracleTransaction loTransaction = null;

            // The caller must open the connection first. This return comes before the try block,
            // so the connection is neither closed nor disposed here.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            //x64 platform validation
            if (Environment.Is64BitOperatingSystem)
            {
                // On a 64-bit OS a 32-bit process is rejected. The connection is closed but not
                // disposed, because this path also comes before the try/finally.
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                string lcErrMsg = string.Empty;
                string lcWhereclause;
                // Used only to test whether the form code exists; no column of the fetched row is
                // read.
                DataTable loDatatable = new DataTable();

                // Validation messages build up with a leading '~' that is trimmed later, so
                // "~Invalid Formcode." is reported as "newekyc:Invalid Formcode.".
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcErrMsg += $"~Formcode is blank.";
                }
                else
                {
                    lcWhereclause = "Where formcode=:p1 ";
                    loLdcommon.moDataadapter = new OracleDataAdapter("Select * From clfhd " + lcWhereclause, loLdcommon.gcConn);
                    // The form code is padded with trailing spaces to 10 characters, "AB12"
                    // becoming "AB12      ". The same padded value is bound in every later
                    // statement, so all of them match the same rows.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("p1", tcFormcode.PadRight(10, ' '));
                    loLdcommon.moDataadapter.Fill(loDatatable);

                    if (loDatatable.Rows.Count == 0)
                    {
                        lcErrMsg += $"~Invalid Formcode.";
                    }
                }

                // The validation failure returns before any transaction exists. The finally block
                // still runs and disposes the connection.
                if (!string.IsNullOrWhiteSpace(lcErrMsg))
                {
                    loLdcommon.gcErrormessage = "newekyc:" + lcErrMsg.TrimStart('~');

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loDatatable?.Rows?.Clear(); loDatatable = null;
                    return null;
                }
                OracleCommand cmd = loLdcommon.gcConn.CreateCommand();

                // Every statement below runs on this one command and transaction, so the optional
                // proptype update, the inserts and the header update commit or roll back together.
                loTransaction = loLdcommon.gcConn.BeginTransaction();
                cmd.Transaction = loTransaction;

                // Parallel lists with one entry per document: index i in each list describes the
                // same document. They must grow in step because each becomes an array-bound
                // parameter whose length must equal ArrayBindCount.
                List<string> lcListFormcode = new List<string>();
                List<byte[]> lcListDocumentbytes = new List<byte[]>();
                List<string> lcListDocumentype = new List<string>();
                List<int> lcListDocdetails1 = new List<int>();
                List<string> lcListDocdetails2 = new List<string>();
                List<string> lcListDocdetails3 = new List<string>();
                List<string> lcListDocdetails4 = new List<string>();
                List<string> lcListDocname = new List<string>();

                // Created once and reused by whichever insert branch runs; their values are set to
                // whole arrays just before execution.
                OracleParameter parmDocsrno = new OracleParameter("lnDocsrno", OracleDbType.NChar, ParameterDirection.Input);
                OracleParameter parmDoctype = new OracleParameter("lcDoctype", OracleDbType.NChar, ParameterDirection.Input);
                OracleParameter parmDocblob = new OracleParameter("lbDocblob", OracleDbType.Blob, ParameterDirection.Input);
                OracleParameter parmGSTNo = new OracleParameter("lcDetail2", OracleDbType.Char, ParameterDirection.Input);
                OracleParameter parmFileName = new OracleParameter("lcFilename", OracleDbType.Char, ParameterDirection.Input);

                string lcProptype = string.Empty;

                // Entries are separated by '|' and fields by '~'. A '^' at any position after the
                // first picks this multi-page branch, so "^A|..." (index 0) or text without '^'
                // goes to the single-page branch.
                if (tcDocdetails.IndexOf("^") > 0) // Multiple pages doc details
                {
                    string[] lcArrayAllPages = tcDocdetails.Split('|');

                    if (lcArrayAllPages.Length > 0)
                    {
                        for (int lnEntry = 0; lnEntry <= lcArrayAllPages.Length - 1; lnEntry++)
                        {
                            if (!string.IsNullOrWhiteSpace(lcArrayAllPages[lnEntry]))
                            {
                                // An entry with fewer than four '~' fields throws
                                // IndexOutOfRangeException on the indexed reads below. The catch
                                // reports it and rolls back.
                                string[] lcArraypaothersdoctypes = lcArrayAllPages[lnEntry].Split('~');

                                if (lcArraypaothersdoctypes.Length > 0)
                                {
                                    for (int lnpdf = 0; lnpdf < lcArraypaothersdoctypes.Length; lnpdf++)
                                    {
                                        if (!string.IsNullOrWhiteSpace(lcArraypaothersdoctypes[lnpdf]))
                                        {
                                            // Only '~' fields containing '^' after their first
                                            // character produce a document. Each is split on '$'
                                            // into file name [0], detail3 [1] and an optional date
                                            // [2].
                                            if (lcArraypaothersdoctypes[lnpdf].IndexOf("^") > 0)
                                            {
                                                string[] lcArrayPapDoctype = lcArraypaothersdoctypes[lnpdf].Split('$');

                                                if (lcArrayPapDoctype.Length > 0)
                                                {
                                                    // Type, sequence and detail2 always come from fields
                                                    // 0, 1 and 3 of the whole entry. An entry with two
                                                    // '^' fields therefore adds two documents sharing
                                                    // those values.
                                                    if (lcArraypaothersdoctypes[0] == "PAN" || lcArraypaothersdoctypes[0] == "EXCH_REG")
                                                    {
                                                        // The comma is added only when text is already
                                                        // present, and null concatenates as empty: "PAN" and
                                                        // then "EXCH_REG" give "PAN,EXCH_REG".
                                                        lcProptype = lcProptype + (!string.IsNullOrWhiteSpace(lcProptype.Trim()) ? "," : null) + lcArraypaothersdoctypes[0];
                                                    }

                                                    lcListDocumentype.Add(lcArraypaothersdoctypes[0]);
                                                    // Convert.ToInt32 throws FormatException on a
                                                    // non-numeric sequence, which ends the whole call in
                                                    // the catch with a rollback.
                                                    lcListDocdetails1.Add(Convert.ToInt32(lcArraypaothersdoctypes[1]));
                                                    lcListDocdetails3.Add(lcArrayPapDoctype[1]);

                                                    if (lcArrayPapDoctype[1] == "DO")
                                                    {
                                                        // A "DO" document must carry a non-blank third '$'
                                                        // part. Throwing here abandons every document parsed
                                                        // so far, because nothing has been written yet.
                                                        if (string.IsNullOrWhiteSpace(lcArrayPapDoctype[2]))
                                                        {
                                                            lcErrMsg = lcErrMsg + GetChar("~Invalid Date of Birth for ") + lcArrayPapDoctype[0];
                                                            throw new InvalidDataException(lcErrMsg.TrimStart('~'));
                                                        }
                                                    }

                                                    // detail4 holds that date for "DO" documents and "0"
                                                    // for every other kind, so the list keeps one entry
                                                    // per document.
                                                    if (lcArrayPapDoctype[1] == "DO")
                                                    {
                                                        lcListDocdetails4.Add(lcArrayPapDoctype[2]);
                                                    }
                                                    else
                                                    {
                                                        lcListDocdetails4.Add("0");
                                                    }

                                                    // The file is resolved under tcFilePath itself. If
                                                    // the name is an absolute path, Path.Combine returns
                                                    // it unchanged and GetDocumentPath rejects it unless
                                                    // it still lies inside tcFilePath.
                                                    byte[] laImagebytes = System.IO.File.ReadAllBytes(GetDocumentPath(tcFilePath, Path.Combine(tcFilePath, lcArrayPapDoctype[0])));

                                                    lcListDocumentbytes.Add(laImagebytes);

                                                    lcListDocdetails2.Add(lcArraypaothersdoctypes[3]);
                                                    lcListDocname.Add(lcArrayPapDoctype[0]);
                                                    lcListFormcode.Add(tcFormcode.PadRight(10, ' '));
                                                }
                                            }
                                        }
                                    }//lnpdf
                                }
                            }
                        }//lnEntry
                    }
                }
                else  // if single page doc
                {
                    // Single-page entries use '~' fields as type [0], sequence [1], file-name
                    // suffix [2] and detail2 [3]. detail3 and detail4 are never filled in this
                    // branch.
                    string[] lcArrayAllPages = tcDocdetails.Split('|');

                    if (lcArrayAllPages.Length > 0)
                    {
                        for (int lnEntry = 0; lnEntry <= lcArrayAllPages.Length - 1; lnEntry++)
                        {
                            if (!string.IsNullOrWhiteSpace(lcArrayAllPages[lnEntry]))
                            {
                                string[] lcArraypaothersdoctypes = lcArrayAllPages[lnEntry].Split('~');

                                if (lcArraypaothersdoctypes.Length > 0)
                                {
                                    if (lcArraypaothersdoctypes[0] == "PAN" || lcArraypaothersdoctypes[0] == "EXCH_REG")
                                    {
                                        lcProptype = lcProptype + (!string.IsNullOrWhiteSpace(lcProptype.Trim()) ? "," : null) + lcArraypaothersdoctypes[0];
                                    }

                                    lcListDocumentype.Add(lcArraypaothersdoctypes[0]);
                                    lcListDocdetails1.Add(Convert.ToInt32(lcArraypaothersdoctypes[1]));//seqnumber
                                    // folder that holds the files named with the tcFilePath prefix
                                    string lcDocFolder = Path.GetDirectoryName(Path.GetFullPath(tcFilePath + "x"));
                                    // tcFilePath is a prefix here, not a folder. "C:\docs\F1_"
                                    // plus "a.pdf" gives "C:\docs\F1_a.pdf", checked against the
                                    // folder "C:\docs". Appending "x" before taking the directory
                                    // makes a prefix ending in a separator, such as "C:\docs\",
                                    // resolve to that same folder rather than its parent.
                                    byte[] laImagebytes = System.IO.File.ReadAllBytes(GetDocumentPath(lcDocFolder, tcFilePath + lcArraypaothersdoctypes[2])); // filename

                                    lcListDocumentbytes.Add(laImagebytes);
                                    lcListDocdetails2.Add(lcArraypaothersdoctypes[3]);
                                    lcListDocname.Add(lcArraypaothersdoctypes[2]);
                                    lcListFormcode.Add(tcFormcode.PadRight(10, ' '));
                                }
                            }
                        }//for lnEntry
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcProptype))
                {
                    // The update runs only when the collected text is non-blank and made entirely
                    // of digits.
                    if (lcProptype.All(char.IsDigit))
                    {
                        lcWhereclause = "update clfhd set proptype=:p2 where formcode=:p1 ";

                        cmd.Parameters.Clear();

                        cmd.CommandText = lcWhereclause;
                        cmd.CommandType = CommandType.Text;
                        cmd.BindByName = true;
                        // ArrayBindCount 0 turns off array binding, so the scalar parameters
                        // execute once.
                        cmd.ArrayBindCount = 0;

                        OracleParameter parmFormCode = cmd.Parameters.Add("p1", tcFormcode.PadRight(10, ' '));
                        OracleParameter parmProptyp = cmd.Parameters.Add("p2", lcProptype);

                        int lnresult = cmd.ExecuteNonQuery();
                    }
                }

                // Only the multi-page branch fills lcListDocdetails3, so this count chooses the
                // insert that also writes detail3, detail4 and the extra columns.
                if (lcListDocdetails3.Count > 0)
                {
                    // Rows are copied into clfdo from a select on template, filtered by the bound
                    // values. Each array element drives one execution of the statement.
                    lcWhereclause = "Insert into clfdo (formcode,doctype,docblob,docdetails1,docdetails2,docdetails3,docdetails4,Filename,seq,";
                    lcWhereclause += " exsameasregkey,svblpurked,publicmngr,publicdir,publictrust,pubserv,sebi,trdmark,mfdul,lodrca,lodrbranch,";
                    lcWhereclause += " lodrteamnm,lodrpanven,lodrbankcr,lodrrenew,birthrec,birthadr,lseasreglic,lodremailat,lodrofcaddr,lodrofcnum,";
                    lcWhereclause += " lodrpwrattr,tds,crsnotification,amlpolaml,amlpolcust,amlpersoff,cmnques) ";
                    lcWhereclause += " (Select lcformcode,lccategory,lcdocument,lndetail1,lcdetail2,lcdetail3,lcdetail4,lcFilename,lnSeq,";
                    lcWhereclause += " lcDetail5 ,";
                    lcWhereclause += " lcDetail6 ,";
                    lcWhereclause += " lcDetail7 ,";
                    lcWhereclause += " lcDetail8 ,";
                    lcWhereclause += " lcDetail9 ,";
                    lcWhereclause += " lcDetail10 ,";
                    lcWhereclause += " lcDetail11 ,";
                    lcWhereclause += " lcDetail12 ,";
                    lcWhereclause += " lcDetail13 ,";
                    lcWhereclause += " lcDetail14 ,";
                    lcWhereclause += " lcDetail15 ,";
                    lcWhereclause += " lcDetail16 ,";
                    lcWhereclause += " lcDetail17 ,";
                    lcWhereclause += " lcDetail18 ,";
                    lcWhereclause += " lcDetail19 ,";
                    lcWhereclause += " lcDetail20 ,";
                    lcWhereclause += " lcDetail21 ,";
                    lcWhereclause += " lcDetail22 ,";
                    lcWhereclause += " lcDetail23 ,";
                    lcWhereclause += " lcDetail24 ,";
                    lcWhereclause += " lcDetail25 ,";
                    lcWhereclause += " lcDetail26 ,";
                    lcWhereclause += " lcDetail27 ,";
                    lcWhereclause += " lcDetail28 ,";
                    lcWhereclause += " lcDetail30 ,";
                    lcWhereclause += " lcDetail31 ,";
                    lcWhereclause += " lcDetail32 ,";
                    lcWhereclause += " lcDetail33 ,";
                    lcWhereclause += " lcDetail34 ,";
                    lcWhereclause += " lcDetail35) ";
                    lcWhereclause += " from template where lcformcode=:p1 and lcdocument=:p2 and lndetail1=:p3 and lcfilename=:p4)";

                    cmd.Parameters.Clear();

                    cmd.CommandText = GetChar(lcWhereclause);
                    cmd.CommandType = CommandType.Text;
                    cmd.BindByName = true;
                    // Array binding runs the statement once per document in a single call; three
                    // documents give ArrayBindCount 3. Every array bound below must hold exactly
                    // that many elements.
                    cmd.ArrayBindCount = lcListDocumentbytes.Count;

                    parmDocsrno.Value = lcListDocdetails1.ToArray();
                    parmDoctype.Value = lcListDocumentype.ToArray();
                    parmDocblob.Value = lcListDocumentbytes.ToArray();

                    parmGSTNo.Value = lcListDocdetails2.ToArray();
                    parmFileName.Value = lcListDocname.ToArray();

                    // The form-code array repeats the padded code once per document, matching the
                    // other arrays' length.
                    OracleParameter parmFormCode = cmd.Parameters.Add("p1", lcListFormcode.ToArray());

                    cmd.Parameters.Add(parmDocsrno);
                    cmd.Parameters.Add(parmDoctype);
                    cmd.Parameters.Add(parmDocblob);

                    cmd.Parameters.Add(parmGSTNo);
                    cmd.Parameters.Add(parmFileName);

                    // detail3 and detail4 are bound only in this branch, because the shorter
                    // insert below has no columns for them.
                    cmd.Parameters.Add("lcDetail3", lcListDocdetails3.ToArray());
                    cmd.Parameters.Add("lcDetail4", lcListDocdetails4.ToArray());

                    int lnresult = cmd.ExecuteNonQuery();
                }
                else
                {
                    // This insert leaves out detail3, detail4 and the extra columns, which stay
                    // unset for these rows.
                    lcWhereclause = "Insert into clfdo (formcode,doctype,docblob,docdetails1,docdetails2,docdetails3,docdetails4,Filename,seq) ";
                    lcWhereclause += " (Select lcformcode,lccategory,lcdocument,lndetail1,lcdetail2,lcdetail3,lcdetail4,lcFilename,lnSeq";
                    lcWhereclause += " from template where lcformcode=:p1 and lcdocument=:p2 and lndetail1=:p3 and lcfilename=:p4)";

                    cmd.Parameters.Clear();

                    cmd.CommandText = lcWhereclause;
                    cmd.CommandType = CommandType.Text;
                    cmd.BindByName = true;
                    // The length rule from the other branch applies here too: all five arrays and
                    // the form-code array have one element per document.
                    cmd.ArrayBindCount = lcListDocumentbytes.Count;

                    parmDocsrno.Value = lcListDocdetails1.ToArray();
                    parmDoctype.Value = lcListDocumentype.ToArray();
                    parmDocblob.Value = lcListDocumentbytes.ToArray();

                    parmGSTNo.Value = lcListDocdetails2.ToArray();
                    parmFileName.Value = lcListDocname.ToArray();

                    OracleParameter parmFormCode = cmd.Parameters.Add("p1", lcListFormcode.ToArray());

                    cmd.Parameters.Add(parmDocsrno);
                    cmd.Parameters.Add(parmDoctype);
                    cmd.Parameters.Add(parmDocblob);

                    cmd.Parameters.Add(parmGSTNo);
                    cmd.Parameters.Add(parmFileName);

                    int lnresult = cmd.ExecuteNonQuery();
                }

                // Marks the header row once its documents are inserted, inside the same
                // transaction.
                lcWhereclause = "Update clfhd set capchaflag = 'N',ekycdate=sysdate where formcode = :p1";

                cmd.CommandText = lcWhereclause;
                cmd.CommandType = CommandType.Text;
                cmd.BindByName = true;
                // With ArrayBindCount 1, only the first element of the form-code array is used, so
                // the header is updated once whatever the number of documents.
                cmd.ArrayBindCount = 1;

                cmd.Parameters.Clear();
                cmd.Parameters.Add("p1", lcListFormcode.ToArray());

                int lnresultOne = cmd.ExecuteNonQuery();

                // Commit comes only after all statements succeed; any exception before this point
                // is rolled back in the catch.
                loTransaction.Commit();

                loTransaction.Dispose();
                loTransaction = null;

                // The following steps release the command, parameters and buffered file bytes; the
                // finally block still disposes the connection after this close.
                cmd?.Parameters?.Clear();
                cmd?.Dispose(); cmd = null;

                loDatatable?.Rows?.Clear();
                loDatatable?.Dispose(); loDatatable = null;

                parmDocsrno?.Dispose();
                parmDoctype?.Dispose();
                parmDocblob?.Dispose();

                parmGSTNo?.Dispose();
                parmFileName?.Dispose();

                lcListDocumentbytes?.Clear();
                lcListDocumentype?.Clear();
                lcListDocdetails1?.Clear();
                lcListDocdetails2?.Clear();
                lcListDocname?.Clear();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return "Success";
            }
            catch (Exception ex)
            {
                // lnLinenumber stays 0 unless the stack trace has text matching "lineno." followed
                // by a word.
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, "lineno.\\s*(\\w+)"))
                {
                    if (Regex.Match(ex.StackTrace, "lineno.\\s*(\\w+)").Index > 0)
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring((ex.StackTrace.IndexOf("lineno.", 0)) + 6));
                }

                // loTransaction is still null when the failure came before BeginTransaction, such
                // as a failing form-code query, so rollback runs only after a transaction has
                // begun.
                if (loTransaction != null)
                {
                    loTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The stored message reads like "newekyc:<exception text>.Method
                // Name=UpdateDocumentDetails.Lineno=0", and the same text is passed to the error
                // log with the firm number.
                loLdcommon.gcErrormessage = "newekyc:" + ex.Message + ".Method Name=" + MethodBase.GetCurrentMethod().Name + ".Lineno=" + lnLinenumber;
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "0");
                return null;
            }
            finally
            {
                // Runs on every path that entered the try, including validation failure and
                // success. The Cliole's connection and adapter are disposed and nulled, so a later
                // call must supply a new open connection.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns the full path of a document file and throws UnauthorizedAccessException when it
        /// lies outside the base folder. UpdateDocumentDetails catches that exception like any
        /// other and rolls back.
        /// </summary>
        private static string GetDocumentPath(string tcBasePath, string tcFullPath)
        {
            // A null or empty base means the current directory. Both paths are normalised with
            // GetFullPath, so ".." segments are resolved before they are compared.
            string lcBase = Path.GetFullPath(string.IsNullOrEmpty(tcBasePath) ? "." : tcBasePath);
            // The trailing separator stops a sibling folder from matching: with base "C:\docs\",
            // the path "C:\docs2\a.pdf" fails the prefix test, though it would pass against
            // "C:\docs".
            if (!lcBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                lcBase += Path.DirectorySeparatorChar;
            }

            string lcFull = Path.GetFullPath(tcFullPath);
            // The comparison ignores case, so "C:\DOCS\a.pdf" is accepted for the base "C:\docs\".
            if (!lcFull.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Document file is outside the document folder.");
            }
            return lcFull;
        }

        /// <summary>
        /// Deletes a form's document rows by sequence number, using the same connection checks,
        /// form-code validation, transaction and cleanup as UpdateDocumentDetails.
        /// </summary>
        public string DeleteDocuments(Cliole loLdcommon, int tnAngleselection, string tcFormcode, int tnDcoumentid)
        {
            string lcWhereclause = string.Empty;
            OracleTransaction loTransaction = null;

            // As in the update method, these early returns come before the try block, so the
            // finally cleanup does not run for them.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            //x64 platform validation
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                string lcErrMsg = string.Empty;
                DataTable loDatatable = new DataTable();

                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcErrMsg += $"~Formcode is blank.";
                }
                else
                {
                    lcWhereclause = "Where formcode=:p1 ";
                    loLdcommon.moDataadapter = new OracleDataAdapter("Select * From clfhd " + lcWhereclause, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("p1", tcFormcode.PadRight(10, ' '));
                    loLdcommon.moDataadapter.Fill(loDatatable);

                    if (loDatatable.Rows.Count == 0)
                    {
                        lcErrMsg += $"~Invalid Formcode.";
                    }
                }

                // A blank or unknown form code returns null with the message set, before any
                // transaction starts.
                if (!string.IsNullOrWhiteSpace(lcErrMsg))
                {
                    loLdcommon.gcErrormessage = "newekyc:" + lcErrMsg.TrimStart('~');

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loDatatable?.Dispose(); loDatatable = null;
                    return null;
                }

                OracleCommand cmd = loLdcommon.gcConn.CreateCommand();

                loTransaction = loLdcommon.gcConn.BeginTransaction();
                cmd.Transaction = loTransaction;

                lcWhereclause = "";

                // The delete statement and its parameters are built only when tnAngleselection is
                // 2.
                if (tnAngleselection == 2)
                {
                    lcWhereclause = "";
                    lcWhereclause += "Delete from clfdo";

                    lcWhereclause += " where formcode=:p1";
                    lcWhereclause += " and seq=:p2";

                    cmd.Parameters.Add("p1", tcFormcode.PadRight(10, ' '));
                    // Every clfdo row with this padded form code and a seq equal to tnDcoumentid
                    // is removed, so duplicate sequence numbers are all deleted.
                    cmd.Parameters.Add("p2", tnDcoumentid);
                }

                cmd.CommandText = lcWhereclause;
                cmd.CommandType = CommandType.Text;
                cmd.BindByName = true;
                // No array binding: the delete runs once with the scalar parameters.
                cmd.ArrayBindCount = 0;

                int lnresult = cmd.ExecuteNonQuery();

                // The commit happens before the connection is closed; the transaction object is
                // disposed afterwards.
                loTransaction.Commit();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loTransaction.Dispose();
                loTransaction = null;

                cmd?.Parameters?.Clear();
                cmd?.Dispose(); cmd = null;
                loDatatable?.Dispose(); loDatatable = null;

                return "Success";
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, "lineno.\\s*(\\w+)"))
                {
                    if (Regex.Match(ex.StackTrace, "lineno.\\s*(\\w+)").Index > 0)
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring((ex.StackTrace.IndexOf("lineno.", 0)) + 6));
                }

                // Rollback only when BeginTransaction was reached; earlier failures leave
                // loTransaction null.
                if (loTransaction != null)
                {
                    loTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Same message format as the update method, with this method's name.
                loLdcommon.gcErrormessage = "newekyc:" + ex.Message + ".Method Name=" + MethodBase.GetCurrentMethod().Name + ".Lineno=" + lnLinenumber;
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "0");

                return null;
            }
            finally
            {
                // The connection and adapter are disposed and nulled on every path through the
                // try, so the caller must reopen before calling again.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }
    }
}
