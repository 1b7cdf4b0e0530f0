/*
 * Builds a one-table DataSet of the inventory rows a client has on one transaction date, joined
 * with stock, lot and purchase detail. Stockrelease first checks that the connection held on the
 * passed Cliole is open and that a 64-bit OS is running a 64-bit process. It then confirms the
 * client code exists in ldt_clientmast before it runs the main query. Messages and row counts go
 * back through gcErrormessage on that same object, and every failure returns null. The finally
 * block disposes and nulls the object's adapter and connection on every exit, so each call needs a
 * fresh open connection.
 */
using System;
using System.Data.OleDb;
using System.Text;
using System.Data;

using Oracle.ManagedDataAccess.Client;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {

        /// <summary>
        /// Returns null on a closed connection, a 32-bit process on a 64-bit OS, an unknown client
        /// or any exception. Otherwise it returns a DataSet whose single table is named "Table".
        /// tnEntirerefno only decides whether the reference column and its parameter are added.
        /// </summary>
        public DataSet Stockrelease(DateTime tdTransactiondate, String tcClientcode, Cliole loLdcommon, int tnDatasessionid = 0, int tnEntirerefno = 0, string tcReferencenumber = "")
        {
            #region ---Variables
            // Holds the single COUNT(*) row of the client check and is disposed on both the
            // invalid-client path and the success path.
            DataTable ltTablemaster = new DataTable();
            #endregion

            try
            {
                // On this early return the connection is not closed here, but the finally block
                // still disposes it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }


                // The check runs only on a 64-bit OS, so a 32-bit process on a 32-bit OS passes
                // through.
                if (Environment.Is64BitOperatingSystem)
                {
                    //This Method is used to check whether the current process is x64 for x64 platform.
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

                #region --Fetch Entire Records
                // COUNT(*) always yields exactly one row, so Rows[0][0] below always exists.
                String lcSqlcommand = "SELECT COUNT(*) "
                                      + "FROM ldt_clientmast "
                                      + "WHERE firm_no=:firmnumber AND code_prefix=:clientcode";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                // BindByName makes parameters match by name rather than by position, which matters
                // in the main query where the same name appears more than once.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;

                // Both are fixed-length CHAR of size 10, and the same two objects are bound again
                // in the main query.
                OracleParameter loPara01 = new OracleParameter("firmnumber", OracleDbType.Char, 10);
                OracleParameter loPara02 = new OracleParameter("clientcode", OracleDbType.Char, 10);

                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loPara01).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loPara02).Value = tcClientcode;

                //Fill the data in to the dataset
                loLdcommon.moDataadapter.Fill(ltTablemaster);
                // A count of zero means the code is not known for the current firm. For code ABC
                // the message reads "Invalid Client code has been entered !ABC".
                if (Convert.ToInt32(ltTablemaster.Rows[0][0]) == 0)
                {
                    loLdcommon.gcErrormessage = "Invalid Client code has been entered !" + tcClientcode + "";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    #region --Memory Disposal
                    loPara01?.Dispose();
                    loPara02?.Dispose();
                    ltTablemaster?.Dispose();
                    #endregion
                    return null;
                }

                // Clearing the first command's collection releases loPara01 and loPara02 before
                // they are added to the second command below.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Clear();

                StringBuilder loSql = new StringBuilder();

                loSql.AppendLine("SELECT a.entire_refno, a.tran_code, a.tran_yes, a.tran_time, ");
                loSql.AppendLine("          a.code_prefix, a.transaction_code, b.expiry_days, b.warranty_remark, ");
                loSql.AppendLine("          b.reference_number, a.replaced_reference, a.replaced_entiref, ");
                loSql.AppendLine("          a.stock_print, a.stock_surplus, a.stock_deficit, ");
                loSql.AppendLine("          a.stock_quantity, NVL(c.lbi_count,0) AS lbicount, NVL(c.pdl_count,0) AS pdlcount,  ");
                loSql.AppendLine("          a.bin_quantity, a.shelf_quantity, a.area_quantity, ");
                // When no entire reference number is given, the caller's reference string comes
                // back on every row as an extra column aliased entire_refno.
                if (tnEntirerefno == 0)
                {
                    loSql.AppendLine("      :referencenumber AS entire_refno, ");
                }

                loSql.AppendLine("          d.purc_scme, d.purc_doct, d.purc_time, d.purc_base, ");
                loSql.AppendLine("          d.suppl_code, d.suppl_name, d.purc_usad, d.purc_tqty, d.purc_uprc, ");
                loSql.AppendLine("          d.purc_tamt, d.purc_unss, d.purc_unpr, ");
                loSql.AppendLine("          a.owner_scheme, a.owner_code, a.owner_type, ");
                loSql.AppendLine("          owner_name, a.minimum_quantity, a.maximum_quantity, ");
                loSql.AppendLine("          lbi_serial_first, lbi_serial_last, lbi_conditions, lbi_gudpstore, ");
                loSql.AppendLine("          lbi_barcode, lbi_available,d.purc_cost ");
                // fil_inventory drives the query and every join is LEFT, so inventory rows stay in
                // the result even with no matching stock, lot or purchase rows. In that case NVL
                // turns the counts into 0.
                loSql.AppendLine("FROM fil_inventory a LEFT JOIN ");
                loSql.AppendLine("     (SELECT firm_no, code_prefix, transaction_code, transaction_yes, entire_refno, expiry_days, stock_remark AS warranty_remark, ");
                loSql.AppendLine("            reference_number FROM fil_stock) b  ");
                loSql.AppendLine("     ON a.code_prefix = b.code_prefix AND a.transaction_yes = b.transaction_yes ");
                loSql.AppendLine("     AND a.transaction_code = b.transaction_code AND a.entire_refno = b.entire_refno AND a.firm_no = b.firm_no ");

                // Sums lot quantities per purchase key in fil_purchlbi, matched on transaction_yes
                // = purc_refno, transaction_code = purc_gudcde and code_prefix = cre_code.
                loSql.AppendLine(" LEFT JOIN (SELECT SUM(gido_lotsnu) as lbi_count, purc_gudcde, purc_refno, cre_code ");
                loSql.AppendLine(" FROM fil_purchlbi GROUP BY purc_gudcde, purc_refno, purc_refno, cre_code) lbi on a.transaction_yes = lbi.purc_refno ");
                loSql.AppendLine(" AND a.transaction_code = lbi.purc_gudcde AND a.code_prefix = lbi.cre_code ");

                loSql.AppendLine(" LEFT JOIN (SELECT SUM(gide_gudqua) as pdl_count, purc_gudcde, purc_refno, cre_code ");
                loSql.AppendLine(" FROM fil_purchpdl GROUP BY purc_gudcde, purc_refno, purc_refno, cre_code) pdl on a.transaction_yes = pdl.purc_refno ");
                loSql.AppendLine(" AND a.transaction_code = pdl.purc_gudcde AND a.code_prefix = pdl.cre_code ");

                // Subquery d merges purchase detail from fil_purchpdl and fil_purchlbi with UNION.
                // The pdl branch fills the lbi_ columns with NULL and the lbi branch sets
                // purc_cost to 0, so both branches have the same column list. UNION also drops
                // duplicate rows.
                loSql.AppendLine(" LEFT JOIN (SELECT purc_scme, purc_doct, purc_time, purc_base, ");
                loSql.AppendLine(" suppl_code, suppl_name, purc_usad, purc_tqty, purc_cost, purc_uprc, purc_tamt, purc_unss, purc_unpr, ");

                loSql.AppendLine(" lbi_serial_first, lbi_serial_last, lbi_conditions, lbi_gudpstore, ");
                loSql.AppendLine(" lbi_barcode, lbi_available,purc_gudcde, purc_refno, cre_code ");
                loSql.AppendLine(" FROM (SELECT purc_scme, purc_doct, purc_time, purc_base, ");
                loSql.AppendLine(" suppl_code, suppl_name, purc_usad, purc_tqty, purc_cost, purc_uprc, purc_tamt, purc_unss, purc_unpr, ");

                loSql.AppendLine(" NULL AS lbi_serial_first, NULL AS lbi_serial_last, NULL AS lbi_conditions, NULL AS lbi_gudpstore, ");
                loSql.AppendLine(" NULL AS lbi_barcode, NULL AS lbi_available, purc_gudcde, purc_refno, cre_code ");

                loSql.AppendLine(" FROM fil_purchpdl");
                loSql.AppendLine(" UNION ");
                loSql.AppendLine(" SELECT purc_scme, purc_doct, purc_time, purc_base, suppl_code, suppl_name, purc_usad, purc_tqty, 0 as purc_cost, purc_uprc, ");

                loSql.AppendLine(" purc_tamt, purc_unss, purc_unpr, lbi_serial_first, lbi_serial_last, lbi_conditions, lbi_gudpstore, lbi_barcode, ");
                loSql.AppendLine(" lbi_available, purc_gudcde, purc_refno, cre_code FROM fil_purchlbi");
                loSql.AppendLine(" ) i");
                loSql.AppendLine(" WHERE i.purc_gudcde = :transactioncode AND i.purc_refno = :transactionyes ");
                loSql.AppendLine(" AND i.cre_code = :codeprefix ) d ON a.transaction_yes = d.purc_refno ");
                loSql.AppendLine(" AND a.transaction_code = d.purc_gudcde ");
                loSql.AppendLine(" AND a.code_prefix = d.cre_code ");

                loSql.AppendLine("LEFT JOIN fil_stock c ");
                loSql.AppendLine("      ON a.firm_no = c.firm_no AND a.code_prefix = c.code_prefix AND a.tran_code = c.tran_code ");
                // Comparing the yyyymmdd text matches stock rows by calendar day and ignores the
                // time of day.
                loSql.AppendLine("     AND TO_CHAR(a.tran_time, 'yyyymmdd') = TO_CHAR(c.tran_time, 'yyyymmdd') ");
                loSql.AppendLine("     AND a.transaction_yes = c.transaction_yes AND a.transaction_code = c.transaction_code ");
                loSql.AppendLine("     AND a.entire_refno = c.entire_refno ");
                loSql.AppendLine("     AND (a.transaction_yes = :transactionyes AND a.transaction_code = :transactioncode) ");
                // Both sides are cut to a day, so a DateTime with any time of day selects every
                // row of that calendar day.
                loSql.AppendLine("WHERE TO_DATE(TO_CHAR(a.tran_time,'DD-MM-YYYY'),'DD-MM-YYYY') = TO_DATE(:transdate,'DD-MM-YYYY') ");
                loSql.AppendLine("      AND a.firm_no = :firmnumber AND a.code_prefix = :clientcode ");

                loSql.AppendLine("ORDER BY a.transaction_code ");

                String lcCommand = loSql.ToString();

                loLdcommon.moDataadapter = new OracleDataAdapter(lcCommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;

                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loPara01).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loPara02).Value = tcClientcode;

                OracleParameter loDate01 = new OracleParameter("transdate", OracleDbType.Char, 10);
                // The dd-MM-yyyy format must match the 'DD-MM-YYYY' mask in the WHERE clause, and
                // its ten characters exactly fill the CHAR(10) parameter.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loDate01).Value = tdTransactiondate.ToString("dd-MM-yyyy");

                OracleParameter loRefno01 = null;
                if (tnEntirerefno == 0)
                {
                    loRefno01 = new OracleParameter("referencenumber", OracleDbType.Varchar2);
                    // A null reference string is bound as an empty string.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loRefno01).Value = tcReferencenumber ?? "";
                }

                DataTable ltTable = new DataTable();

                //Fill the data in to the dataset
                loLdcommon.moDataadapter.Fill(ltTable);
                // Named "Table" so callers can look it up by that name in the returned DataSet.
                ltTable.TableName = "Table";
                // On success gcErrormessage carries the row count instead of an error, for example
                // "Data:3" for three rows.
                loLdcommon.gcErrormessage = "Data:" + ltTable.Rows.Count.ToString();

                // Closing happens here, and the finally block then disposes the same connection.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                #region ---Disposal
                loPara01?.Dispose();
                loPara02?.Dispose();
                loDate01?.Dispose();
                loRefno01?.Dispose();

                lcCommand = null;
                loSql = null;
                #endregion

                DataSet loDstable = new DataSet();
                // ltTable is not disposed, because the returned DataSet holds it.
                loDstable.Tables.Add(ltTable);
                #endregion

                ltTablemaster?.Dispose();
                return loDstable;

            }
            catch (Exception ex)
            {
                // The exception is passed to ExceptionError with this method's tag, and the caller
                // gets null just as on the other failure paths.
                loLdcommon.ExceptionError(ex, "AC3120Stockrelease", "AC3120 :DAlClient class in Stockrelease function.");
                return null;
            }
            finally
            {
                // ---Memory Disposal
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                // After this gcConn is null, so the same Cliole needs a new open connection before
                // any further call.
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
