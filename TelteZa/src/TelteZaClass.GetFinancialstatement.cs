/*
 * Builds a client's financial ledger statement for a date range and returns it in one of two
 * forms: an XML file path for PDF/XLS rendering, or a tilde-delimited string carrying a row count,
 * a zip name and JSON. getFinancialstatement records the request through OptionHistory, builds a
 * SQL filter fragment from firm, segment and product inputs, and fetches the ledger through
 * lInstance. It then either gathers client, segment, firm and setup tables into one related
 * DataSet, or renames ledger columns for JSON and zips an XML copy. Each stage checks the shared
 * oConn.gcErrormessage for a leading "99" before going on. getRakshakAssembly loads a type from a
 * DLL beside the application, and GetclientDetails_New summarises balances, stock and utilisation
 * from a prepared DataSet into a new table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Reflection;

using Ionic.Zip;
using System.Xml;
using System.Web.Hosting;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Oracle.ManagedDataAccess.Client;
using System.IO;
using System.Globalization;
using System.Web;
using System.Linq.Expressions;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Razorpay.Api;
namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// When lcMenuName contains PDF or XLS (case-insensitive), returns the full path of an XML
        /// file. Otherwise returns "99~&lt;rows&gt;~&lt;zip name&gt;~&lt;json&gt;". Returns an
        /// empty string when a "99" status check fails before output is built, and null when any
        /// exception is caught. The out parameters are filled only on the PDF/XLS path and stay
        /// empty otherwise.
        /// </summary>
        public string getFinancialstatement(string tdStartdate, string tdEnddate, string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName, string lcExchangeCode, string lcIncludeMargin, string lcSegment, string tnEntireProduct, string tcProductfilter, out string  lcCINNumber, out string lcSEBINumber)
        {
            clientlevel.Thinclientlevel.Clientlogin lInstance = new clientlevel.Thinclientlevel.Clientlogin();
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.IO.StringWriter swLedger = new System.IO.StringWriter();
            int lnparameters;
            
            System.Data.DataTable loTable = new System.Data.DataTable();
            int lnMultiFirm = 0;
            // The ledger type passed to lInstance depends on whether the menu name contains "Real
            // Family"; the margin step switches it again using the same test.
            int ltype = lcMenuName.Contains("Real Family") ? 73 : 3;  //Financial ledger (client level)
            int lcompanyId = 1;
            int Lnfromscrip = 0;
            int Lntoscrip = 0;
            int lntotexg = 0;
            int Ltnexc;
            int Lnspecificexch = 0, Lnfromsessioncode;
            string lcBooname = "";
            string lctype;
            string lcTmpworkingdate;
            // Reused both as SQL text and as the latest status read from oConn.gcErrormessage; the
            // catch block appends whatever it holds last to the logged message.
            String lctmpSqlString = "99~";
            String LDDataString = @"Oracle";
            String LDDataStore = "Actdbf";
            String lcMarginAmt = "";
            String lcJsonString = "";
            string  lcZipString = string.Empty;
            String lczipfilename = "";
            string lcDownloadClient = "";
            string lcPath = "";
            System.Text.StringBuilder lcStrBilder = new System.Text.StringBuilder();
            string lcwhere_clause = "";
            // Client, firm and year are escaped by doubling single quotes before being spliced
            // into SQL text, and null becomes empty. The raw values are still passed to calls that
            // take them as arguments.
            string lcSqlClientcode = (tcClientcode ?? "").Replace("'", "''");
            string lcSqlFirmnumber = (lcFirmnumber ?? "").Replace("'", "''");
            string lcSqlFinancialYear = (lcFinancialYear ?? "").Replace("'", "''");
            // Filter fragment handed to getClientprintinformation so print details are limited to
            // this client.
            String LDDownLoadSegment = @" and Ldfibs.Oowncode = '" + lcSqlClientcode + "' ";
            DataSet lcstatement;
            lcCINNumber = "";
            lcSEBINumber = "";
            DateTime ltStartDate = default(DateTime);
            DateTime ltEndDate = default(DateTime);
            System.IO.StreamWriter log = null;
            // Parsing happens before the try block, so a date not in dd/MM/yyyy form raises
            // FormatException to the caller instead of being logged and turned into null.
            ltStartDate = DateTime.ParseExact(tdStartdate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
            ltEndDate = DateTime.ParseExact(tdEnddate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));

            DbDataReader loDtreader = null;

            try
            {
                #region Insertintotheconnectionhistory

                // The returned status must start with "99" for any statement work to happen;
                // otherwise control falls through to cleanup and the empty lcZipString is
                // returned. A status shorter than two characters makes Substring throw, which
                // lands in the catch.
                lcDownloadClient = OptionHistory(lcFirmnumber, tcClientcode, "Query Data", lcMenuName, "0", "5", "", lcDataString,lcFinancialYear, lcBranchId);

                #endregion
                if (lcDownloadClient.Substring(0, 2) == "99")
                {
                    // Only a comma after the first character counts as a multi-firm list; a
                    // leading comma leaves lnMultiFirm at 0 and builds no firm filter.
                    if (lcFirmnumber.IndexOf(",") > 0)
                    {
                        lnMultiFirm = 1;
                        // The loop bound comes from the raw list and the values from the escaped
                        // copy; escaping adds no commas, so both splits have the same count.
                        // Example: "A,B" yields " And (Ledger.Firmnumber='A'  Or
                        // Ledger.Firmnumber='B' )".
                        for (int i = 0; i <= lcFirmnumber.Split(',').Length - 1; i++)
                        {
                            if (i == 0)
                            {
                                lcBooname = " And (Ledger.Firmnumber='" + lcSqlFirmnumber.Split(',').GetValue(i) + "' ";
                            }
                            else
                            {
                                lcBooname = lcBooname + " Or Ledger.Firmnumber='" + lcSqlFirmnumber.Split(',').GetValue(i) + "' ";
                            }
                        }
                        lcBooname = lcBooname + ")";
                    }

                    // Derivative keeps only FU book types and Cash excludes them. A segment
                    // containing both words is treated as Derivative, and any other segment adds
                    // no book-type filter.
                    if (lcSegment.Contains("Derivative"))
                    {
                        lcBooname = lcBooname + " And Ledger.booktype ='FU' ";
                    }
                    else if (lcSegment.Contains("Cash"))
                        lcBooname = lcBooname + " And Ledger.booktype !='FU' ";

                    // Any non-empty exchange code sets the exchange count passed to the ledger
                    // query to 1.
                    if (lcExchangeCode != "")
                    {
                        lntotexg = 1;
                    }

                    // A product filter that fails to parse leaves lnProductcode at 0, so the
                    // fragment becomes " and Ledger.nProductcode=0 " rather than being skipped.
                    if (tnEntireProduct == "0")
                    {
                        long lnProductcode;
                        long.TryParse(tcProductfilter, out lnProductcode);
                        lcBooname = lcBooname + " and Ledger.nProductcode=" + lnProductcode + " ";
                    }

                    // Including margin switches the ledger type and reads the client's margin
                    // account from Accountgensub for the escaped firm and client.
                    if (lcIncludeMargin == "Y")
                    {
                        ltype = lcMenuName.Contains("Real Family") ? 83 : 13;  //Financial ledger (client level) with margin
                        lctmpSqlString = "";
                        lctmpSqlString = "Select t.Clifomarac ";
                        lctmpSqlString = lctmpSqlString + "From Accountgensub t ";
                        lctmpSqlString = lctmpSqlString + "Where t.firmnumber = '" + lcSqlFirmnumber + "' ";
                        lctmpSqlString = lctmpSqlString + "and t.oOwncode = '" + lcSqlClientcode + "' ";



                        // objUser is a shared field, reassigned here with the lcLD credentials;
                        // ldclconn is a connection separate from oConn.
                        objUser = new UserObject()
                        {
                            UserName = lcLDUserName,
                            Password = lcLDPassword,
                            ConnectTo = lcLDDataString
                        };

                        ConnectDatabase ldclconn = new ConnectDatabase(objUser);
                        if (ldclconn.ConnectToDatabase())//Connecting to BkOffice
                        {
                            loDtreader = ldclconn.GetDataReader(lctmpSqlString);
                            if (loDtreader.HasRows)
                            {
                                // Each field overwrites lcMarginAmt, so after the loops it holds
                                // the last field of the last row. It stays empty when no row comes
                                // back or the connection is not made.
                                while (loDtreader.Read())
                                {
                                    for (int i = 0; i <= loDtreader.FieldCount - 1; i++)
                                    {
                                        string strCheck = i == loDtreader.FieldCount - 1 ? "" : "~";
                                        lcMarginAmt = loDtreader[i].ToString();
                                    }
                                }
                            }
                        }

                    }
                    DataTable loDT;

                    // lcBooname carries every filter built above. The outcome is read afterwards
                    // from oConn.gcErrormessage, not from the returned table.
                    loDT = lInstance.getFinancialstatement(ltStartDate, ltEndDate, lnMultiFirm
                     , ltype
                     , lcompanyId, LDDataString
                     , tcClientcode, Lnfromscrip, Lntoscrip,
                     lntotexg, lcExchangeCode, lcFirmnumber, oConn, lcBooname, true
                     );
                    lctmpSqlString = oConn.gcErrormessage;

                    // Only a "99" status leads to output; any other status leaves lcZipString
                    // empty.
                    if (lctmpSqlString.Substring(0, 2) == "99")
                    {
                        // Menu names containing PDF or XLS take the report path, which writes a
                        // multi-table DataSet to disk; all others take the JSON path.
                        if (lcMenuName.ToUpper().Contains("PDF") || (lcMenuName.ToUpper().Contains("XLS")))
                        {
                            lcstatement = new DataSet();
                            DataTable lndtClientSegment = null;
                            DataTable lndtFirmSetup = null;
                            DataTable lndtExchange = null;
                            DataTable lndtclifirm = null;
                            DataTable lndtsetup = null;
                            DataTable lndtClientprintinfo = null;
                            String lcExce;
                            if (lctmpSqlString.Substring(0, 2) == "99")
                            {
                                // Columns lose their leading type letter for the report layout.
                                // The indexer returns null for a missing column, so a ledger
                                // lacking any of these names throws NullReferenceException and
                                // ends in the catch.
                                loDT.Columns["DDTOFTRAN"].ColumnName = "DTOFTRAN";
                                loDT.Columns["CVOUCHER"].ColumnName = "VOUCHER";
                                loDT.Columns["NDAMOUNT"].ColumnName = "DAMOUNT";
                                loDT.Columns["NCAMOUNT"].ColumnName = "CAMOUNT";
                                loDT.Columns["CDESCRIPT"].ColumnName = "DESCRIPT";
                                loDT.Columns["CEXCHANGE"].ColumnName = "EXCHANGE";
                                loDT.Columns["CBOOKTYPE"].ColumnName = "BOOKTYPE";
                                loDT.Columns["NVALLAN"].ColumnName = "VALLAN";
                                loDT.Columns["CSPECIAL"].ColumnName = "SPECIAL";
                                loDT.Columns["CCHEQUE"].ColumnName = "CHEQUE";
                                loDT.Columns["CBANKCODE"].ColumnName = "BANKCODE";


                                
                            }
                            else
                            {
                                if (loDT.Columns.Contains("NVALLAN"))
                                {
                                    loDT.Columns.Add("CVALLAN");
                                    foreach (DataRow dr in loDT.Rows)
                                    {
                                        dr["CVALLAN"] = Convert.ToString(
                                         dr["CVALLAN"]);

                                    }
                                    loDT.Columns.Remove("NVALLAN");
                                    loDT.AcceptChanges();
                                    loDT.Columns["CVALLAN"].ColumnName = "NVALLAN";
                                }
                            }

                            // Ltnexc and the where clause restrict the segment activation lookup
                            // to this client over the statement dates.
                            Ltnexc = 2;
                            lcwhere_clause = " and ( tblClientactivate.cClientcode = '" + lcSqlClientcode + "') ";
                            lcExce = "";


                            lndtClientSegment = lInstance.getClientsegactivate(Ltnexc, 0, " ", lcwhere_clause, "", "Oracle", oConn, ltStartDate, ltEndDate, 0, lcExce, 0, 0, 0);
                            lctmpSqlString = oConn.gcErrormessage;
                            if (lctmpSqlString.Substring(0, 2) != "99")
                            {
                            }

                            // oConn is initialised again before each of the direct SQL queries in
                            // this branch.
                            lcDownloadClient = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId,lcDataString);

                            lcStrBilder = new StringBuilder();
                            // Selects exchange parameters for this firm and year with operation B
                            // or N, joined to Exchange on firm and exchange code.
                            lcStrBilder.Append(" Select tblExchangeparameters.cExchangecode as cExch, tblExchangeparameters.csebiregistrationnumber as cSEBINo ");
                            lcStrBilder.AppendFormat(" From tblExchangeparameters tblExchangeparameters, Exchange Exchange Where tblExchangeparameters.cFirmnumber = '{0}' ", lcSqlFirmnumber);
                            lcStrBilder.AppendFormat(" and tblExchangeparameters.cOperation in ('B','N') and tblExchangeparameters.cFayear = '{0}' and tblExchangeparameters.cFirmnumber = Exchange.Firmnumber and tblExchangeparameters.cExchangecode = Exchange.Code ", lcSqlFinancialYear);
                            lndtExchange = oConn.Ld_Datatable(lcStrBilder.ToString());
                            lctmpSqlString = oConn.gcErrormessage;

                            if (oConn.gcErrormessage.Substring(0, 2) == "99")
                            {
                                lnparameters = 0;
                                // Stops at the first row with a non-blank SEBI number. That row's
                                // exchange code, cut to its first four characters, is appended to
                                // lcExchangeCode with a comma, and its SEBI number becomes the out
                                // value. A code shorter than four characters throws.
                                foreach (DataRow rows in lndtExchange.Rows)
                                {
                                    if (!string.IsNullOrWhiteSpace(Convert.ToString(rows["CSEBINO"])))
                                    {
                                        lcExchangeCode = lcExchangeCode + rows["CEXCH"].ToString().Substring(0, 4) + ",";
                                        lcSEBINumber = Convert.ToString(rows["cSEBINo"]);
                                        break;
                                    }
                                }
                            }

                            lcDownloadClient = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                            lcStrBilder = new StringBuilder();



                            // Firm details for the report header, matched on user firm code and on
                            // the two years split from lcFinancialYear.
                            lcStrBilder.Append(" Select TBLFIRMCREATION.CFIRMCODE as CFIRMCODE, TBLFIRMCREATION.CFIRMNAME as CFIRMNAME, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CUSERFIRMCODE as CUSERFIRMCODE, TBLFIRMCREATION.CADDRESS1 as CADDRESS1, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CADDRESS2 as CADDRESS2, TBLFIRMCREATION.CADDRESS3  as CADDRESS3, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CBACKUPREMINDER as CBACKUPREMINDER, TBLFIRMCREATION.CSTARTFINANCIALYEAR as CSTARTFINANCIALYEAR, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CENDFINANCIALYEAR as CENDFINANCIALYEAR, TBLFIRMCREATION.CDATADRIVE as CDATADRIVE, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CDATADIRECTORY as CDATADIRECTORY, TBLFIRMCREATION.CCONNECTION as CCONNECTION, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CDATASOURCENAME as CDATASOURCENAME, TBLFIRMCREATION.CDATASTORE as CDATASTORE, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CSHORTNAME as CSHORTNAME, TBLFIRMCREATION.CREGADDRESS1 as CREGADDRESS1, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CREGADDRESS2 as CREGADDRESS2, TBLFIRMCREATION.CREGADDRESS3 as CREGADDRESS3, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.NCOMMODITY as NCOMMODITY, TBLFIRMCREATION.CEMAILID as CEMAILID, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CFAXNUMBER as CFAXNUMBER, TBLFIRMCREATION.CTELEPHONENUMBER as CTELEPHONENUMBER, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.NIGNORERISKTRADE as NIGNORERISKTRADE, TBLFIRMCREATION.NIGNORERISKFINANCIAL   as NIGNORERISKFINANCIAL, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.NIGNORERISKBENEFICIARY as NIGNORERISKBENEFICIARY, TBLFIRMCREATION.NIGNOREMASTERPICKUP as NIGNOREMASTERPICKUP,  ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CCOMPLIANCEOFFICER as CCOMPLIANCEOFFICER, TBLFIRMCREATION.CCOMPLIANCEEMAILID as CCOMPLIANCEEMAILID, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CCOMPLIANCECONTACT as CCOMPLIANCECONTACT, TBLFIRMCREATION.NNBFCFIRM as NNBFCFIRM, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CTECHTELNUMBER as CTECHTELNUMBER, TBLFIRMCREATION.CTECHEMAILID as CTECHEMAILID, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.CCUSTTELNUMBER as CCUSTTELNUMBER, TBLFIRMCREATION.CCUSTEMAILID as CCUSTEMAILID, ");
                            lcStrBilder.Append(" TBLFIRMCREATION.NCLIENTLEVEL as NCLIENTLEVEL, TBLFIRMCREATION.NIGNORETERMINALPICKUP  as NIGNORETERMINALPICKUP ");
                            lcStrBilder.Append(" From TBLFIRMCREATION TBLFIRMCREATION ");

                            lcStrBilder.AppendFormat(" Where TBLFIRMCREATION.CUSERFIRMCODE = '{0}' ", lcSqlFirmnumber);
                            // lcFinancialYear is read as start year, one separator character, then
                            // end year; "2023-2024" gives start "2023" and end "2024". A value
                            // shorter than five characters throws ArgumentOutOfRangeException.
                            lcStrBilder.AppendFormat(" and TBLFIRMCREATION.CSTARTFINANCIALYEAR = '{0}' ", lcFinancialYear.Substring(0, 4).Replace("'", "''"));
                            lcStrBilder.AppendFormat(" and TBLFIRMCREATION.CENDFINANCIALYEAR = '{0}' ", lcFinancialYear.Substring(5).Replace("'", "''")); ;

                            lndtclifirm = oConn.Ld_Datatable(lcStrBilder.ToString()); ;
                            lctmpSqlString = oConn.gcErrormessage;

                            if (lctmpSqlString.Substring(0, 2) != "99")
                            {
                            }



                            lndtsetup = lInstance.getsetupparameters(0, 1, oConn); //Tnfirmnumber: in terms of company Id {0,1,2...}
                            lctmpSqlString = oConn.gcErrormessage;

                            if (lctmpSqlString.Substring(0, 2) != "99")
                            {
                            }

                            Lnfromsessioncode = 18;
                            lndtClientprintinfo = lInstance.getClientprintinformation(oConn, LDDownLoadSegment, Lnfromsessioncode, 0, 0);
                            lctmpSqlString = oConn.gcErrormessage;
                            if (lctmpSqlString.Substring(0, 2) == "99")
                            {
                                // Correspondence address columns get readable names only when they
                                // are present and the lookup reported "99"; absent columns are
                                // left alone.
                                if (lndtClientprintinfo.Columns.Contains("CCORRADDRESS1"))
                                    lndtClientprintinfo.Columns["CCORRADDRESS1"].ColumnName = "CorrespondenceAddress1";
                                if (lndtClientprintinfo.Columns.Contains("CCORRADDRESS2"))
                                    lndtClientprintinfo.Columns["CCORRADDRESS2"].ColumnName = "CorrespondenceAddress2";
                                if (lndtClientprintinfo.Columns.Contains("CCORRADDRESS3"))
                                    lndtClientprintinfo.Columns["CCORRADDRESS3"].ColumnName = "CorrespondenceAddress3";
                                if (lndtClientprintinfo.Columns.Contains("CITY1"))
                                    lndtClientprintinfo.Columns["CITY1"].ColumnName = "CorrespondenceCity";
                                if (lndtClientprintinfo.Columns.Contains("NCORRPINCODE"))
                                    lndtClientprintinfo.Columns["NCORRPINCODE"].ColumnName = "CorrespondencePincode";
                                if (lndtClientprintinfo.Columns.Contains("CCORRCOUNTRY"))
                                    lndtClientprintinfo.Columns["CCORRCOUNTRY"].ColumnName = "CorrespondenceCountry";
                                if (lndtClientprintinfo.Columns.Contains("CCORRSTATE"))
                                    lndtClientprintinfo.Columns["CCORRSTATE"].ColumnName = "CorrespondenceState";
                            }


                            // The order of these Add calls fixes the indexes renamed below and
                            // used by the relations: 0 client list, 1 ledger, 2 segments, 3 firm
                            // details, 4 setup parameters.
                            lcstatement.Tables.Add(lndtClientprintinfo);
                            lcstatement.Tables.Add(loDT);
                            lcstatement.Tables.Add(lndtClientSegment);
                            lcstatement.Tables.Add(lndtclifirm);
                            lcstatement.Tables.Add(lndtsetup);

                            lcstatement.Tables[0].TableName = "ClientList";
                            lcstatement.Tables[1].TableName = "FinBal";
                            lcstatement.Tables[2].TableName = "ClientSegment";
                            lcstatement.Tables[3].TableName = "COMPLIANCEOFFICER";
                            lcstatement.Tables[4].TableName = "CONFIRMATION";

                            System.Data.DataRelation oFirstRelation;
                            // Both relations hang ledger and segment rows off the client list by
                            // CCLIENTCODE with constraints on. The client list must therefore hold
                            // unique codes, every child code must exist in it, and each named
                            // column must be present; otherwise the call throws and the method
                            // returns null through the catch.
                            oFirstRelation = new System.Data.DataRelation("loFirstRelation", lcstatement.Tables[0].Columns["CCLIENTCODE"], lcstatement.Tables[1].Columns["CCLIENTCODE"], true);
                            lcstatement.Relations.Add(oFirstRelation);

                            oFirstRelation = new System.Data.DataRelation("loSecondRelation", lcstatement.Tables[0].Columns["CCLIENTCODE"],
                                     lcstatement.Tables[2].Columns["CCLIENTCODE"], true);
                            lcstatement.Relations.Add(oFirstRelation);

                            lcDownloadClient = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                            lcStrBilder = new StringBuilder();

                            // The setup parameters read here are not added to the DataSet; only
                            // CCINNUMBER from the first row is used, as the CIN out value.
                            lcStrBilder.Append(" Select CFIRMNUMBER as FIRM_CODE, CBACKUPDRIVE as BACKUPDRIVE, CRUNDATE as RUNDATE, CRUNTIME as RUNTIME, ");
                            lcStrBilder.Append(" CHELPON as HELPON, CCITY as CITY, CJURISDICTION as JURISDICTION, CCONTRACTBILLHEADER as CONTBILLHEAD, CTRADETIMEPRINT as TRADETIMEPRINT, ");
                            lcStrBilder.Append(" DFINANCIALSTARTDATE as FINSTARTDATE, DFINANCIALENDDATE as FINENDDATE, CPRT80132 as PRT80132, DLDSTARTDATE as LDSTARTDATE, ");
                            lcStrBilder.Append(" DLDENDDATE as LDENDDATE, CDOSPRINTOUT as DOSPRINTOUT, CFAYEAR as FAYEAR, CPANGIR as PANGIR, CLASTPAGE as LLASTPAGE, ");
                            lcStrBilder.Append(" CFINSTATEMENT1, CFINSTATEMENT2, CFINSTATEMENT3, CFINSTATEMENT4, CFINSTATEMENT5, CSPECIAL as LSPECIAL, ");
                            lcStrBilder.Append(" CASPEMAIL, CNEWVERSION as LNEWVERSION, CFINSTATEMENT6, CFINSTATEMENT7, CFINSTATEMENT8, CDMARKSAME as LDMARKSAME, ");
                            lcStrBilder.Append(" CROUNDOFFNETAMOUNT as LROUNDOFFNETAMOUNT, CTURNOVERBROKJV as LTURNOVERBROKJV, CEXCLUDEAUCTION as LEXCLUDEAUCTION, ");
                            lcStrBilder.Append(" CCONTRACTGENERATIONATEND as LCONTRACTGENERATIONATEND, CHDFCEPAY, CIGNOREPRODR as LIGNOREPRODR, ");
                            lcStrBilder.Append(" CMARGINACROSSCOMPANIES as LMARGINACROSSCOMPANIES, CHYPERTHREADEDMODE as LHYPERTHREADEDMODE, ");
                            lcStrBilder.Append(" CWEBSITE, CALLOWSPECIALJV as LALLOWSPECIALJV, CPOASTOCKACROSSCOMPANIES as LPOASTOCKACROSSCOMPANIES, ");
                            lcStrBilder.Append(" CPARTNERSHIPFIRM as LPARTNERSHIPFIRM, CLDCDSLBACKOFFICE as LLDCDSLBACKOFFICE, CLDNSDLBACKOFFICE as LLDNSDLBACKOFFICE, ");
                            lcStrBilder.Append(" CBILLABOVE10000 as LBILLABOVE10000, CDEMSTATEMENT1, CDEMSTATEMENT2, CDEMSTATEMENT3, CPRODUCTSEPERATEBROKERAGE as LPRODUCTSEPERATEBROKERAGE, NNBFCNETWORTH, ");
                            lcStrBilder.Append(" NNBFCCLIENTLIMIT, NNBFCMINIMUMBALANCE, NNBFCBREAKUPVALUE, CNFDSTARTTIME, CNFDENDTIME, DGLOBALSTARTDATE, ");
                            lcStrBilder.Append(" DGLOBALENDDATE, CASIANSEGMENTACCOUNT, CCHANGEMASTERACCTPOSTING as LCHANGEMASTERACCTPOSTING, CMAINTAINSCRIPWISECHARGES as LMAINTAINSCRIPWISECHARGES, ");
                            lcStrBilder.Append(" CEMAILID, CINSTITUTIONBROKERCODE, CSTPPATHFORFT, CSTPPATHFORNSDL, CSTPPATHFORNSEIT, CCOUNTRYNAME, NALLOWMULTILOGIN, NALLOWSINGLESIGNON, ");
                            lcStrBilder.Append(" NALLOWSINGLESESSION, NSMSPROVIDER, CASIANFOSEGMENTACCOUNT, CASIANCURSEGMENTACCOUNT, CKRACOMPANYCODE, CMARSTATEMENT1, ");
                            lcStrBilder.Append(" CMARSTATEMENT2, CMARSTATEMENT3, CMARSTATEMENT4, CMARSTATEMENT5, COMGEOBROKERACRONYM, CSTPPATHFORDERFT, CSTPPATHFORDERNSDL, CSTPPATHFORDERNSEIT, ");
                            lcStrBilder.Append(" CSTPPATHFOROMGEODER, CSTPPATHFOROMGEOCASH, COMGEOMACHINEID, CNSDLKRACOMPANYCODE, CDOTEXKRACOMPANYCODE, CPATHFORCAMS, ");
                            lcStrBilder.Append(" CCINNUMBER, CDELREQUESTENDTIME, CCHEQUEPATH, CNEFTPATH, CTRANSFERPATH, CFICODE, CREGIONCODE, CBRANCHCODE, CIPVORGCODE, CEMPCODE, CDEMSTATEMENT4, ");
                            lcStrBilder.AppendFormat(" NSEBIMTFNETWORTH From TBLSETUPPARAMETERS TBLSETUPPARAMETERS Where TBLSETUPPARAMETERS.cFirmnumber = '{0}' ", lcSqlFirmnumber);

                            lndtFirmSetup = oConn.Ld_Datatable(lcStrBilder.ToString());
                            lctmpSqlString = oConn.gcErrormessage;

                            if (oConn.gcErrormessage.Substring(0, 2) == "99")
                            {
                                if (lndtFirmSetup != null && lndtFirmSetup.Rows.Count > 0)
                                    lcCINNumber = Convert.ToString(lndtFirmSetup.Rows[0]["CCINNUMBER"]);
                            }
                           

                            // A GUID in the name keeps concurrent requests from overwriting each
                            // other's files in the Download folder under the application base
                            // directory. WriteSchema stores column types and relations alongside
                            // the data, so the file can be loaded back as the same related
                            // DataSet.
                            string lcFileName = "FinLed_" + Guid.NewGuid().ToString() + ".xml";
                            string lcXMLFileName = System.IO.Path.Combine(
        AppDomain.CurrentDomain.BaseDirectory, "Download", lcFileName);
                            lcstatement.WriteXml(lcXMLFileName, System.Data.XmlWriteMode.WriteSchema);
                            // On this path the returned string is the bare file path, with no
                            // status prefix.
                            lcZipString = lcXMLFileName;

                        }
                        else
                        {
                            // The JSON path uses its own column naming: amount, running balance
                            // and exchange columns are renamed, each only if present.
                            if (loDT.Columns.Contains("NDAMOUNT"))
                            {
                                loDT.Columns["NDAMOUNT"].ColumnName = "NDRAMOUNT";
                            }
                            if (loDT.Columns.Contains("NCAMOUNT"))
                            {
                                loDT.Columns["NCAMOUNT"].ColumnName = "NCRAMOUNT";
                            }
                            if (loDT.Columns.Contains("NRUNNINGBALANCE"))
                            {
                                loDT.Columns["NRUNNINGBALANCE"].ColumnName = "NRUNNING";
                            }
                            if (loDT.Columns.Contains("CEXCHANGE"))
                            {
                                loDT.Columns["CEXCHANGE"].ColumnName = "CEXCHCODE";
                            }
                            // NVALLAN becomes a string column under the same name: values are
                            // copied into CVALLAN, the numeric column is dropped, then the copy
                            // takes its name. The removal must come before the rename because two
                            // columns cannot share a name.
                            if (loDT.Columns.Contains("NVALLAN"))
                            {
                                loDT.Columns.Add("CVALLAN");
                                foreach (DataRow dr in loDT.Rows)
                                {
                                    dr["CVALLAN"] = Convert.ToString(
                                     dr["NVALLAN"]);

                                }
                                loDT.Columns.Remove("NVALLAN");
                                loDT.AcceptChanges();
                                loDT.Columns["CVALLAN"].ColumnName = "NVALLAN";
                            }
                            // Tildes are stripped from the JSON because the returned string uses ~
                            // as its field separator.
                            lcJsonString = DataTableToJSONWithJSONNet(loDT, null);
                            lcJsonString = lcJsonString.Replace("~", "");
                            // The XML is written under the random name and passed by that name to
                            // fnZipData; the returned string carries the name without extension.
                            lczipfilename = "FinStmt" + "" + GetRandomFileName();
                            lcPath = System.IO.Path.Combine(
        AppDomain.CurrentDomain.BaseDirectory, "Download", lczipfilename + ".xml");
                            // GT becomes the row element name in the written XML.
                            loDT.TableName = "GT";
                            loDT.WriteXml(lcPath);
                            fnZipData(lczipfilename);

                            // Example: 12 rows and the name FinStmtab12 give
                            // "99~12~FinStmtab12~[...]".
                            lcZipString = "99~" + loDT.Rows.Count + "~" + lczipfilename + "~" + lcJsonString;


                        }
                        loDT = null;
                    }
                }

                // This cleanup runs on every path that does not throw, including when a status
                // check stopped the work early.
                Kill(oConn);
                oConnDisconnnect();
                lInstance = null;
                return lcZipString;
            }
            catch (Exception e)
            {
                // The message is prefixed "01~", combined with the last status string and appended
                // to MobileLog.txt as ASCII. The caller receives null rather than a status string,
                // and only Kill is called here.
                lctmpSqlString = "01~" + e.Message + lctmpSqlString;
                lcPath = HostingEnvironment.ApplicationPhysicalPath + "Download\\MobileLog.txt";
                log = new StreamWriter(lcPath, true, System.Text.Encoding.ASCII);
                log.WriteLine("Fin Statement 1 : ,"+lctmpSqlString.Trim() + "," + e.StackTrace.ToString());
                log.Close();
                lInstance = null;
                Kill(oConn);
                return null;
            }
        }

        /// <summary>
        /// Loads dll\LDRakshakDll.dll under the application base directory and creates an instance
        /// of the type named by vCreateInstance, matching the name case-insensitively. Returns null
        /// with p_Error set when the file is missing or loading throws. Returns null with p_Error
        /// untouched when the assembly has no type of that name.
        /// </summary>
        public object getRakshakAssembly(string vCreateInstance, ref string p_Error)
        {
            string _FilePath = AppDomain.CurrentDomain.BaseDirectory + @"dll\LDRakshakDll.dll";

            object obj = null;
            try
            {

                if (!File.Exists(_FilePath))
                {
                    p_Error = "Assembly File is missing for generating this report.";
                }
                else
                {
                    if (File.Exists(_FilePath))
                    {
                        // Assembly.LoadFile needs an absolute path, which BaseDirectory supplies.
                        // The type needs a public parameterless constructor, or CreateInstance
                        // throws into the catch.
                        System.Reflection.Assembly myAssemble = Assembly.LoadFile(_FilePath);
                        string classname = vCreateInstance;
                        obj = myAssemble.CreateInstance(classname, true);

                    }
                }

            }
            catch (Exception ex)
            {
                // Both the stack trace and the message are logged and also handed back through
                // p_Error.
                WriteMessageLog(ex.StackTrace.ToString() + Environment.NewLine + ex.Message.ToString());
                p_Error = ex.StackTrace.ToString() + Environment.NewLine + ex.Message.ToString();
                return null;
            }
            return obj;
        }
        /// <summary>
        /// Expects at least six tables: table 0 with MTMMargin, SpanMargin and MVMMargin, table 4
        /// with per-row balances, and table 5 with flags and stock figures whose first row drives
        /// every choice. Appends a one-row GetclientDetails table with balance, stock, net margin
        /// and three utilisation figures. A missing table 5 is only logged. Any exception,
        /// including a repeat call that finds GetclientDetails already present, is logged and
        /// swallowed.
        /// </summary>
        private void GetclientDetails_New(string ClientCode, ref DataSet moGridDataset)
        {
            try
            {

                DataTable temp = null;
                if (moGridDataset.Tables.Count <= 5 || moGridDataset.Tables[5] == null)
                {
                    WriteMessageLog("Error In Get Client Details, 5th Table not found");
                    return;
                }
                temp = moGridDataset.Tables[5];
                double finalbalance = 0;
                double Stock = 0;
                // With no rows in table 5, finalbalance stays 0. A Nuseclearbalance of "1" sums
                // nClearBalance over table 4; any other value sums nfinancialbalance.
                if (temp.Rows.Count != 0)
                {
                    if (temp.Rows[0]["Nuseclearbalance"].ToString() == "1")
                    {
                        for (int i = 0; i <= moGridDataset.Tables[4].Rows.Count - 1; i++)
                        {
                            if (temp.Rows[0]["NuseclearBalance"].ToString() == "1")
                            {
                                finalbalance = finalbalance + Convert.ToDouble(moGridDataset.Tables[4].Rows[i]["nClearBalance"].ToString());
                            }
                            else
                            {
                                finalbalance = finalbalance +
                                               Convert.ToDouble(moGridDataset.Tables[4].Rows[i]["nfinancialbalance"].ToString());
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= moGridDataset.Tables[4].Rows.Count - 1; i++)
                        {
                            finalbalance = finalbalance +
                                           Convert.ToDouble(moGridDataset.Tables[4].Rows[i]["nfinancialbalance"].ToString());
                        }
                    }
                }

                decimal Collateral = 0;
                decimal POAStocks = 0;
                decimal DematStocks = 0;
                // For every row of table 5, the first row's nIgnorehaircut picks the column set.
                // "0" takes ncollateral, npoastocks and nBenstocks; anything else takes
                // ncolbstocks, npoabstocks and nBenbstocks. Each amount is added both to its own
                // decimal total and to the combined double Stock.
                for (int i = 0; i <= temp.Rows.Count - 1; i++)
                {
                    if (temp.Rows[0]["nIgnorehaircut"].ToString() == "0")
                    {
                        Collateral = Collateral + Convert.ToDecimal(temp.Rows[i]["ncollateral"].ToString());
                        Stock = Stock + Convert.ToDouble(temp.Rows[i]["ncollateral"].ToString());
                    }
                    else
                    {
                        Collateral = Collateral + Convert.ToDecimal(temp.Rows[i]["ncolbstocks"].ToString());
                        Stock = Stock + Convert.ToDouble(temp.Rows[i]["ncolbstocks"].ToString());
                    }

                    if (temp.Rows[0]["nIgnorehaircut"].ToString() == "0")
                    {
                        POAStocks = POAStocks + Convert.ToDecimal(temp.Rows[i]["npoastocks"].ToString());
                        Stock = Stock + Convert.ToDouble(temp.Rows[i]["npoastocks"].ToString());
                    }
                    else
                    {
                        POAStocks = POAStocks + Convert.ToDecimal(temp.Rows[i]["npoabstocks"].ToString());
                        Stock = Stock + Convert.ToDouble(temp.Rows[i]["npoabstocks"].ToString());
                    }

                    if (temp.Rows[0]["nIgnorehaircut"].ToString() == "0")
                    {
                        DematStocks = DematStocks + Convert.ToDecimal(temp.Rows[i]["nBenstocks"].ToString());
                        Stock = Stock + Convert.ToDouble(temp.Rows[i]["nBenstocks"].ToString());
                    }
                    else
                    {
                        DematStocks = DematStocks + Convert.ToDecimal(temp.Rows[i]["nBenbstocks"].ToString());
                        Stock = Stock + Convert.ToDouble(temp.Rows[i]["nBenbstocks"].ToString());
                    }
                }

                double Netmargin = 0;
                double LogicalMtM = 0;
                if (moGridDataset.Tables[0].Rows.Count > 0)
                {
                    LogicalMtM = Convert.ToDouble(moGridDataset.Tables[0].Compute("Sum(MTMMargin)", ""));
                }

                double Span = 0;
                if (moGridDataset.Tables[0].Rows.Count > 0)
                {
                    // Span combines the span and MVM margin totals.
                    Span = Convert.ToDouble("" + moGridDataset.Tables[0].Compute("Sum(SpanMargin)", "")) +
                           Convert.ToDouble("" + moGridDataset.Tables[0].Compute("Sum(MVMMargin)", ""));
                }

                // Example: balance 1000, collateral 200, demat 100 and POA 50 give Netmargin 650.
                // With LogicalMtM 65, UtilOnNetMargin is 65*100/650 = 10 and UtilOnFinbalance is
                // 65*100/1000 = 6.5.
                Netmargin = finalbalance - Convert.ToDouble(Collateral + DematStocks + POAStocks);
                double balance = Math.Round(finalbalance, 2);
                double UtilizationonMargin = 0;
                double Utilizationonfinbal = 0;

                // Both ratios divide by an absolute value, so the result carries the sign of
                // LogicalMtM; a zero divisor yields 0 instead of infinity.
                if (Netmargin != 0)
                {
                    UtilizationonMargin = Math.Round((LogicalMtM * 100) / Math.Abs(Netmargin), 2);
                }
                else
                {
                    UtilizationonMargin = 0;
                }

                // The guard tests the rounded balance, so a finalbalance smaller than 0.005 in
                // size rounds to 0 and gives a ratio of 0.
                if (balance != 0)
                {
                    Utilizationonfinbal = Math.Round((LogicalMtM * 100) / Math.Abs(finalbalance), 2);
                }
                else
                {
                    Utilizationonfinbal = 0;
                }

                if (temp.Rows.Count > 0)
                {
                    // Today's stocks from the first row of table 5 go into Stock only, not into
                    // the decimal totals. They therefore affect AdhocUtilization but not
                    // Netmargin.
                    if ((temp.Rows[0]["ntodaystocks"].ToString() != null))
                    {
                        if ((temp.Rows[0]["ntodaystocks"].ToString() != null))
                        {
                            Stock = Stock + Convert.ToDouble(temp.Rows[0]["ntodaystocks"].ToString());
                        }
                    }
                }

                double AdhocUtilization = 0;
                if (temp.Rows.Count > 0)
                {
                    // When table 5 has rows, the numerator also adds nAdhocDrcr and subtracts
                    // nLogicalMtm. Example: nAdhocDrcr 0, Span 300, LogicalMtM 65 and nLogicalMtm
                    // 35 give 200; with finalbalance 1000 and Stock 500 the result is 200/500*100
                    // = 40.
                    if ((finalbalance + Stock) != 0)
                    {
                        AdhocUtilization = (Convert.ToDouble("" + temp.Rows[0]["nAdhocDrcr"]) + Span - LogicalMtM -
                                            Convert.ToDouble("" + temp.Rows[0]["nLogicalMtm"])) / Math.Abs(finalbalance - Stock) * 100;
                    }
                    else
                    {
                        AdhocUtilization = 0;
                    }
                }
                else
                {
                    if ((finalbalance + Stock) != 0)
                    {
                        AdhocUtilization = (Span - LogicalMtM) / Math.Abs(finalbalance - Stock) * 100;
                    }
                    else
                    {
                        AdhocUtilization = 0;
                    }
                }

                if (AdhocUtilization != 0)
                {
                    AdhocUtilization = Math.Round(AdhocUtilization, 2);
                }

                // The summary table is added under a fixed name, so the DataSet can hold it only
                // once. POA is 1 when table 5 had rows and 0 otherwise, and the decimal totals are
                // stored in double columns.
                moGridDataset.Tables.Add("GetclientDetails");
                moGridDataset.Tables["GetclientDetails"].Columns.Add("ClientCode");
                moGridDataset.Tables["GetclientDetails"].Columns.Add("FinBalance", typeof(double));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("Stock", typeof(double));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("POA", typeof(int));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("UtilOnNetMargin", typeof(double));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("UtilOnFinbalance", typeof(double));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("Util", typeof(double));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("NetMargin", typeof(double));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("DematStocks", typeof(double));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("POAStocks", typeof(double));
                moGridDataset.Tables["GetclientDetails"].Columns.Add("Collateral", typeof(double));

                moGridDataset.Tables["GetclientDetails"].Rows.Add(ClientCode, finalbalance, Stock, (temp.Rows.Count > 0 ? 1 : 0), UtilizationonMargin, Utilizationonfinbal, AdhocUtilization, Netmargin, DematStocks, POAStocks, Collateral);
            }
            catch (Exception e)
            {
                WriteMessageLog("Error In Get Client Details ," + e.Message.ToString() + " " + Convert.ToString(e.InnerException) + " " + e.StackTrace.ToString() + "Client Snap shot" + ClientCode);
            }
        }
    }


}
