/*
 * Reads re-KYC rows from the Oracle view v_client_level_trans, left-joined to temp_pan_details on
 * PAN, into a DataTable. It looks up either one padded client code or one DP id of a chosen
 * depository, and either lookup is limited to one firm number. The Cliole object passed in carries
 * all shared state: the open connection in gcConn, the adapter in moDataadapter and the outcome
 * text in gcErrormessage. Control passes two guards, then SQL text is chosen by whether a DP id
 * was given, then parameters are bound by name and a single Fill runs. The row count decides
 * between returning the table and returning null, and callers read gcErrormessage to tell a
 * no-data null from an error null.
 */
using System;
using System.Data;
using clientlevel;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using BLL;

namespace EKyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns the re-KYC rows for one client (by client code) or for one DP id of a depository
        /// within a firm. On failure it returns null with loLdcommon.gcErrormessage set. Only
        /// tnAngleselection 2 builds a query. Every path that enters the try block ends with the
        /// adapter and connection disposed and gcConn set to null. The caller must therefore give
        /// loLdcommon a new open connection before each call.
        /// </summary>
        public DataTable getRekycstatus(Cliole loLdcommon, int tnAngleselection, string tcClientcode, string tcDepository, string tcDPboid, string tcFirmnumber)
        {
            // lcStr holds the SQL text. It starts as the empty string and only the
            // tnAngleselection 2 branch fills it. The catch block passes it to the error log, so
            // the log gets whatever SQL had been built when the exception occurred.
            string lcStr = string.Empty;
            // Null here works as a marker. Only the client-code path makes it non-null, and the
            // bind step below uses that to choose between the clientcode and dpid parameters.
            string lcClientcode = null;

            // This check runs before the try, so a closed connection returns null here without
            // reaching the finally block, and gcConn is left assigned and untouched. A null gcConn
            // would throw on this State read, outside the catch, straight to the caller.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // Rejects only a 32-bit process running on a 64-bit operating system. A 64-bit process
            // passes, and so does any process on a 32-bit operating system, since both flags are
            // read from System.Environment.
            if ((Environment.Is64BitOperatingSystem == true) && (Environment.Is64BitProcess == false))
            {
                loLdcommon.gcErrormessage = Bit64MismatchMessage;
                // The connection is known to be open at this point, so it is closed. This path
                // returns before the try, so the finally block does not run: the connection is
                // closed but not disposed, and gcConn stays assigned.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                return null;
            }

            // From here on, every return and every exception passes through the finally block
            // before control leaves the method.
            try
            {
                // Any other value skips both query builders. lcStr then stays empty and the bind
                // step adds no parameters, so the adapter is built with empty command text, and
                // anything Fill throws for it is handled by the catch block.
                if (tnAngleselection == 2)
                {
                    // A null, empty or whitespace-only DP id, for example "   ", chooses the
                    // client-code query. Any other value is bound exactly as given on the DP-id
                    // path, surrounding spaces included.
                    if (string.IsNullOrWhiteSpace(tcDPboid))
                    {
                        // Pads the code to ten characters to match the substr(client_code ||
                        // space(10),1,10) expression it is compared with: "AB12" becomes "AB12"
                        // followed by six spaces. PadRight never shortens, so a code longer than
                        // ten characters cannot equal that ten-character expression and the query
                        // finds no rows. A null tcClientcode throws here and is reported through
                        // the catch block.
                        lcClientcode = tcClientcode.PadRight(10, ' ');

                        // The query has twelve branches that alternate depository_status 'Active'
                        // and 'In-Active' and are otherwise identical. rownum = 1 in each branch's
                        // where clause caps that branch at one row of the requested firm, and
                        // distinct drops the repeated copies. Rows with firm_no 303, 304 or
                        // 125 are excluded. Rows whose dpId is null, only spaces or '-' are also
                        // excluded: replace leaves an empty string, Oracle treats it as null, and
                        // nvl turns it into '-'. Missing values come back as '-', 997, financial
                        // year 1, firm '0' or the 01-JAN-2146 date, so these columns hold no
                        // nulls. to_date without a format mask reads that date using the session's
                        // date format. The outer filter on offnumber runs after nvl, so a row with
                        // no firm_no is kept only when :firmnumber is '0'. Ascending order on
                        // client_type_sort_status puts a missing type (997) after any lower value.
                        lcStr = " select distinct * from ( " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber  " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'In-Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'In-Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'In-Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'In-Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'In-Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " union all " +
                                " select  " +
                                " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                " nvl(pan_details.district,'-') district,  " +
                                " nvl(pan_details.pincode,'-') pincode,  " +
                                " nvl(v_client_level_trans.depository,'-') depository,  " +
                                " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                " nvl(v_client_level_trans.firm_no,'0') offnumber " +
                                " from v_client_level_trans  " +
                                " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                " and v_client_level_trans.depository_status = 'Active'  " +
                                " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-' and rownum = 1  " +
                                " and substr(v_client_level_trans.client_code || space(10),1,10) = :clientcode  " +
                                " ) where offnumber = :firmnumber " +
                                " order by client_type_sort_status ";
                        // Each branch also filters by firm before rownum = 1 takes its one row.
                        lcStr = lcStr.Replace(" and rownum = 1 ", " and nvl(v_client_level_trans.firm_no,'0') = :firmnumber and rownum = 1 ");
                    }
                    else
                    {
                        // When a DP id is given, the query filters by firm, depository and that
                        // dpId. It has no client-code or rownum condition. There is no :clientcode
                        // placeholder here, which is why lcClientcode stays null.
                        lcStr = " select * from ( " +
                                 " select  " +
                                 " nvl(v_client_level_trans.client_type,'-') client_type,  " +
                                 " nvl(v_client_level_trans.client_type_sort_status,997) client_type_sort_status,  " +
                                 " nvl(v_client_level_trans.client_category_code,'-') client_category,  " +
                                 " nvl(v_client_level_trans.open_date,to_date('01-JAN-2146')) open_date,  " +
                                 " nvl(v_client_level_trans.sebi_regn_date,to_date('01-JAN-2146')) sebi_regn_date,  " +
                                 " nvl(v_client_level_trans.isempanel,'-') isempanel,  " +
                                 " substr(v_client_level_trans.client_code || space(10),1,10) client_code,  " +
                                 " nvl(v_client_level_trans.pan_no,'-') pan_no,  " +
                                 " nvl(pan_details.district,'-') district,  " +
                                 " nvl(pan_details.pincode,'-') pincode,  ";
                        // The comparison is exact and case-sensitive. Only "CDSL" selects CDSL,
                        // while null, "cdsl" or any other text falls to NSDL. The same test is
                        // repeated for the where clause below, so the column default and the row
                        // filter always name the same depository.
                        if (tcDepository == "CDSL")
                        {
                            lcStr += " nvl(v_client_level_trans.depository,'CDSL') depository,  ";
                        }
                        else
                        {
                            lcStr += " nvl(v_client_level_trans.depository,'NSDL') depository,  ";
                        }
                        // In the output, dpid is padded or cut to exactly ten characters, the same
                        // as on the client-code path. The filter further down compares the raw
                        // dpId column instead.
                        lcStr += " substr(v_client_level_trans.dpId || space(10),1,10) dpid,  " +
                                 " nvl(v_client_level_trans.depository_status,'-') depository_status,  " +
                                 " nvl(v_client_level_trans.trd_segment_activation,'-') trd_segment_activation,  " +
                                 " nvl(v_client_level_trans.financial_year,1) financial_year,  " +
                                 " nvl(v_client_level_trans.firmName,'-') firmName,  " +
                                 " nvl(v_client_level_trans.firm_no,'0') offnumber  " +
                                 " from v_client_level_trans  " +
                                 " left join temp_pan_details pan_details on v_client_level_trans.pan_no = pan_details.pan_number  " +
                                 " where v_client_level_trans.firm_no not in ('303','304','125')  " +
                                 " and nvl(replace(v_client_level_trans.dpId,' ',''),'-') != '-'  ";
                        // The depository filter is an exact match on the column, so rows with a
                        // different depository value, or with none, are dropped.
                        if (tcDepository == "CDSL")
                        {
                            lcStr += " and v_client_level_trans.depository = 'CDSL'  ";
                        }
                        else
                        {
                            lcStr += " and v_client_level_trans.depository = 'NSDL'  ";
                        }
                        // tcDPboid is bound without padding, unlike the client code. It must
                        // therefore equal the stored dpId exactly, trailing spaces included, or no
                        // row matches.
                        lcStr += " and v_client_level_trans.dpId = :dpid  ";
                        // Ordering by depository_status puts 'Active' rows ahead of 'In-Active'
                        // ones, because 'A' sorts before 'I'. The firm filter sits outside the
                        // inner select, as on the client-code path, so it compares the nvl result.
                        lcStr += " ) where offnumber = :firmnumber " +
                                 " order by depository_status ";
                    }
                }

                // The adapter is kept on loLdcommon so the finally block can dispose it on every
                // path. Its select command uses the connection that was checked open above. Fill
                // leaves an already-open connection open, which is why the code closes the
                // connection itself afterwards.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcStr, loLdcommon.gcConn);
                // Placeholders must bind by name. :clientcode and :firmnumber can appear many
                // times, and :firmnumber is added first. ODP.NET binds by
                // position by default, which would need one parameter per placeholder in text
                // order. Binding by name lets one parameter fill every occurrence.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // Parameters are added only for selection 2, the only branch that writes
                // placeholders into the SQL.
                if (tnAngleselection == 2)
                {
                    // The (object) cast lets the ?? operator mix a string with DBNull. With a null
                    // tcFirmnumber the bound value is a database null, and offnumber = null is
                    // never true in Oracle, so the call ends on the no-data path. Adding
                    // firmnumber first does not matter, because binding is by name.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmnumber", (object)tcFirmnumber ?? DBNull.Value));
                    // lcClientcode is set only on the client-code path. The clientcode parameter
                    // is therefore added only when the SQL contains that placeholder, and the dpid
                    // one otherwise, which keeps the bind list matched to the text.
                    if (lcClientcode != null)
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("clientcode", lcClientcode));
                    else
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("dpid", tcDPboid));
                }
                // The table is created inside the try. On success ownership passes to the caller,
                // and on the no-data path it is disposed before the method returns.
                DataTable lotable = new DataTable();

                // Fill runs the select on the open connection and builds one column per SQL alias,
                // such as client_type, dpid and offnumber. The code branches on
                // lotable.Rows.Count, which for this new table equals the count Fill returns.
                var lnResult = loLdcommon.moDataadapter.Fill(lotable);

                // An empty result is returned as null rather than as an empty table. Callers see
                // the same null as for an error and tell the two apart by gcErrormessage.
                if (lotable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = Cliconstants.gcNodatafoundmessage;
                    // Before the no-data return, the connection is closed here and the empty table
                    // is disposed. The finally block then disposes the adapter and the connection.
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                    lotable?.Dispose();
                    lotable = null;
                    lcStr = null;
                    return null;
                }
                else
                {
                    // The row count is appended straight after the constant text with no separator
                    // added, so for three rows the message ends in "3".
                    loLdcommon.gcErrormessage = Cliconstants.gcDatarecordseffectedmessage + lotable.Rows.Count.ToString();
                }

                // Closed here on the success path. The finally block still disposes the connection
                // after the return below.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                // lcStr is cleared only after Fill has succeeded, so an exception from Fill still
                // reaches the catch block with the SQL text in lcStr for the log.
                lcStr = null;

                // The caller owns the returned table. The connection is already closed, and the
                // finally block disposes it before control reaches the caller.
                return lotable;
            }
            catch (Exception ex)
            {
                // lnLinenumber feeds the "in Line" part of the error message and defaults to 0
                // when the stack trace yields no number.
                int lnLinenumber = 0;
                // lnLinenumber stays 0 unless the stack trace contains "ln" followed by digits at a
                // position after its first character. The number is then read from six characters
                // past the first " ln" to the end of the trace.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @"ln\d+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"ln\d+").Index > 0)
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(" ln", 0) + 6));
                }
                loLdcommon.gcErrormessage = "Error" + Environment.NewLine + ex.Message + Environment.NewLine + "Function/Procedure " + MethodBase.GetCurrentMethod().Name + " in Line " + lnLinenumber.ToString();

                // The connection is closed before the log call, so it is already closed whatever
                // that call does. The finally block disposes it afterwards.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                // The firm number logged is the gcFirmnumber field of loLdcommon, not the
                // tcFirmnumber argument. lcStr is the SQL text as built so far, which is empty
                // when tnAngleselection was not 2.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcStr);
                // A null return with gcErrormessage holding the formatted error text marks the
                // error outcome. The finally block still runs after this return.
                return null;
            }
            finally
            {
                // The null-conditional call matters when the exception came before the adapter was
                // created, for example from a null tcClientcode at the padding step.
                loLdcommon.moDataadapter?.Dispose();
                // Clearing the field means loLdcommon never keeps a reference to an adapter that
                // has already been disposed.
                loLdcommon.moDataadapter = null;
                // gcConn is not null here, because the opening State check already read it.
                // Dispose releases the connection whether or not an earlier step closed it.
                loLdcommon.gcConn.Dispose();
                // With gcConn cleared, a second call on the same loLdcommon throws a
                // NullReferenceException at the opening State check unless a new connection is
                // assigned first.
                loLdcommon.gcConn = null;
            }
        }
    }
}
