/*
 * Builds a Form 10 DB report for one client and also looks up a client's real-family name.
 * getForm10DBDetails runs a sequence of queries through the shared oConn connection and checks
 * oConn.gcErrormessage right after each one, continuing only while it begins with "99". It writes
 * the client, STT and setup tables to a schema-bearing XML file, returning the file path, with the
 * logo, company details and member code passed back through out parameters. Initconnection is
 * called again before each query group, and oConnDisconnnect and Kill(oConn) run on every exit
 * except early returns, which only call Kill. getRealFamilyname is a separate lookup that fills an
 * out name.
 */
using System;
using System.Linq;

using System.Text;
using System.IO;
using System.Data;
using System.Globalization;
using clientlevel;
using clientlevel.Thinclientlevel;
using Ionic.Zip;


using System.Net.Security;
using System.Net.Sockets;
namespace TelteZa
{
    public partial class TelteZaClass
    {
        #region "Form 10 DB Methods"

        /// <summary>
        /// Returns the XML path, an empty string when the setup query fails, or error text when an
        /// earlier step fails or an exception is caught. The caller must tell these apart by
        /// content.
        /// </summary>
        public string getForm10DBDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcLoginDate,
                string lcStartDate, string lcEndDate, string lcExchangeOperation, string lcDataString, string lcMenuName,
                out MemoryStream loLogo, out string loCompanyDetails,
                out string tcMemberCode, out string tcDLLError)
        {

            // Used only in the exception message so the log shows the call's inputs. lcDataString
            // and lcMenuName are joined with no comma between them.
            string lcConnection = lcFirmNumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcClientcode + "," + lcLoginDate + "," + lcStartDate + "," + lcEndDate + "," +
                                    lcExchangeOperation + "," + lcDataString + lcMenuName;

            string lcErrorMsg = "";

            Clientlogin loClient = new Clientlogin();

            DataTable loDt;

            DataTable loMemberDt = null;
            DataTable loLogoDt = null;
            DataTable loFirmCreationDt = null;
            DataTable loCompanyDt = null;

            // C# requires every out parameter to be assigned before any return, so they get
            // defaults here, before the first early return.
            tcDLLError = "";
            tcMemberCode = "";
            loLogo = null;
            loCompanyDetails = null;

            StringBuilder sb = new StringBuilder();
            
           // ParseExact accepts only day/month/four-digit-year text. These two lines sit outside
           // the try, so a badly formatted date throws to the caller instead of returning the
           // "01~" message.
           DateTime lcStartDate1 = DateTime.ParseExact(lcStartDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            DateTime lcEndDate1 = DateTime.ParseExact(lcEndDate, "dd/MM/yyyy", new CultureInfo("en-US"));

            try
            {
                tcDLLError = "";
                tcMemberCode = "";
                loLogo = null;
                loCompanyDetails = null;

                int lnQueryFileNo = 5;

                    // Calls OptionHistory with the "View Form 10 DB" label and query file number
                    // "5" before any data is read.
                    OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "View Form 10 DB", "0",
                                            "5", "", lcDataString, lcFinancialYear, lcBranchId);

                        // Query file number 5 selects which STT calculation Sttcalculation runs.
                        // Its result becomes the "STT" table, and the start and end dates are
                        // passed twice, as the method's signature takes them.
                        DataTable loChkForPro = loClient.Sttcalculation(lnQueryFileNo, lcClientcode, lcStartDate1, lcEndDate1, oConn, lcExchangeOperation, lcStartDate1, lcEndDate1);

                    // oConn keeps only the latest error message, so it has to be read straight
                    // after each call, before the next call overwrites it.
                    lcErrorMsg = oConn.gcErrormessage;


                    // Here the caller gets the whole message, prefix included, while the
                    // member-code failure below returns only the text after the first three
                    // characters.
                    if (lcErrorMsg.Substring(0, 2) != "99")
                    {
                        Kill(oConn);
                        loClient = null;
                        return lcErrorMsg;
                    }

                    int lnFileno = 23;
                    int lnOrder = 0;
                    int lnbalancecarried = 0;

                    // A SQL filter fragment that getClientprintinformation adds to its own query.
                    // The client code goes through EscapeSqlLiteral because it is placed inside
                    // quotes.
                    string lcClient = " and Ldfibs.Oowncode = '" + EscapeSqlLiteral(lcClientcode) + "'";

                    Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                    loDt = loClient.getClientprintinformation(oConn, lcClient, lnFileno, lnOrder, lnbalancecarried);

                    lcErrorMsg = oConn.gcErrormessage;

                    // A failure here stores the text after the first three characters in
                    // tcDLLError but does not return. The member-code lookup is skipped and
                    // execution goes on to the setup query.
                    if (oConn.gcErrormessage.Substring(0, 2) != "99")
                        tcDLLError = oConn.gcErrormessage.Substring(3);
                    else
                    {

                        Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                        string lcMemberCodeSql = getMemberShipCode(lcExchangeOperation, lcFirmNumber);

                        loMemberDt = oConn.Ld_Datatable(lcMemberCodeSql);

                        lcErrorMsg = oConn.gcErrormessage;

                        if (oConn.gcErrormessage.Substring(0, 2) != "99")
                        {
                            tcDLLError = oConn.gcErrormessage.Substring(3);
                            Kill(oConn);
                            loClient = null;
                            return tcDLLError;
                        }

                        // tcMemberCode stays empty when the lookup returns no rows. When it
                        // returns several, only the first row is used.
                        if ((loMemberDt != null) && (loMemberDt.Rows.Count > 0))
                        {
                            tcMemberCode = loMemberDt.Rows[0]["CMEMBERCODE"].ToString();
                        }

                    }

                    Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                    // Reads the setup-parameter row for this firm, renaming several columns. It
                    // becomes the "Esetup" table in the XML.
                    sb = new StringBuilder();
                    sb.Append(" Select CFIRMNUMBER as FIRM_CODE, CBACKUPDRIVE as BACKUPDRIVE, CRUNDATE as RUNDATE, CRUNTIME as RUNTIME, ");
                    sb.Append(" CHELPON as HELPON, CCITY as CITY, CJURISDICTION as JURISDICTION, CCONTRACTBILLHEADER as CONTBILLHEAD, CTRADETIMEPRINT as TRADETIMEPRINT, ");
                    sb.Append(" DFINANCIALSTARTDATE as FINSTARTDATE, DFINANCIALENDDATE as FINENDDATE, CPRT80132 as PRT80132, DLDSTARTDATE as LDSTARTDATE, ");
                    sb.Append(" DLDENDDATE as LDENDDATE, CDOSPRINTOUT as DOSPRINTOUT, CFAYEAR as FAYEAR, CPANGIR as PANGIR, CLASTPAGE as LLASTPAGE, ");
                    sb.Append(" CFINSTATEMENT1, CFINSTATEMENT2, CFINSTATEMENT3, CFINSTATEMENT4, CFINSTATEMENT5, CSPECIAL as LSPECIAL, ");
                    sb.Append(" CASPEMAIL, CNEWVERSION as LNEWVERSION, CFINSTATEMENT6, CFINSTATEMENT7, CFINSTATEMENT8, CDMARKSAME as LDMARKSAME, ");
                    sb.Append(" CROUNDOFFNETAMOUNT as LROUNDOFFNETAMOUNT, CTURNOVERBROKJV as LTURNOVERBROKJV, CEXCLUDEAUCTION as LEXCLUDEAUCTION, ");
                    sb.Append(" CCONTRACTGENERATIONATEND as LCONTRACTGENERATIONATEND, CHDFCEPAY, CIGNOREPRODR as LIGNOREPRODR, ");
                    sb.Append(" CMARGINACROSSCOMPANIES as LMARGINACROSSCOMPANIES, CHYPERTHREADEDMODE as LHYPERTHREADEDMODE, ");
                    sb.Append(" CWEBSITE, CALLOWSPECIALJV as LALLOWSPECIALJV, CPOASTOCKACROSSCOMPANIES as LPOASTOCKACROSSCOMPANIES, ");
                    sb.Append(" CPARTNERSHIPFIRM as LPARTNERSHIPFIRM, CLDCDSLBACKOFFICE as LLDCDSLBACKOFFICE, CLDNSDLBACKOFFICE as LLDNSDLBACKOFFICE, ");
                    sb.Append(" CBILLABOVE10000 as LBILLABOVE10000, CDEMSTATEMENT1, CDEMSTATEMENT2, CDEMSTATEMENT3, CPRODUCTSEPERATEBROKERAGE as LPRODUCTSEPERATEBROKERAGE, NNBFCNETWORTH, ");
                    sb.Append(" NNBFCCLIENTLIMIT, NNBFCMINIMUMBALANCE, NNBFCBREAKUPVALUE, CNFDSTARTTIME, CNFDENDTIME, DGLOBALSTARTDATE, ");
                    sb.Append(" DGLOBALENDDATE, CASIANSEGMENTACCOUNT, CCHANGEMASTERACCTPOSTING as LCHANGEMASTERACCTPOSTING, CMAINTAINSCRIPWISECHARGES as LMAINTAINSCRIPWISECHARGES, ");
                    sb.Append(" CEMAILID, CINSTITUTIONBROKERCODE, CSTPPATHFORFT, CSTPPATHFORNSDL, CSTPPATHFORNSEIT, CCOUNTRYNAME, NALLOWMULTILOGIN, NALLOWSINGLESIGNON, ");
                    sb.Append(" NALLOWSINGLESESSION, NSMSPROVIDER, CASIANFOSEGMENTACCOUNT, CASIANCURSEGMENTACCOUNT, CKRACOMPANYCODE, CMARSTATEMENT1, ");
                    sb.Append(" CMARSTATEMENT2, CMARSTATEMENT3, CMARSTATEMENT4, CMARSTATEMENT5, COMGEOBROKERACRONYM, CSTPPATHFORDERFT, CSTPPATHFORDERNSDL, CSTPPATHFORDERNSEIT, ");
                    sb.Append(" CSTPPATHFOROMGEODER, CSTPPATHFOROMGEOCASH, COMGEOMACHINEID, CNSDLKRACOMPANYCODE, CDOTEXKRACOMPANYCODE, CPATHFORCAMS, ");
                    sb.Append(" CCINNUMBER, CDELREQUESTENDTIME, CCHEQUEPATH, CNEFTPATH, CTRANSFERPATH, CFICODE, CREGIONCODE, CBRANCHCODE, CIPVORGCODE, CEMPCODE, CDEMSTATEMENT4, ");
                    sb.AppendFormat(" NSEBIMTFNETWORTH From TBLSETUPPARAMETERS TBLSETUPPARAMETERS Where TBLSETUPPARAMETERS.cFirmnumber = '{0}' ", EscapeSqlLiteral(lcFirmNumber));
                    loFirmCreationDt = oConn.Ld_Datatable(sb.ToString());

                    lcErrorMsg = oConn.gcErrormessage;

                    
                    // If this query fails, everything down to the path return is skipped and the
                    // method returns an empty string further below.
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        Byte[] Imgbyte;

                        // Only the logo column is used below. The special-message column is
                        // fetched but not read.
                        loLogoDt = oConn.Ld_Datatable(" Select pContractLogoImage as pContractLogoImage,  cSpecialMessage as SPECIALMSG from tblhtmlimage tblhtmlimage Where cFirmnumber='" + EscapeSqlLiteral(lcFirmNumber) + "'");

                        lcErrorMsg = oConn.gcErrormessage;

                        if (oConn.gcErrormessage.Substring(0, 2) == "99")
                        {
                            if ((loLogoDt != null) && (loLogoDt.Rows.Count > 0))
                            {
                                // The "as" cast yields null for a DBNull or non-byte value, so a
                                // missing logo leaves loLogo null instead of throwing.
                                Imgbyte = loLogoDt.Rows[0]["PCONTRACTLOGOIMAGE"] as Byte[];
                                if ((Imgbyte != null) && (Imgbyte.Length > 0))
                                {
                                    // After Write, the stream's position is at its end, so a
                                    // consumer must seek back to 0 before reading the image.
                                    MemoryStream ms = new MemoryStream();
                                    ms.Write(Imgbyte, 0, Imgbyte.Length);

                                    loLogo = ms;
                                }
                            }

                                sb = new StringBuilder();

                                // Joins the trimmed firm, address, contact, compliance, statement,
                                // CIN and PAN fields into one '|'-separated string. This joins
                                // firm creation, setup parameters and the firm-operator row for
                                // operator "LDBO" in the given financial year.
                                sb.Append(" Select trim(tblFirmcreation.Cfirmname)||'|'|| trim(tblFirmcreation.cAddress1)||'|'|| trim(tblFirmcreation.cAddress2)||'|'||");
                                sb.Append(" trim(tblFirmcreation.cAddress3)||'|'|| trim(tblSetupparameters.cWebsite)||'|'|| ");
                                sb.Append(" trim(tblSetupparameters.cEmailid)||'|'|| trim(tblFirmcreation.cRegAddress1)||'|'||");
                                sb.Append(" trim(tblFirmcreation.cRegAddress2)||'|'|| trim(tblFirmcreation.cRegAddress3)||'|'||");
                                sb.Append(" trim(tblFirmcreation.cFaxNumber)||'|'||trim(tblFirmcreation.cTelephoneNumber)||'|'||");
                                sb.Append(" trim(tblFirmcreation.cComplianceofficer)||'|'||trim(tblFirmcreation.cComplianceemailid)||'|'||trim(tblFirmcreation.ccompliancecontact)||'|'||");
                                sb.Append(" trim(tblSetupparameters.cMarStatement1)||'|'||trim(tblSetupparameters.cMarStatement2)||'|'||trim(tblSetupparameters.cMarStatement3)||'|'||trim(tblSetupparameters.cMarStatement4)||'|'||trim(tblSetupparameters.cMarStatement5)||'|'||");
                                sb.Append(" trim(tblsetupparameters.cCinnumber)||'|'||trim(tblsetupparameters.Cpangir)");
                                sb.Append(" from tblFirmcreation tblFirmcreation, tblSetupparameters tblSetupparameters,tblFirmoper tblFirmoper ");
                                sb.AppendFormat(" Where tblFirmcreation.cUserFirmCode = '{0}'", EscapeSqlLiteral(lcFirmNumber));
                                sb.Append(" and tblFirmcreation.cUserFirmcode = tblSetupparameters.cFirmnumber ");
                                sb.Append(" and tblFirmoper.cFirmnumber=tblFirmcreation.cUserFirmcode ");
                                sb.AppendFormat(" and tblFirmoper.cOperator ='{0}' and tblFirmoper.cLdfy = '{1}'", "LDBO", EscapeSqlLiteral(lcFinancialYear));
                                sb.AppendFormat(" and tblSetupparameters.cFayear = '{0}'", EscapeSqlLiteral(lcFinancialYear));

                                loCompanyDt = oConn.Ld_Datatable(sb.ToString());

                                lcErrorMsg = oConn.gcErrormessage;

                                // If this query fails, loCompanyDetails stays null, yet the XML
                                // file is still written and its path returned.
                                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                                {
                                    if ((loCompanyDt != null) && (loCompanyDt.Rows.Count > 0))
                                    {
                                        // The whole record is the first column of the first row.
                                        // When there are no rows, a string of empty '|'-separated
                                        // fields is used instead.
                                        loCompanyDetails = loCompanyDt.Rows[0][0].ToString();
                                    }
                                    else
                                        loCompanyDetails = "|||||||||||||||||||||";
                                }
                        }

                        // The relation below joins on CCLIENTCODE, so the STT table's OOWNCODE
                        // column is renamed to match the Client table.
                        if (loChkForPro.Columns.Contains("OOWNCODE")) loChkForPro.Columns["OOWNCODE"].ColumnName = "CCLIENTCODE";
                        if (loChkForPro.Columns.Contains("NVALLAN") & lnQueryFileNo == 2) loChkForPro.Columns["NVALLAN"].ColumnName = "VALLAN";

                        loDt.TableName = "Client";
                        loChkForPro.TableName = "STT";
                        loFirmCreationDt.TableName = "Esetup";

                        DataSet list = new DataSet();
                        // A DataTable can belong to only one DataSet, so copies are added, leaving
                        // the original tables untouched.
                        list.Tables.Add(loDt.Copy());
                        list.Tables.Add(loChkForPro.Copy());
                        list.Tables.Add(loFirmCreationDt.Copy());

                        // Setting the primary key requires unique, non-null client codes in the
                        // Client table. Duplicates throw, and the catch block turns that into the
                        // error return.
                        DataColumn[] parentCols = new DataColumn[1];
                        parentCols[0] = list.Tables["Client"].Columns["CCLIENTCODE"];
                        list.Tables["Client"].PrimaryKey = parentCols;

                        // By default, DataRelation also creates a foreign-key constraint, so every
                        // STT client code must exist in the Client table. Otherwise Add throws,
                        // and the catch block handles it.
                        DataRelation loMainRelation = new DataRelation("loMainRelation", list.Tables[0].Columns["CCLIENTCODE"], list.Tables[1].Columns["CCLIENTCODE"]);
                        list.Relations.Add(loMainRelation);

                        // A new GUID in the name keeps concurrent calls from writing to the same
                        // file.
                        string xmlFileName = "STT_" + Guid.NewGuid().ToString() + ".xml";
                        String pcxmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", xmlFileName);

                        // WriteSchema stores the table definitions and the relation with the data,
                        // so a reader can rebuild the DataSet. The Download folder must already
                        // exist under the application base directory.
                        list.WriteXml(pcxmlPath, XmlWriteMode.WriteSchema);

                        oConnDisconnnect();
                        Kill(oConn);
                        loClient = null;
                        return pcxmlPath;
                    }
                    oConnDisconnnect();
                    loClient = null;
                    Kill(oConn);
                    return "";
            }
            catch (Exception ex)
            {
                oConnDisconnnect();

                // Combines the exception, the last database message and the joined parameters
                // after an "01~" prefix, logs it, and returns it to the caller.
                lcErrorMsg = "01~Exception Error" + ex.Message.ToString() + " " + ex.StackTrace.ToString() + " " +
                                        lcErrorMsg + Environment.NewLine + "Parameters : " + lcConnection;
                WriteMessageLog("Form 10 DB Exception : " + lcErrorMsg);
                Kill(oConn);
                loClient = null;
                return lcErrorMsg;
            }
        }

        #endregion

        #region "Validation Methods"

        /// <summary>
        /// Looks up the real-family name for a client. lcClientname is set only when
        /// Initconnection's message begins with "99" and a matching row exists. Otherwise it stays
        /// empty.
        /// </summary>
        public string getRealFamilyname(string lcFirmNumber, string lcFinancialYear, string lcBranchId,
                string lcDataString, string lcClientcode, out string lcClientname)
        {
            lcClientname = string.Empty;

            string lcErrorMsg = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

            if (lcErrorMsg.Substring(0, 2) == "99")
            {
                // The M1 subquery finds the client's real-family code in Ldfibs, and the outer
                // query joins it to TblRealfamily for the name. Both firm filters use
                // EscapeSqlLiteral.
                string loSql = "with M1 as  ";
                loSql += "        (Select Ldfibs.cRealfamilycode as cRealfamilycode ";
                loSql += "         From Ldfibs Ldfibs ";
                loSql += "        Where Ldfibs.Firmnumber='" + EscapeSqlLiteral(lcFirmNumber) + "' ";
                loSql += "          and Ldfibs.Oowncode='" + EscapeSqlLiteral(lcClientcode) + "') ";
                loSql += "  Select tblRealFamily.cRealfamilycode as cClientcode, tblRealFamily.cRealfamilyname as cClientname";
                loSql += "    from TblRealfamily TblRealfamily, M1 M1 ";
                loSql += "   where cfirmnumber='" + EscapeSqlLiteral(lcFirmNumber) + "' ";
                loSql += "     and tblRealFamily.cRealfamilycode=M1.cRealfamilycode ";

                DataTable loDt = LD_DataTable(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, loSql);

                if (loDt != null && loDt.Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull name into an empty string. When several rows
                    // match, only the first is used.
                    lcClientname = Convert.ToString(loDt.Rows[0]["cClientname"]);
                }
            }
            // Returns "99" in every case, so the caller can tell whether a name was found only
            // from lcClientname.
            return "99";
        }
        #endregion
    }
}
