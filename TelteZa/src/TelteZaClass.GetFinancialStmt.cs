/*
 * Builds a client's financial-statement data set for a date range and writes it, with its schema,
 * to an XML file whose path is returned. getFinancialStmt records the request through
 * OptionHistory, then reads the exchange SEBI number, firm details, setup parameters, client print
 * details, an optional margin code, ledger transactions filtered by firm, segment and product, and
 * segment activations. Every query shares the oConn field, and oConn.gcErrormessage is checked
 * after each call; the code continues only when it starts with "99". The logo, the company details
 * string, the CIN and the SEBI number go back through out parameters. IsPlainFileNamePart decides
 * whether the client code may appear in the name of the file written when the data set's
 * constraints fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Globalization;
using System.Xml.Linq;

using clientlevel;
using clientlevel.Thinclientlevel;
using Thinclientlevel = clientlevel.Thinclientlevel;
using Model;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Security.Policy;



using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using System.Security.AccessControl;
using LdCDSLSLDll;
using CCMMobile;

using Ionic.Zip;
using TelteZa;
using Newtonsoft.Json;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Client;



namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Returns the XML path when the data set is written, an empty string when the
        /// setup-parameter query does not report "99", or a "01~" message when an exception is
        /// caught. Callers can tell the three results apart by whether the string is empty, starts
        /// with "01~", or is a path.
        /// </summary>
        public string getFinancialStmt(string tdStartdate, string tdEnddate, string tcClientcode, string lcFirmnumber,
            string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName, string lcExchangeCode,
            string lcIncludeMargin, string lcSegment, out MemoryStream loLogo, out string loCompanyDetails, out string tcCINNumber,
            out string tcSEBINumber, out string tcDLLError, string tnEntireProduct, string tcProductfilter)
        {

            Thinclientlevel.Clientlogin lcClientlogin = new Thinclientlevel.Clientlogin();
            // The out parameters get defaults here because C# requires them to be assigned on
            // every return path, including the catch block.
            tcCINNumber = string.Empty;
            tcSEBINumber = string.Empty;
            DataTable ldtExchParam = null, ldtSetupPara = null, ldtComliance = null, ldtBrkLogo = null, ldtCompDetails = null;
            tcDLLError = "";
            loLogo = null;
            loCompanyDetails = null;
            string lcConstatement, laXmldata;
            // This starts as "99~", so if no query has run yet, the caught-exception message ends
            // with that value.
            string lcErrormsg = "99~";
            System.Text.StringBuilder lcStrquery = new System.Text.StringBuilder();
            System.Data.DataTable loConstatement = new System.Data.DataTable();
            int lnSelectHead = 0, lnSelectGroup = 0, lnFinalFlag = 1, lnSortorder = 0;
            // lcSegment1 is passed as the segment argument to getFinancialstatement and
            // getClientsegactivate; lcOCode receives the margin code when lcIncludeMargin is "Y".
            string lcSegment1 = "Oracle", lcTrantable = "Actdbf", lcOCode = "";
            int lnSubBroker = 0, lnInstitution = 0, lnBranch = 0;
            string lcMargindetrecord; string lcBrokcode = "", lcLedgerFilter = ""; int lnBenchmarkvalue = 0; string lcXmldata = ""; string lcConstatement1 = ""; string lcSystemdate = ""; string lcvnCommitcount = "99~";
            lcClientlogin = new Thinclientlevel.Clientlogin();
            DateTime lcFdate;
            lcFdate = default(DateTime);
            DateTime lcBdate;
            lcBdate = default(DateTime);
            string lcTotalCount = "";
            string lcCommitcount = "";
            StreamWriter LogMessage = null;
            // Both dates are parsed before the try block, so a value not in exact dd/MM/yyyy form
            // throws FormatException to the caller instead of returning a "01~" message.
            lcFdate = System.DateTime.ParseExact(tdStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
            lcBdate = System.DateTime.ParseExact(tdEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
            string tcCommanSql = "";
            DbDataReader lcSqlDataReader = null;

            DataSet loDS = null;
            try
            {
                tcDLLError = "";
                loLogo = null;
                loCompanyDetails = null;
                lcConstatement = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                // A single-client filter fragment on Ldfibs.Oowncode, passed to
                // getClientprintinformation so the print details are limited to tcClientcode.
                string lcOwncodecompare = " and Ldfibs.Oowncode = '" + EscapeSqlValue(tcClientcode) + "' ";
                string lcSebiNo = string.Empty;
                string lcExch = string.Empty;
                string lcCINNumber = string.Empty;
                System.Data.DataTable ldtExchDtl = null;
                System.Data.DataTable ldtFirmDtl = null;
                System.Data.DataTable ldtFaDtl = null;
                System.Data.DataTable ldtStpParam = null;
                System.Data.DataTable ldtClsCode = null;

                // Only the OptionHistory result is tested; it replaces the Initconnection result
                // assigned just above. The exchange lookup runs only when the log call returns a
                // "99" prefix.
                lcConstatement = OptionHistory(lcFirmnumber, tcClientcode, "Query Data", lcMenuName + " - PDF", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcConstatement.Substring(0, 2) == "99")
                {
                    lcConstatement = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                    lcStrquery = new System.Text.StringBuilder();
                    lcStrquery.Append(" Select tblExchangeparameters.cExchangecode as cExch, tblExchangeparameters.csebiregistrationnumber as cSEBINo ");
                    lcStrquery.AppendFormat(" From tblExchangeparameters tblExchangeparameters, Exchange Exchange Where tblExchangeparameters.cFirmnumber = '{0}' ", EscapeSqlValue(lcFirmnumber));
                    lcStrquery.AppendFormat(" and tblExchangeparameters.cOperation in ('B','N') and tblExchangeparameters.cFayear = '{0}' and tblExchangeparameters.cFirmnumber = Exchange.Firmnumber and tblExchangeparameters.cExchangecode = Exchange.Code ", EscapeSqlValue(lcFinancialYear));
                    ldtExchDtl = oConn.Ld_Datatable(lcStrquery.ToString());
                    lcErrormsg = oConn.gcErrormessage;
                    tcDLLError = oConn.gcErrormessage;

                    // When the exchange query does not report "99", lcSebiNo stays empty and
                    // tcSEBINumber is returned empty.
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        // The loop stops at the first row with a non-blank SEBI number. For
                        // example, with rows (exchange A, blank) and (exchange B, "X1"), only
                        // exchange B supplies the values.
                        for (int i = 0; i <= ldtExchDtl.Rows.Count - 1; i++)
                        {
                            if (!String.IsNullOrWhiteSpace(Convert.ToString(ldtExchDtl.Rows[i]["CSEBINO"])))
                            {
                                // Substring(0, 4) keeps the first four characters of the exchange
                                // code. A code shorter than four characters throws, and the catch
                                // block handles it.
                                lcExch = lcExch + ldtExchDtl.Rows[i]["CEXCH"].ToString().Substring(0, 4) + ",";
                                lcSebiNo = Convert.ToString(ldtExchDtl.Rows[i]["cSEBINo"]);
                                break;

                            }
                        }
                    }
                }

                lcStrquery = new System.Text.StringBuilder();
                lcStrquery.Append(" Select TBLFIRMCREATION.CFIRMCODE as CFIRMCODE, TBLFIRMCREATION.CFIRMNAME as CFIRMNAME, ");
                lcStrquery.Append(" TBLFIRMCREATION.CUSERFIRMCODE as CUSERFIRMCODE, TBLFIRMCREATION.CADDRESS1 as CADDRESS1, ");
                lcStrquery.Append(" TBLFIRMCREATION.CADDRESS2 as CADDRESS2, TBLFIRMCREATION.CADDRESS3  as CADDRESS3, ");
                lcStrquery.Append(" TBLFIRMCREATION.CBACKUPREMINDER as CBACKUPREMINDER, TBLFIRMCREATION.CSTARTFINANCIALYEAR as CSTARTFINANCIALYEAR, ");
                lcStrquery.Append(" TBLFIRMCREATION.CENDFINANCIALYEAR as CENDFINANCIALYEAR, TBLFIRMCREATION.CDATADRIVE as CDATADRIVE, ");
                lcStrquery.Append(" TBLFIRMCREATION.CDATADIRECTORY as CDATADIRECTORY, TBLFIRMCREATION.CCONNECTION as CCONNECTION, ");
                lcStrquery.Append(" TBLFIRMCREATION.CDATASOURCENAME as CDATASOURCENAME, TBLFIRMCREATION.CDATASTORE as CDATASTORE, ");
                lcStrquery.Append(" TBLFIRMCREATION.CSHORTNAME as CSHORTNAME, TBLFIRMCREATION.CREGADDRESS1 as CREGADDRESS1, ");
                lcStrquery.Append(" TBLFIRMCREATION.CREGADDRESS2 as CREGADDRESS2, TBLFIRMCREATION.CREGADDRESS3 as CREGADDRESS3, ");
                lcStrquery.Append(" TBLFIRMCREATION.NCOMMODITY as NCOMMODITY, TBLFIRMCREATION.CEMAILID as CEMAILID, ");
                lcStrquery.Append(" TBLFIRMCREATION.CFAXNUMBER as CFAXNUMBER, TBLFIRMCREATION.CTELEPHONENUMBER as CTELEPHONENUMBER, ");
                lcStrquery.Append(" TBLFIRMCREATION.NIGNORERISKTRADE as NIGNORERISKTRADE, TBLFIRMCREATION.NIGNORERISKFINANCIAL   as NIGNORERISKFINANCIAL, ");
                lcStrquery.Append(" TBLFIRMCREATION.NIGNORERISKBENEFICIARY as NIGNORERISKBENEFICIARY, TBLFIRMCREATION.NIGNOREMASTERPICKUP as NIGNOREMASTERPICKUP,  ");
                lcStrquery.Append(" TBLFIRMCREATION.CCOMPLIANCEOFFICER as CCOMPLIANCEOFFICER, TBLFIRMCREATION.CCOMPLIANCEEMAILID as CCOMPLIANCEEMAILID, ");
                lcStrquery.Append(" TBLFIRMCREATION.CCOMPLIANCECONTACT as CCOMPLIANCECONTACT, TBLFIRMCREATION.NNBFCFIRM as NNBFCFIRM, ");
                lcStrquery.Append(" TBLFIRMCREATION.CTECHTELNUMBER as CTECHTELNUMBER, TBLFIRMCREATION.CTECHEMAILID as CTECHEMAILID, ");
                lcStrquery.Append(" TBLFIRMCREATION.CCUSTTELNUMBER as CCUSTTELNUMBER, TBLFIRMCREATION.CCUSTEMAILID as CCUSTEMAILID, ");
                lcStrquery.Append(" TBLFIRMCREATION.NCLIENTLEVEL as NCLIENTLEVEL, TBLFIRMCREATION.NIGNORETERMINALPICKUP  as NIGNORETERMINALPICKUP ");
                lcStrquery.Append(" From TBLFIRMCREATION TBLFIRMCREATION ");
                lcStrquery.AppendFormat(" Where TBLFIRMCREATION.CUSERFIRMCODE = '{0}' ", EscapeSqlValue(lcFirmnumber));
                // The financial year is split by position: the first four characters become the
                // start year and everything from the sixth character on becomes the end year. For
                // example, "ABCD-EFGH" gives "ABCD" and "EFGH". A value shorter than five
                // characters throws ArgumentOutOfRangeException, which the catch block handles.
                lcStrquery.AppendFormat(" and TBLFIRMCREATION.CSTARTFINANCIALYEAR = '{0}' ", EscapeSqlValue(lcFinancialYear.Substring(0, 4)));
                lcStrquery.AppendFormat(" and TBLFIRMCREATION.CENDFINANCIALYEAR = '{0}' ", EscapeSqlValue(lcFinancialYear.Substring(5)));
                ldtFirmDtl = oConn.Ld_Datatable(lcStrquery.ToString());
                lcErrormsg = oConn.gcErrormessage;
                tcDLLError = oConn.gcErrormessage;

                if (lcErrormsg.Substring(0, 2) != "99")
                {
                }

                // The returned table is added to the data set later as its fifth table, which is
                // named CONFIRMATION.
                ldtFaDtl = lcClientlogin.getsetupparameters(0, 1, oConn);
                lcErrormsg = oConn.gcErrormessage;
                tcDLLError = oConn.gcErrormessage;

                if (lcErrormsg.Substring(0, 2) != "99")
                {
                }

                // Code 18 selects the print-information variant. The variable is reused later for
                // the ledger call with a different value.
                int lnMasparacode = 18;
                ldtClsCode = lcClientlogin.getClientprintinformation(oConn, lcOwncodecompare, lnMasparacode, 0, 0);
                lcErrormsg = oConn.gcErrormessage;
                tcDLLError = oConn.gcErrormessage;
                // The correspondence columns are renamed only when the lookup reports "99", and
                // each one only if it exists. This gives the XML consumer readable names such as
                // CorrespondenceCity.
                if (lcErrormsg.Substring(0, 2) == "99")
                {
                    if (ldtClsCode.Columns.Contains("CCORRADDRESS1")) ldtClsCode.Columns["CCORRADDRESS1"].ColumnName = "CorrespondenceAddress1";
                    if (ldtClsCode.Columns.Contains("CCORRADDRESS2")) ldtClsCode.Columns["CCORRADDRESS2"].ColumnName = "CorrespondenceAddress2";
                    if (ldtClsCode.Columns.Contains("CCORRADDRESS3")) ldtClsCode.Columns["CCORRADDRESS3"].ColumnName = "CorrespondenceAddress3";
                    if (ldtClsCode.Columns.Contains("CITY1")) ldtClsCode.Columns["CITY1"].ColumnName = "CorrespondenceCity";
                    if (ldtClsCode.Columns.Contains("NCORRPINCODE")) ldtClsCode.Columns["NCORRPINCODE"].ColumnName = "CorrespondencePincode";
                    if (ldtClsCode.Columns.Contains("CCORRCOUNTRY")) ldtClsCode.Columns["CCORRCOUNTRY"].ColumnName = "CorrespondenceCountry";
                    if (ldtClsCode.Columns.Contains("CCORRSTATE")) ldtClsCode.Columns["CCORRSTATE"].ColumnName = "CorrespondenceState";
                }
                // Reads Clifomarac for this firm and client over a separate ConnectDatabase
                // connection built from the lcLD* credentials, not over oConn.
                if (lcIncludeMargin == "Y")
                {
                    tcCommanSql = "";
                    tcCommanSql = "Select t.Clifomarac ";
                    tcCommanSql += "From Accountgensub t ";
                    tcCommanSql += "Where t.firmnumber = '" + EscapeSqlValue(lcFirmnumber) + "' ";
                    tcCommanSql += "and t.oOwncode = '" + EscapeSqlValue(tcClientcode) + "' ";

                    objUser = new UserObject();
                    objUser.UserName = lcLDUserName;
                    objUser.Password = lcLDPassword;
                    objUser.ConnectTo = lcLDDataString;

                    ConnectDatabase objConnection = new ConnectDatabase(objUser);
                    if ((objConnection.ConnectToDatabase()))
                    {
                        lcSqlDataReader = objConnection.GetDataReader(tcCommanSql);
                        if (lcSqlDataReader.HasRows)
                        {
                            while (lcSqlDataReader.Read())
                            {
                                // The inner loop overwrites lcOCode for every column of every row,
                                // so it ends up holding the last column of the last row read. It
                                // stays "" when the query returns no rows or the connection fails.
                                for (int i = 0; i <= (lcSqlDataReader.FieldCount - 1); i++)
                                {
                                    string Seperator = string.Empty;
                                    Seperator = (i == (lcSqlDataReader.FieldCount - 1)) ? "" : "~";
                                    lcOCode = lcSqlDataReader[i].ToString();
                                }
                            }

                        }
                    }


                }
                lcConstatement = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                // This is a second history entry, logged under a fixed menu label. The ledger
                // filters below are built only when it returns "99"; otherwise lcLedgerFilter
                // stays empty, and lnSelectHead and lnBranch stay 0.
                lcConstatement = OptionHistory(lcFirmnumber, tcClientcode, "Query Data", "View Financial Statement PDF", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcConstatement.Substring(0, 2) == "99")
                {
                    // IndexOf(",") > 0 means a list that starts with a comma is treated as a
                    // single firm.
                    if (lcFirmnumber.IndexOf(",") > 0)
                    {
                        lnSelectHead = 1;
                        // For "F1,F2", the loop builds " And (Ledger.Firmnumber='F1'  Or
                        // Ledger.Firmnumber='F2' )". The first element opens the parenthesis and
                        // the line after the loop closes it, which keeps the Or terms grouped
                        // ahead of the And clauses that follow.
                        for (int i = 0; i <= lcFirmnumber.Split(',').Length - 1; i++)
                        {
                            if (i == 0)
                            {
                                lcLedgerFilter = " And (Ledger.Firmnumber='" + EscapeSqlValue(Convert.ToString(lcFirmnumber.Split(',').GetValue(i))) + "' ";

                            }
                            else
                            {
                                lcLedgerFilter = lcLedgerFilter + " Or Ledger.Firmnumber='" + EscapeSqlValue(Convert.ToString(lcFirmnumber.Split(',').GetValue(i))) + "' ";
                            }
                        }
                        lcLedgerFilter = lcLedgerFilter + ")";
                    }
                    // The segment filters append to the multi-firm group built above. Derivative is
                    // checked first, so it wins if both words appear.
                    if (lcSegment.Contains("Derivative"))
                    {
                        lcLedgerFilter = lcLedgerFilter + " And Ledger.booktype ='FU' ";
                    }
                    else if (lcSegment.Contains("Cash"))
                    {
                        lcLedgerFilter = lcLedgerFilter + " And Ledger.booktype !='FU' ";
                    }
                    if (lcExchangeCode != "")
                    {
                        // Any non-empty exchange code sets the branch flag passed to
                        // getFinancialstatement. The code itself is also passed separately.
                        lnBranch = 1;
                    }
                    // A value of "0" means a single product was chosen, so the ledger is limited
                    // to tcProductfilter. Any other value leaves all products in.
                    if (tnEntireProduct == "0")
                    {
                        lcLedgerFilter = lcLedgerFilter + " and Ledger.nProductcode='" + EscapeSqlValue(tcProductfilter) + "' ";
                    }
                }
                // With margin included, code 13 is used; otherwise code 3. This value selects the
                // statement variant in getFinancialstatement.
                lnMasparacode = lcIncludeMargin == "Y" ? 13 : 3;
                string lcFilter1 = " and ( Accountgensub.Oowncode='" + EscapeSqlValue(tcClientcode) + "')";
                string lcFilter2 = "";

                // This call returns the ledger rows for the period, filtered by lcLedgerFilter.
                // The table becomes FinBal, the child side of the first relation, so each row's
                // CCLIENTCODE must match a ClientList row.
                ldtExchParam = lcClientlogin.getFinancialstatement(lcFdate, lcBdate, lnSelectHead, lnMasparacode, lnFinalFlag, lcSegment1, tcClientcode, lnSubBroker, lnInstitution,
                    lnBranch, lcExchangeCode, lcFirmnumber, oConn, lcLedgerFilter, true);
                lcErrormsg = oConn.gcErrormessage;
                if (lcErrormsg.Substring(0, 2) == "99")
                {
                    // On success, the leading type letters are removed from the column names, for
                    // example NDAMOUNT becomes DAMOUNT. These names are written to the XML. Each
                    // of the listed columns must exist, because indexing a missing name gives null
                    // and the rename then throws.
                    ldtExchParam.Columns["DDTOFTRAN"].ColumnName = "DTOFTRAN";
                    ldtExchParam.Columns["CVOUCHER"].ColumnName = "VOUCHER";
                    ldtExchParam.Columns["NDAMOUNT"].ColumnName = "DAMOUNT";
                    ldtExchParam.Columns["NCAMOUNT"].ColumnName = "CAMOUNT";
                    ldtExchParam.Columns["CDESCRIPT"].ColumnName = "DESCRIPT";
                    ldtExchParam.Columns["CEXCHANGE"].ColumnName = "EXCHANGE";
                    ldtExchParam.Columns["CBOOKTYPE"].ColumnName = "BOOKTYPE";
                    ldtExchParam.Columns["NVALLAN"].ColumnName = "VALLAN";
                    ldtExchParam.Columns["CSPECIAL"].ColumnName = "SPECIAL";
                    ldtExchParam.Columns["CCHEQUE"].ColumnName = "CHEQUE";
                    ldtExchParam.Columns["CBANKCODE"].ColumnName = "BANKCODE";

                }
                else
                {
                    // Replaces the NVALLAN column with a string copy under the same name. The
                    // order is add CVALLAN, copy the values, remove NVALLAN, then rename, because
                    // two columns cannot share a name. AcceptChanges commits the copied values as
                    // unchanged rows.
                    if (ldtExchParam.Columns.Contains("NVALLAN"))
                    {
                        ldtExchParam.Columns.Add("CVALLAN");
                        foreach (DataRow dr in ldtExchParam.Rows)
                            dr["CVALLAN"] = Convert.ToString(dr["NVALLAN"]);
                        ldtExchParam.Columns.Remove("NVALLAN");
                        ldtExchParam.AcceptChanges();
                        ldtExchParam.Columns["CVALLAN"].ColumnName = "NVALLAN";
                    }
                }

                // Benchmark case 2 together with the client-code filter on tblClientactivate
                // requests the segment activations for this client over the same date range.
                lnBenchmarkvalue = 2;//Case lnBenchmarkvalue=2
                lcFilter1 = " and ( tblClientactivate.cClientcode = '" + EscapeSqlValue(tcClientcode) + "') ";
                lcFilter2 = "";

                ldtComliance = lcClientlogin.getClientsegactivate(lnBenchmarkvalue, 0, " ", lcFilter1, "", lcSegment1, oConn, lcFdate, lcBdate, 0, lcFilter2, 0, 0, 0);
                lcErrormsg = oConn.gcErrormessage;
                if (lcErrormsg.Substring(0, 2) != "99")
                {
                }


                // Tables are added in a fixed order and then named by index, so the order of these
                // Add calls decides which name each table gets. Each table must be non-null, and a
                // DataTable can belong to only one DataSet at a time.
                loDS = new DataSet();
                loDS.Tables.Add(ldtClsCode);
                loDS.Tables.Add(ldtExchParam);
                loDS.Tables.Add(ldtComliance);
                loDS.Tables.Add(ldtFirmDtl);
                loDS.Tables.Add(ldtFaDtl);

                //table names

                loDS.Tables[0].TableName = "ClientList";
                // The names follow position: ldtFirmDtl becomes COMPLIANCEOFFICER and ldtFaDtl
                // becomes CONFIRMATION.
                loDS.Tables[1].TableName = "FinBal";
                loDS.Tables[2].TableName = "ClientSegment";
                loDS.Tables[3].TableName = "COMPLIANCEOFFICER";
                loDS.Tables[4].TableName = "CONFIRMATION";


                // With createConstraints true, each relation adds a unique constraint on
                // ClientList.CCLIENTCODE and a foreign key on the child table. A duplicate client
                // row, or a child code with no parent, throws. The catch block checks for that
                // message and writes the partial data set to a file.
                DataRelation loDSR = new DataRelation("loFirstRelation", loDS.Tables[0].Columns["CCLIENTCODE"],
                loDS.Tables[1].Columns["CCLIENTCODE"], true);
                loDS.Relations.Add(loDSR);
                // The second relation links ClientSegment rows to the same parent column, so the
                // segment table also needs a CCLIENTCODE column.
                DataRelation loDSR1 = new DataRelation("loSecondRelation", loDS.Tables[0].Columns["CCLIENTCODE"],
                   loDS.Tables[2].Columns["CCLIENTCODE"], true);
                loDS.Relations.Add(loDSR1);

                lcConstatement = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                //To Collect all the setup information from files. This is the SETUP/CONFIGURATION.
                lcStrquery = new System.Text.StringBuilder();
                lcStrquery.Append(" Select CFIRMNUMBER as FIRM_CODE, CBACKUPDRIVE as BACKUPDRIVE, CRUNDATE as RUNDATE, CRUNTIME as RUNTIME, ");
                lcStrquery.Append(" CHELPON as HELPON, CCITY as CITY, CJURISDICTION as JURISDICTION, CCONTRACTBILLHEADER as CONTBILLHEAD, CTRADETIMEPRINT as TRADETIMEPRINT, ");
                lcStrquery.Append(" DFINANCIALSTARTDATE as FINSTARTDATE, DFINANCIALENDDATE as FINENDDATE, CPRT80132 as PRT80132, DLDSTARTDATE as LDSTARTDATE, ");
                lcStrquery.Append(" DLDENDDATE as LDENDDATE, CDOSPRINTOUT as DOSPRINTOUT, CFAYEAR as FAYEAR, CPANGIR as PANGIR, CLASTPAGE as LLASTPAGE, ");
                lcStrquery.Append(" CFINSTATEMENT1, CFINSTATEMENT2, CFINSTATEMENT3, CFINSTATEMENT4, CFINSTATEMENT5, CSPECIAL as LSPECIAL, ");
                lcStrquery.Append(" CASPEMAIL, CNEWVERSION as LNEWVERSION, CFINSTATEMENT6, CFINSTATEMENT7, CFINSTATEMENT8, CDMARKSAME as LDMARKSAME, ");
                lcStrquery.Append(" CROUNDOFFNETAMOUNT as LROUNDOFFNETAMOUNT, CTURNOVERBROKJV as LTURNOVERBROKJV, CEXCLUDEAUCTION as LEXCLUDEAUCTION, ");
                lcStrquery.Append(" CCONTRACTGENERATIONATEND as LCONTRACTGENERATIONATEND, CHDFCEPAY, CIGNOREPRODR as LIGNOREPRODR, ");
                lcStrquery.Append(" CMARGINACROSSCOMPANIES as LMARGINACROSSCOMPANIES, CHYPERTHREADEDMODE as LHYPERTHREADEDMODE, ");
                lcStrquery.Append(" CWEBSITE, CALLOWSPECIALJV as LALLOWSPECIALJV, CPOASTOCKACROSSCOMPANIES as LPOASTOCKACROSSCOMPANIES, ");
                lcStrquery.Append(" CPARTNERSHIPFIRM as LPARTNERSHIPFIRM, CLDCDSLBACKOFFICE as LLDCDSLBACKOFFICE, CLDNSDLBACKOFFICE as LLDNSDLBACKOFFICE, ");
                lcStrquery.Append(" CBILLABOVE10000 as LBILLABOVE10000, CDEMSTATEMENT1, CDEMSTATEMENT2, CDEMSTATEMENT3, CPRODUCTSEPERATEBROKERAGE as LPRODUCTSEPERATEBROKERAGE, NNBFCNETWORTH, ");
                lcStrquery.Append(" NNBFCCLIENTLIMIT, NNBFCMINIMUMBALANCE, NNBFCBREAKUPVALUE, CNFDSTARTTIME, CNFDENDTIME, DGLOBALSTARTDATE, ");
                lcStrquery.Append(" DGLOBALENDDATE, CASIANSEGMENTACCOUNT, CCHANGEMASTERACCTPOSTING as LCHANGEMASTERACCTPOSTING, CMAINTAINSCRIPWISECHARGES as LMAINTAINSCRIPWISECHARGES, ");
                lcStrquery.Append(" CEMAILID, CINSTITUTIONBROKERCODE, CSTPPATHFORFT, CSTPPATHFORNSDL, CSTPPATHFORNSEIT, CCOUNTRYNAME, NALLOWMULTILOGIN, NALLOWSINGLESIGNON, ");
                lcStrquery.Append(" NALLOWSINGLESESSION, NSMSPROVIDER, CASIANFOSEGMENTACCOUNT, CASIANCURSEGMENTACCOUNT, CKRACOMPANYCODE, CMARSTATEMENT1, ");
                lcStrquery.Append(" CMARSTATEMENT2, CMARSTATEMENT3, CMARSTATEMENT4, CMARSTATEMENT5, COMGEOBROKERACRONYM, CSTPPATHFORDERFT, CSTPPATHFORDERNSDL, CSTPPATHFORDERNSEIT, ");
                lcStrquery.Append(" CSTPPATHFOROMGEODER, CSTPPATHFOROMGEOCASH, COMGEOMACHINEID, CNSDLKRACOMPANYCODE, CDOTEXKRACOMPANYCODE, CPATHFORCAMS, ");
                lcStrquery.Append(" CCINNUMBER, CDELREQUESTENDTIME, CCHEQUEPATH, CNEFTPATH, CTRANSFERPATH, CFICODE, CREGIONCODE, CBRANCHCODE, CIPVORGCODE, CEMPCODE, CDEMSTATEMENT4, ");
                lcStrquery.AppendFormat(" NSEBIMTFNETWORTH From TBLSETUPPARAMETERS TBLSETUPPARAMETERS Where TBLSETUPPARAMETERS.cFirmnumber = '{0}' ", EscapeSqlValue(lcFirmnumber));
                // Only CCINNUMBER from the first row of this setup table is used. The table itself
                // is not added to the data set.
                ldtSetupPara = oConn.Ld_Datatable(lcStrquery.ToString());
                lcErrormsg = oConn.gcErrormessage;
            
                // When this query does not report "99", the method skips the logo, company details
                // and file writing, and returns "".
                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                {
                    if (ldtSetupPara != null)
                    {
                        if (ldtSetupPara.Rows.Count > 0)
                        {
                            lcCINNumber = Convert.ToString(ldtSetupPara.Rows[0]["CCINNUMBER"]);
                        }
                    }

                    //To Collect All the Institutional Logos Path
                    string lcSqlString = " Select pContractLogoImage as pContractLogoImage,  cSpecialMessage as SPECIALMSG from tblhtmlimage tblhtmlimage Where cFirmnumber='" + EscapeSqlValue(lcFirmnumber) + "'";

                    ldtBrkLogo = oConn.Ld_Datatable(lcSqlString);
                    lcErrormsg = oConn.gcErrormessage;
                   
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        if (ldtBrkLogo != null)
                        {
                            if (ldtBrkLogo.Rows.Count > 0)
                            {
                                // The "as byte[]" cast gives null for DBNull or a non-binary
                                // value. In that case, or when the array is empty, loLogo stays
                                // null.
                                Byte[] byteArr = (ldtBrkLogo.Rows[0]["PCONTRACTLOGOIMAGE"]) as byte[];
                                if (byteArr != null && byteArr.Length > 0)
                                {
                                    // After Write the stream's Position is at the end, so a caller
                                    // must rewind it before reading the logo.
                                    MemoryStream ms = new MemoryStream();
                                    ms.Write(byteArr, 0, byteArr.Length);
                                    loLogo = ms;
                                }
                            }
                        }

                        //to collect company compliance officer name,address,contact no,email id etc
                        lcStrquery = new System.Text.StringBuilder();
                        // The fields are joined into one '|'-separated string in a fixed order:
                        // firm name and address, website, email, registered address, fax, phone,
                        // compliance officer details, five statement lines, CIN and PAN. The order
                        // matters to callers that split the string by position.
                        lcStrquery.Append(" Select trim(tblFirmcreation.Cfirmname)||'|'|| trim(tblFirmcreation.cAddress1)||'|'|| trim(tblFirmcreation.cAddress2)||'|'||");
                        lcStrquery.Append(" trim(tblFirmcreation.cAddress3)||'|'|| trim(tblSetupparameters.cWebsite)||'|'|| ");
                        lcStrquery.Append(" trim(tblSetupparameters.cEmailid)||'|'|| trim(tblFirmcreation.cRegAddress1)||'|'||");
                        lcStrquery.Append(" trim(tblFirmcreation.cRegAddress2)||'|'|| trim(tblFirmcreation.cRegAddress3)||'|'||");
                        lcStrquery.Append(" trim(tblFirmcreation.cFaxNumber)||'|'||trim(tblFirmcreation.cTelephoneNumber)||'|'||");
                        lcStrquery.Append(" trim(tblFirmcreation.cComplianceofficer)||'|'||trim(tblFirmcreation.cComplianceemailid)||'|'||trim(tblFirmcreation.ccompliancecontact)||'|'||");
                        lcStrquery.Append(" trim(tblSetupparameters.cMarStatement1)||'|'||trim(tblSetupparameters.cMarStatement2)||'|'||trim(tblSetupparameters.cMarStatement3)||'|'||trim(tblSetupparameters.cMarStatement4)||'|'||trim(tblSetupparameters.cMarStatement5)||'|'||");
                        lcStrquery.Append(" trim(tblsetupparameters.cCinnumber)||'|'||trim(tblsetupparameters.Cpangir)");
                        lcStrquery.Append(" from tblFirmcreation tblFirmcreation, tblSetupparameters tblSetupparameters,tblFirmoper tblFirmoper ");
                        lcStrquery.AppendFormat(" Where tblFirmcreation.cUserFirmCode = '{0}'", EscapeSqlValue(lcFirmnumber));
                        lcStrquery.Append(" and tblFirmcreation.cUserFirmcode = tblSetupparameters.cFirmnumber ");
                        lcStrquery.Append(" and tblFirmoper.cFirmnumber=tblFirmcreation.cUserFirmcode ");
                        // The join on tblFirmoper is limited to the operator "LDBO" and the
                        // requested financial year, so a firm without that operator row returns no
                        // row.
                        lcStrquery.AppendFormat(" and tblFirmoper.cOperator ='{0}' and tblFirmoper.cLdfy = '{1}'", "LDBO", EscapeSqlValue(lcFinancialYear));
                        lcStrquery.AppendFormat(" and tblSetupparameters.cFayear = '{0}'", EscapeSqlValue(lcFinancialYear));
                        ldtCompDetails = oConn.Ld_Datatable(lcStrquery.ToString());
                        lcErrormsg = oConn.gcErrormessage;
                       
                        if (oConn.gcErrormessage.Substring(0, 2) == "99")
                        {
                            if (ldtCompDetails != null)
                            {
                                // Only the first column of the first row is used. With no rows, a
                                // string made only of separators is returned, so splitting it
                                // yields empty fields. If the query itself does not report "99",
                                // loCompanyDetails stays null.
                                if (ldtCompDetails.Rows.Count > 0)
                                    loCompanyDetails = ldtCompDetails.Rows[0][0].ToString();
                                else
                                    loCompanyDetails = "|||||||||||||||||||||";
                            }
                        }
                    }

                    // A GUID in the file name gives each call its own file, so concurrent requests
                    // do not overwrite each other. The Download folder under the application base
                    // directory must already exist, or WriteXml throws and the catch block returns
                    // a "01~" message.
                    string filename = "FinLed_" + Guid.NewGuid().ToString() + ".xml";
                    string fpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", filename);
                    // WriteSchema puts the table schemas and relations in the file, so a reader
                    // gets the same column types and parent-child links back.
                    loDS.WriteXml(fpath, XmlWriteMode.WriteSchema);


                    // The CIN and SEBI numbers are assigned only on this path. Every other return
                    // leaves them as the empty strings set at the start.
                    tcCINNumber = lcCINNumber;
                    tcSEBINumber = lcSebiNo;
                    lcClientlogin = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return fpath;
                }

                // This path is reached when the setup-parameter query fails. It uses the same
                // teardown as the success path but returns an empty string instead of a path.
                lcClientlogin = null;
                Kill(oConn);
                oConnDisconnnect();
                return "";
            }
            catch (System.Exception excep)
            {
                // The partial data set is written only for the relation-constraint error, and only
                // when the client code has no characters that are invalid in a file name. A null
                // code counts as plain and gives "Finance_.xml".
                if (excep.Message.Contains("constraint cannot be enable") && loDS != null && IsPlainFileNamePart(tcClientcode))
                    loDS.WriteXml(getDownloadPath() + "Finance_" + tcClientcode + ".xml", XmlWriteMode.WriteSchema);

                oConnDisconnnect();
                // The message combines the exception text, the stack trace and the last status
                // string from oConn, in that order, after the "01~" prefix.
                lcErrormsg = "01~Exception Error" + excep.Message.ToString() + " " + excep.StackTrace.ToString() + " " + lcErrormsg;
                WriteMessageLog("Exception ERROR : " + lcErrormsg);
                Kill(oConn);
                lcClientlogin = null;
                return lcErrormsg;
            }
        }

        /// <summary>
        /// Returns true for null or for a value with no character from
        /// Path.GetInvalidFileNameChars. IndexOfAny returns -1 when none is found, so "AB12" passes
        /// and "A/B" fails.
        /// </summary>
        private static bool IsPlainFileNamePart(string tcValue)
        {
            return tcValue == null || tcValue.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
