/*
 * Loads one client's eSign data from Oracle into a DataSet for the caller. getDataforEsign first
 * refuses to run unless the caller's connection is open and, on a 64-bit OS, unless the process is
 * 64-bit or the call is flagged as coming from CCM. It then runs two parameterised queries over
 * that shared connection through the Cliole's moDataadapter field: a wide
 * client/branch/user/exchange/CDSL join, and a short document-status row. Both tables go into one
 * DataSet as "datatable" and "datatable1". Status and error text return through gcErrormessage,
 * and once the try block is entered the connection and adapter are disposed and nulled on the
 * Cliole, so each call uses up the connection it is given.
 */
using System;
using System.Data;
using BLL;
using clientlevel;
using Oracle.ManagedDataAccess.Client;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns a DataSet with two tables for tcClientcode, or null when the connection is
        /// closed, the bitness check fails, no client row is found or any exception occurs. In each
        /// null case the reason is in loLdcommon.gcErrormessage. The caller owns loLdcommon, but
        /// after the try block runs, its gcConn and moDataadapter are null, so a new open
        /// connection must be assigned before the next call.
        /// </summary>
        public DataSet getDataforEsign(Cliole loLdcommon, string tcClientcode, bool tlCalledfromccm = false)
        {
            // This guard sits outside the try, so returning here skips the finally block: the
            // connection is neither closed nor disposed, and gcConn keeps its reference.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // On a 32-bit OS this whole check is skipped, so a 32-bit process continues there.
            // Only the case of a 64-bit OS with a 32-bit process is filtered.
            if (Environment.Is64BitOperatingSystem)
            {

                if (!(Environment.Is64BitProcess))
                {
                    // With tlCalledfromccm true, a 32-bit process on a 64-bit OS is allowed
                    // through. With the default false, the call is rejected.
                    if (!tlCalledfromccm)// called from ccom
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        // This return is also outside the try. The connection is closed here but
                        // not disposed, and gcConn is not nulled, unlike the paths inside the try.
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();

                        return null;
                    }
                }
            }

            try
            {
                string lcSqlcommand = "";

                // The SELECT is built by concatenation, but the client code is never spliced into
                // the text; it is bound through :tcClientcode. DISTINCT removes only rows that are
                // identical across every selected column, so rows that differ in any joined column
                // remain separate.
                lcSqlcommand += "select	distinct usr_code,usr_fullname,usr_desig , cbu_depositdesc , client.CLI_CLIENTCODE , client.CLI_CLIENTNAME ,"; 

                lcSqlcommand += " cli_cliid,cli_idmandatory,cli_doccmpltd,usr_signature, ";
                lcSqlcommand += " branch.CBU_BRANCHCODE bookingBranchCode , branch.CBU_CONTACTNO bookingBranchContactno , branch.CBU_FULLNAME bookingBranchName , branch.CBU_BRANCHADDRESS bookingBranchaddress , branch.CBU_PINCODE bookingBranchpincode , branch.CBU_EMAILADDRESS bookingBranchemail ,";
                lcSqlcommand += " branch.CBU_DETAILDESC bookingbranchdesc ,";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , client.CLI_NMNINEE CLI_NMNINEE , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL ,  ";
                lcSqlcommand += " cli_nmnineename cli_nmnineename ,  ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL ,  ";
                lcSqlcommand += " cli_nmnineerelation, ";
                lcSqlcommand += " CLI_MEDNOMINEENAME,CLI_MEDNOMINEERELATION , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " CLI_CONTADDRESS1 , ";
                lcSqlcommand += " CLI_CONTADDRESS2  , ";
                lcSqlcommand += " CLI_CONTADDRESS3  , ";
                lcSqlcommand += " CLI_CONTADDRESSPINCODE , ";
                lcSqlcommand += " CLI_CONTMOBILE1 CLI_CONTMOBILE1 , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL  CLI_ESIGNONCDSL , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL  CLI_ESIGNONCDSL , ";
                lcSqlcommand += " cli_permaddress, ";
                lcSqlcommand += " cli_emailadd EMAIL , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " cli_extraccessdesc , ";
                lcSqlcommand += " cli_fatcatype , ";
                lcSqlcommand += " cli_gardname , ";
                lcSqlcommand += " cli_tradingname , ";
                lcSqlcommand += " cli_incorporatedate , ";
                lcSqlcommand += " cli_branchcode , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";


                lcSqlcommand += " CLI_DAULTMODE , ";

                lcSqlcommand += " CLI_CLIBILLDP , ";
                lcSqlcommand += " CLI_BILLCLEARBANK , ";
                lcSqlcommand += " CLI_BILLCOURIER , ";
                lcSqlcommand += " CLI_BILLSENDVIACOL , ";

                lcSqlcommand += " cli_concltype , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " cli_respwithdrawal , ";
                lcSqlcommand += " cli_transdp , ";
                lcSqlcommand += " cli_transreferbank , ";
                lcSqlcommand += " cli_antitransdp , ";
                lcSqlcommand += " cli_antitransreferbank , ";
                lcSqlcommand += " cli_antitransholding , ";
                lcSqlcommand += " cli_lefpassbook , ";
                lcSqlcommand += " cli_dispmaddress , ";
                lcSqlcommand += " cli_linkclientcode , ";
                lcSqlcommand += " cli_linkclientname , ";
                lcSqlcommand += " cli_registrationdate , ";
                lcSqlcommand += " cli_haspan , ";
                lcSqlcommand += " cli_faxno , ";
                lcSqlcommand += " cli_websiteaddress , ";
                lcSqlcommand += " cli_statementmode , ";
                lcSqlcommand += " cli_stateperiod , ";

                lcSqlcommand += " cli_checkingescrow , ";

                lcSqlcommand += " cli_permcountryname1 , ";
                lcSqlcommand += " cli_permcitycode , ";
                lcSqlcommand += " cli_permcountrycode1 , ";

                lcSqlcommand += " member.CTM_DESCRIPTION exchange , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " CLI_SCAAMOUNT , ";
                lcSqlcommand += " CLI_SCARECPMODE , ";

                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";

                lcSqlcommand += " cli_cdslrespperemat , ";

                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";

                lcSqlcommand += " cli_cdsltransholdings , ";
                lcSqlcommand += " cli_cdsltransfreedp , ";
                lcSqlcommand += " cli_cdsltransfreeholding , ";
                lcSqlcommand += " cli_cdslremarks , ";
                lcSqlcommand += " cli_ugcnumber , ";
                lcSqlcommand += " cli_ugctrnmode , ";

                lcSqlcommand += " cli_authlettersamemaq , ";
                lcSqlcommand += " cli_rpnonresidential , ";
                lcSqlcommand += " cli_rpaddress , ";
                lcSqlcommand += " cli_rppincode , ";
                lcSqlcommand += " cli_rpmobileno , ";
                lcSqlcommand += " cli_rppan , ";
                lcSqlcommand += " cli_rpemailid , ";
                lcSqlcommand += " cli_bankmandprocess , ";
                lcSqlcommand += " cli_longmandaliceno , ";
                lcSqlcommand += " cli_shortmandaliceno , ";

                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";

                lcSqlcommand += " cli_tntrequired , ";
                lcSqlcommand += " cli_mcxremarks , ";
                lcSqlcommand += " cli_mcxcommoff , ";
                lcSqlcommand += " cli_panverifieddate , ";
                lcSqlcommand += " cli_formno , ";
                lcSqlcommand += " cli_formstatus , ";
                lcSqlcommand += " cli_formremarks , ";
                lcSqlcommand += " cli_stampcharge , ";
                lcSqlcommand += " cli_cmltiinput , ";
                lcSqlcommand += " cli_cmltitycode , ";
                lcSqlcommand += " cli_cmlticommoff , ";
                lcSqlcommand += " cli_cdslrespallholdings , ";
                lcSqlcommand += " cli_cdsldpid , ";
                lcSqlcommand += " cli_cdslclid , ";
                lcSqlcommand += " cli_cdsltransferid , ";
                lcSqlcommand += " cli_cdsltranspasswd , ";
                lcSqlcommand += " cli_panverifieby , ";
                lcSqlcommand += " cli_2faphoneno , ";
                lcSqlcommand += " cli_nrimobileno , ";
                lcSqlcommand += " cli_2fanomineeno , ";
                lcSqlcommand += " cli_cdslidcrdate , ";
                lcSqlcommand += " cli_nsdlidcrdate , ";
                lcSqlcommand += " cli_hasvoterid , ";
                lcSqlcommand += " cli_hasuid , ";
                lcSqlcommand += " cli_idmandatory , ";
                lcSqlcommand += " cli_wfstatus , ";
                lcSqlcommand += " cli_mfsource , ";
                lcSqlcommand += " cli_mftradedefinition , ";
                lcSqlcommand += " cli_mfschdelflag , ";
                lcSqlcommand += " cli_bulkbill , ";
                lcSqlcommand += " cli_2faaddrchangecount , ";
                lcSqlcommand += " cli_bankchangecount , ";
                lcSqlcommand += " cli_alicechangecount , ";
                lcSqlcommand += " cli_padesc , ";
                lcSqlcommand += " cli_scaduration , ";
                lcSqlcommand += " cli_ipvdate , ";
                lcSqlcommand += " cli_keraname , ";
                lcSqlcommand += " cli_jurisdiction , ";
                lcSqlcommand += " cli_smsalertmobileno , ";
                lcSqlcommand += " cli_emergconnless24hrs , ";
                lcSqlcommand += " cli_disablebilldet , ";
                lcSqlcommand += " cli_ekycsno , ";
                lcSqlcommand += " cli_ekycallowtrade , ";
                lcSqlcommand += " cli_dotexternalstatus , ";
                lcSqlcommand += " cli_dotexternalremark , ";
                lcSqlcommand += " cli_poastatus , ";
                lcSqlcommand += " cli_ageadvisorycnt , ";
                lcSqlcommand += " cli_govtbusiness , ";
                lcSqlcommand += " cli_govtlicense , ";
                lcSqlcommand += " cli_dpbankacc, ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";
                lcSqlcommand += " client.CLI_ESIGNONCDSL CLI_ESIGNONCDSL , ";

                lcSqlcommand += " CLI_COMMNUMBER1 , ";
                lcSqlcommand += " CLI_COMMVALIDUPTO1 , ";
                lcSqlcommand += " CLI_COMMNUMBER2 , ";
                lcSqlcommand += " CLI_COMMVALIDUPTO2 , ";
                lcSqlcommand += " CLI_COMMNUMBER3 , ";
                lcSqlcommand += " CLI_COMMVALIDUPTO3 , ";
                lcSqlcommand += " CLI_COMMNUMBER4 , ";
                lcSqlcommand += " CLI_COMMVALIDUPTO4 , ";
                lcSqlcommand += " CLI_COMMNUMBER5 , ";
                lcSqlcommand += " CLI_COMMVALIDUPTO5 , ";
                lcSqlcommand += " CLI_COMMNUMBER6 , ";
                lcSqlcommand += " CLI_COMMVALIDUPTO6 , ";

                lcSqlcommand += " CLI_FATHERNAME , ";
                lcSqlcommand += " CLI_SPOUSENAME , ";
                // trade_exchange_code and cen_descparam1 come from the exchange joins below. They
                // are null when the branch has no active TRADE account or the mapping chain does
                // not match.
                lcSqlcommand += " trade_exchange_code,exch.cen_descparam1, cli_restrictionremales,  ";

                // The CDSL transaction and instruction statuses are aliased csd_status and
                // csi_status, and callers reading the table must use those aliases, not the
                // SCD_/SCI_ names.
                lcSqlcommand += " scd.SCD_STATUS csd_status, ";
                lcSqlcommand += " sci.SCI_STATUS csi_status, ";
                lcSqlcommand += " cli_eboardency , ";
                lcSqlcommand += " cli_citytype , ";
                lcSqlcommand += " cli_maritalstatus ";

                // client_sdtl is the driving table and every other table is left-joined. A
                // matching client therefore always yields at least one row, and the joined columns
                // are null when nothing matches.
                lcSqlcommand += " from client_sdtl client ";
                // TRADING_ACCOUNT is joined by the client's branch code, not by the client itself,
                // and only active TRADE accounts count. If a branch has, say, three active trade
                // accounts on different exchanges, one client can return three rows.
                lcSqlcommand += " left outer join  TRADING_ACCOUNT tt  on tt.club_bank_Branchcode=client.cli_branchcode and  tt.accoun_type='TRADE' and  ACTIVE_YN ='Y' ";
                lcSqlcommand += " left outer join  COMPANY_EXCHANGE_DLTM trade_exch ON tt.EXCHANGE_CODE = trade_exch.TRADE_EXCHANGE_CODE ";
                lcSqlcommand += " left outer join  COMPANYEXCHANGE_MEMBER_MAPPING memmap ON memmap.EXCHMAP_CEXCODE = trade_exch.TRADE_EXCHANGE_CODE and memmap.EXCHMAP_CEXCHANGE=TT.CLUB_BANK_COMPCODE and memmap.EXCHMAP_CMEMBERTYPE=TT.CLUB_BANK_MEMBERTYPE ";
                lcSqlcommand += " left outer join  MEMBER_TYPE_DLTM member ON MEMMAP.EXCHMAP_MMEMCODE = member.CTM_MEMBERTYPECODE ";
                lcSqlcommand += " left outer join  EXCHANGE_DLTM exch ON member.CTM_EXCHANGECODE = exch.CEN_EXCHANGECD ";
                // CDSL transactions are matched on the client's DP id and client id. Each
                // transaction, and each instruction under it, multiplies the rows returned for the
                // client.
                lcSqlcommand += " left outer join  SETTLEMENT_CDSL_TRNS_DTL scd on client.CLI_CDSLDPID = scd.SCD_DPID and client.CLI_CDSLCLID = scd.SCD_CLTDPID ";
                lcSqlcommand += " left outer join  SETTLEMENT_CDSL_INSTR_DTLS sci on sci.SCI_TRXNNO = scd.SCD_TRXNNO ";
                lcSqlcommand += " left outer join  branch_dltm branch ";

                lcSqlcommand += " on client.cli_branchcode = branch.CBU_BRANCHCODE ";
                lcSqlcommand += " left outer join";
                lcSqlcommand += " user_apu_legaldocvalidation ";
                // The client's login id links it to the legal-document validation row and to
                // user_mst, and user_dtl hangs off the user code. The usr_* columns (name,
                // designation, signature) describe that linked user.
                lcSqlcommand += " on user_apu_legaldocvalidation.APULEG_LOGINID = client.CLI_LOGINID ";
                lcSqlcommand += " left outer join ";
                lcSqlcommand += " user_mst mst on client.CLI_LOGINID = mst.USR_CODE ";
                lcSqlcommand += " left outer join ";
                lcSqlcommand += " user_dtl dtl on mst.USR_CODE = dtl.USD_CODE ";
                // Oracle binds :tcClientcode by name here. The same name is reused for the second
                // query.
                lcSqlcommand += " Where client.CLI_CLIENTCODE = :tcClientcode";

               
                OracleCommand loCommand = new OracleCommand(lcSqlcommand, loLdcommon.gcConn);
                // A null client code is bound as DBNull. "= NULL" matches no row in Oracle, so
                // this ends in the "Client Not Found." branch rather than an exception.
                loCommand.Parameters.Add(new OracleParameter("tcClientcode", (object)tcClientcode ?? DBNull.Value));
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable loTable = new DataTable();
                loLdcommon.moDataadapter.Fill(loTable);


                // The second query returns client code, name, the constant 'DP' and a document
                // status. NVL turns a missing RPA_SDTL row, or a null REL_DOCSTATUS, into 1. For
                // example, a client with no RPA_SDTL entry gets IAD_DOCSTATUS = 1.
                lcSqlcommand = "SELECT  CLI_CLIENTCODE,CLI_CLIENTNAME,'DP',NVL(REL_DOCSTATUS,1) IAD_DOCSTATUS FROM CLIENT_SDTL LEFT OUTER JOIN RPA_SDTL ON CLI_CLIENTCODE = RPA_REFCODE WHERE CLI_CLIENTCODE = :tcClientcode";


              
                OracleCommand loCommand2 = new OracleCommand(lcSqlcommand, loLdcommon.gcConn);
                loCommand2.Parameters.Add(new OracleParameter("tcClientcode", (object)tcClientcode ?? DBNull.Value));
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand2);
                DataTable loTable2 = new DataTable();
                // Both queries run before the row-count check, so the second query runs even for a
                // client that turns out not to exist.
                loLdcommon.moDataadapter.Fill(loTable2);

                DataSet dataset = new DataSet();

                // Only the first table decides "not found". loTable2 is not checked, though it
                // would also be empty when client_sdtl has no matching row.
                if (loTable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Client Not Found.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();

                    // The DataSet, created just above, is always non-null here. It and both tables
                    // are disposed so nothing half-built is returned.
                    if (dataset != null)
                    {
                        dataset.Dispose();
                        dataset = null;
                    }

                    if (loTable != null)
                    {
                        loTable.Dispose();
                        loTable = null;
                    }

                    if (loTable2 != null)
                    {
                        loTable2.Dispose();
                        loTable2 = null;
                    }

                    return null;

                }

                // Callers look up the tables by these names: "datatable" holds the wide client
                // row(s) and "datatable1" holds the document-status row(s).
                loTable.TableName = "datatable";
                loTable2.TableName = "datatable1";

                dataset.Tables.Add(loTable);
                dataset.Tables.Add(loTable2);

                // On success gcErrormessage carries a status text, not an error, for example "
                // Records fetched 2" with its leading space. The count can exceed 1 because of the
                // joins described above.
                loLdcommon.gcErrormessage = " Records fetched " + Convert.ToString(loTable.Rows.Count);
                // Closing here before the finally block is harmless, because the finally block
                // then disposes the same connection object.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                lcSqlcommand = null;
                return dataset;
            }
            catch (Exception ex)
            {
                int lnline = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line [1-9]"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line [1-9]").Index > 0)
                        lnline = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }

                loLdcommon.gcErrormessage = " Error " + ex.Message + Environment.NewLine + "Error Occur in function  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " at line " + lnline.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // The error is logged after gcErrormessage is set, so the log entry and the caller
                // see the same text. It is tagged with the firm number and the ERP_ESIGN category.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, LDCOM.ERP_TYPE.ERP_ESIGN);
                return null;
            }
            finally
            {

                // The finally block runs for the success path, the "not found" path and the
                // exception path, but not for the two early returns above the try. It nulls both
                // fields on the shared Cliole, so later code must not assume gcConn or
                // moDataadapter still exist.
                loLdcommon.moDataadapter.Dispose(); loLdcommon.moDataadapter = null;
                // Disposing here also releases the connection the caller passed in. The returned
                // DataSet was fully filled beforehand, so it stays usable without the connection.
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }

        }
    }
}
