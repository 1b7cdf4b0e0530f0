/*
 * Reads rows from an XML file into a DataTable, keeps those whose Source is "PO_RATIO" and whose
 * Offer_sale_qty is nonzero, and writes them to Tvariationbbankit in one array-bound Oracle MERGE
 * inside a transaction. Before that, it checks that the shared connection on loLdcommon is open,
 * that a 64-bit OS is running a 64-bit process, and that the file exists. Any failed check sets
 * gcErrormessage and returns false. Every row is validated before any SQL is sent. The finally
 * block disposes and nulls both the connection and the data adapter on loLdcommon, so gcConn is
 * null after every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using Oracle.ManagedDataAccess.Client;


namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {

        /// <summary>
        /// Returns true when the file was read and either no row qualified or the merge committed.
        /// Returns false on any failed check, or on an exception, which is reported through
        /// ExceptionError. tdPoadate becomes reconDate on every merged row.
        /// </summary>
        public bool setOfferforbuyupdate(string tcPoaxmlfile, Cliole loLdcommon, DateTime tdPoadate)
        {
            // These lists grow together, one entry per qualifying row, and later become the
            // array-bound parameter values, so index i must describe the same row in each of them.
            List<string> oPoanum = new List<string>();
            List<string> oPoacomp = new List<string>();
            List<string> oPoaitem = new List<string>();
            List<string> oProcitem = new List<string>();
            List<string> oRecdSite = new List<string>();
            List<string> oRecdGodown = new List<string>();
            List<double> oRecdQty = new List<double>();

            OracleCommand cmd = loLdcommon.gcConn.CreateCommand();
            Boolean llRecddataimport = false;
            DataTable loPoadata;

            try
            {

                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return false;
                }

                // On a 32-bit OS this check is skipped, and only a 32-bit process on a 64-bit OS
                // is rejected.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return false;
                    }
                }

                if (File.Exists(tcPoaxmlfile) == false)
                {
                    loLdcommon.gcErrormessage = "File does not exists:" + tcPoaxmlfile.Trim();
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return false;
                }
                else
                {
                    loPoadata = new DataTable();
                    // ReadXml infers the columns from the file. A missing column such as Source or
                    // Offer_sale_qty makes the row indexing below throw, and the catch then
                    // returns false.
                    loPoadata.ReadXml(tcPoaxmlfile);
                }

                llRecddataimport = false;

                cmd.CommandType = CommandType.Text;

                OracleTransaction loInsToken;

                // The transaction is started before the loop, so the validation failures below can
                // call Rollback even though no statement has run yet.
                loInsToken = loLdcommon.gcConn.BeginTransaction();

                cmd.Transaction = loInsToken;

                for (int recdRow = 0; recdRow <= (loPoadata.Rows.Count - 1); recdRow++)
                {
                    // Rows whose Source is anything else are skipped without any error.
                    if (Convert.ToString(loPoadata.Rows[recdRow]["Source"]) == "PO_RATIO")
                    {
                        if (Convert.ToDouble(loPoadata.Rows[recdRow]["Offer_sale_qty"]) < 0)
                        {
                            loLdcommon.gcErrormessage = "Negetive Value not Accepted for Offerfor buy Qty";
                            loInsToken.Rollback();
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                                loLdcommon.gcConn.Close();
                            loPoadata?.Dispose();
                            return false;
                        }
                        else if (Convert.ToDouble(loPoadata.Rows[recdRow]["Offer_sale_qty"]) > Math.Abs(Convert.ToDouble(loPoadata.Rows[recdRow]["Allotted_Qty"])))
                        {
                            loLdcommon.gcErrormessage = "Offerfor Buy Qty Cannot be Greater than Allotted Qty";
                            loInsToken.Rollback();
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                                loLdcommon.gcConn.Close();
                            loPoadata?.Dispose();
                            return false;
                        }
                        else if(Convert.ToDouble(loPoadata.Rows[recdRow]["Offer_sale_qty"])!=0)
                        {
                            llRecddataimport = true;
                            // DataTransportLevel_FACT is bound to Comp_Code, and FirmCode is bound
                            // to ProcDetail.
                            oPoacomp.Add(Convert.ToString(loPoadata.Rows[recdRow]["DataTransportLevel_FACT"]));
                            oProcitem.Add(Convert.ToString(loPoadata.Rows[recdRow]["FirmCode"]));
                            oPoaitem.Add(Convert.ToString(loPoadata.Rows[recdRow]["Item_Code"]));
                            oRecdSite.Add(Convert.ToString(loPoadata.Rows[recdRow]["Site_Code"]));
                            oRecdGodown.Add(Convert.ToString(loPoadata.Rows[recdRow]["Source_Wh_Code"]));
                            oRecdQty.Add(Convert.ToDouble(loPoadata.Rows[recdRow]["Offer_sale_qty"]));
                        }
                    }
                }

                // When no row qualified, no SQL runs and no commit happens, yet the method still
                // returns true.
                if (llRecddataimport == true)
                {
                    // The MERGE matches on Comp_code, Item_Code, ProcDetail and Yr_cd. New rows
                    // get the fixed values Doc_Type 'CA' and Batch_No '001'. Matched rows get the
                    // quantity, date, site and warehouse, plus Modi_Date and Modified_By.
                    cmd.CommandText = "Merge into Tvariationbbankit";
                    cmd.CommandText += " using Dual A on (Comp_code=:Comp_Code and Item_Code=:Item_Code and ProcDetail=:ProcDetail and Yr_cd =:Yr_cd)";
                    cmd.CommandText += "  when not matched then ";
                    cmd.CommandText = cmd.CommandText + "  insert (Doc_Type,Offerfor_ReconQty,reconDate,Comp_Code,Item_Code,ProcDetail,Batch_No,Received_At,Recd_Wh,Yr_cd) ";
                    cmd.CommandText += "  values('CA',:Offerfor_ReconQty,:reconDate,:Comp_Code,:Item_Code,:ProcDetail,'001',:Received_At,:Recd_Wh,:Yr_cd)";
                    cmd.CommandText += "  when matched then ";
                    cmd.CommandText += "  update set Offerfor_ReconQty=:Offerfor_ReconQty,reconDate=:reconDate,Received_At=:Received_At,Recd_Wh=:Recd_Wh,";
                    cmd.CommandText += " Modi_Date=sysdate,Modified_By='Round-II'";
                    cmd.CommandText = cmd.CommandText + "   where   Yr_cd=:Yr_cd";
                    cmd.CommandType = CommandType.Text;
                    // Binding by name lets parameters attach regardless of the order they are
                    // added in, and lets :Yr_cd and the other names that appear several times bind
                    // from one parameter.
                    cmd.BindByName = true;
                    // With ArrayBindCount set, one ExecuteNonQuery runs the MERGE once per array
                    // element. For example, three qualifying rows give every parameter a
                    // three-element array.
                    cmd.ArrayBindCount = oPoacomp.Count();

                    OracleParameter rpoano = new OracleParameter("Orderno",OracleDbType.Double);
                    OracleParameter rcomp = new OracleParameter("Comp_Code",OracleDbType.Char,10);
                    OracleParameter ritem = new OracleParameter("Item_Code",OracleDbType.Char,10);
                    OracleParameter rprocitem = new OracleParameter("ProcDetail",OracleDbType.Char,10);
                    OracleParameter rsite = new OracleParameter("Received_At",OracleDbType.Char,10);
                    OracleParameter rgodown = new OracleParameter("Recd_Wh",OracleDbType.Char,12);
                    OracleParameter rqty = new OracleParameter("Offerfor_ReconQty", OracleDbType.Double);
                    OracleParameter ryear = new OracleParameter("Yr_cd", OracleDbType.Varchar2);
                    OracleParameter rpdate = new OracleParameter("reconDate", OracleDbType.Date);

                    rcomp.Value = oPoacomp.ToArray();
                    ritem.Value = oPoaitem.ToArray(); 
                    rprocitem.Value = oProcitem.ToArray(); 
                    rsite.Value = oRecdSite.ToArray();
                    rgodown.Value = oRecdGodown.ToArray();
                    rqty.Value = oRecdQty.ToArray();
                    // Yr_cd and reconDate are the same for every row, so single values are
                    // repeated to match the array length that ArrayBindCount requires.
                    ryear.Value = Enumerable.Repeat(loLdcommon.gcFirmnumber, oPoacomp.Count).ToArray();
                    rpdate.Value = Enumerable.Repeat(tdPoadate, oPoacomp.Count).ToArray();

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(rcomp);
                    cmd.Parameters.Add(ritem);
                    cmd.Parameters.Add(rprocitem);
                    cmd.Parameters.Add(rsite);
                    cmd.Parameters.Add(rgodown);
                    cmd.Parameters.Add(rqty);
                    cmd.Parameters.Add(ryear);
                    cmd.Parameters.Add(rpdate);

                    int lnrow = cmd.ExecuteNonQuery();
                    // All array rows become durable together at this commit.
                    loInsToken.Commit();

                    cmd.Parameters.Clear();
                    cmd?.Dispose();
                    loInsToken?.Dispose();

                    rprocitem.Dispose();
                    ritem.Dispose();
                    rcomp.Dispose();
                    rsite.Dispose();
                    rgodown.Dispose();
                    rqty.Dispose();
                    ryear.Dispose();
                    rpdate.Dispose();
                    rpoano.Dispose();
                }

                // This cleanup also runs when nothing was merged.
                loPoadata?.Dispose();

                oPoanum.Clear();
                oPoacomp.Clear();
                oPoaitem.Clear();
                oProcitem.Clear();
                oRecdSite.Clear();
                oRecdGodown.Clear();
                oRecdQty.Clear();

                return true;
            }
            catch (Exception ex)
            {
                // The exception is reported with the labels "connect" and the method name, and the
                // caller sees only false.
                loLdcommon.ExceptionError(ex, "connect", "setOfferforbuyupdate");             
                return false;
            }
            finally
            {
                // This block runs on every return path, including the early ones that already
                // closed the connection, so loLdcommon loses both its adapter and its connection
                // after each call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
