/*
 * Runs a stored procedure call on an Oracle connection held by a shared Cliole object and returns
 * the company rows it yields as a DataTable. The method checks that the connection is open and
 * that the process is 64-bit, builds an anonymous PL/SQL block, binds the parameters by name and
 * fills a table from the returned cursor. Status and errors go back through the object's
 * gcErrormessage. The finally block disposes both the adapter and the connection, so the caller
 * must supply a newly opened connection for every call.
 */
using System;
using System.Data;
using System.Web;
using Oracle.ManagedDataAccess.Client;
using System.Data.Odbc;
using System.Diagnostics;
using Microsoft.VisualBasic;
using LocalFunctions;
using BLL;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {

        /// <summary>
        /// Returns null on any failure, with the reason left in gcErrormessage; null string
        /// arguments are sent as database NULL.
        /// </summary>
        public DataTable getCompanyListtable(int tnAngleselection, int tnDatasessionid, string tcMainstring, string tcSubstring, Cliole loLdcommon)
        {

            string lcSqlcommand = string.Empty;

            try
            {
                // An early return here still reaches the finally block, which disposes the
                // connection.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                { loLdcommon.gcErrormessage = ConnectionClosedMessage; return null; }

                // Only a 32-bit process on a 64-bit OS is refused; a 64-bit process, or any
                // process on a 32-bit OS, goes on.
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                lcSqlcommand = "Begin ";
                lcSqlcommand = lcSqlcommand + "  :Message := ''; ";
                lcSqlcommand = lcSqlcommand + "  Apps2.ClientLevelPkg.FillCompanyList(";
                lcSqlcommand = lcSqlcommand + "   P_Inyear       => 0, ";
                lcSqlcommand = lcSqlcommand + "   P_Mainstring   => :Mainstring, ";
                lcSqlcommand = lcSqlcommand + "   P_Substring    => :Substring, ";
                lcSqlcommand = lcSqlcommand + "   P_Credencystaff=> 'N', ";
                lcSqlcommand = lcSqlcommand + "   P_Datasessionid => :Datasessionid, ";
                lcSqlcommand = lcSqlcommand + "   P_Angleselection=> :Angleselection, ";
                lcSqlcommand = lcSqlcommand + "   P_Cursorselect => :Curnameprofile, ";
                lcSqlcommand = lcSqlcommand + "   P_Poerrorm     => ' ', ";
                lcSqlcommand = lcSqlcommand + "   P_Successful   => ' ', ";
                lcSqlcommand = lcSqlcommand + "   P_Sxmlstring   => :Sxmlstring, ";
                lcSqlcommand = lcSqlcommand + "   P_Firmnumber   => :Firmnumber, ";
                lcSqlcommand = lcSqlcommand + "   P_Wsqlcommand  => ' ', ";
                // The current date and time are written into the command text as literals rather
                // than bound; the date is built as dd/MM/yyyy to match the DD/MM/YYYY mask.
                lcSqlcommand = lcSqlcommand + $"  P_Currentdate  => to_date('{DateTime.Now.ToString("dd/MM/yyyy")}','DD/MM/YYYY'), ";
                lcSqlcommand = lcSqlcommand + $"  P_Currenttime  => '{DateTime.Now.ToString("HH:mm:ss")}'); ";
                lcSqlcommand = lcSqlcommand + "End;";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                // Name binding is required because the parameters are added in a different order
                // than their placeholders appear, with Firmnumber added first but used last.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Firmnumber", OracleDbType.Varchar2).Value = (object)loLdcommon.gcFirmnumber ?? DBNull.Value;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Message", OracleDbType.Varchar2, 4000).Direction = ParameterDirection.Output;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Mainstring", OracleDbType.Varchar2).Value = (object)tcMainstring ?? DBNull.Value;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Substring", OracleDbType.Varchar2).Value = (object)tcSubstring ?? DBNull.Value;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Datasessionid", OracleDbType.Int32).Value = tnDatasessionid;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Angleselection", OracleDbType.Int32).Value = tnAngleselection;
                // Fill reads its rows from this output ref cursor opened by the procedure.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Curnameprofile", OracleDbType.RefCursor).Direction = ParameterDirection.Output;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Sxmlstring", OracleDbType.Varchar2).Value = DBNull.Value;
                DataTable odt = new DataTable();
                loLdcommon.moDataadapter.Fill(odt);
                // On success gcErrormessage holds the row count, for example "Number of records:3"
                // for three rows.
                loLdcommon.gcErrormessage = "Number of records:" + odt.Rows.Count.ToString();
                lcSqlcommand = null;
                return odt;
            }
            catch (Exception ex)
            {
                // Passes the command text built so far for logging; it is still empty if the
                // failure came before the block was built.
                loLdcommon.ExceptionError(ex, "Process error clientlevel/ClientLogin/getCompanyListtable", lcSqlcommand);
                return null;
            }
            finally
            {
                // These run on success, failure and early return, so the shared object never keeps
                // a live adapter or connection.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }

        }

    }
}
