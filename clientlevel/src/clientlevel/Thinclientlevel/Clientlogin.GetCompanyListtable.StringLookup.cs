/*
 * Runs one Oracle query for a company list of the firm on loLdcommon and returns it as a
 * DataTable. It checks the connection and process bitness, then builds the query from looked-up
 * fragments with the firm number and the current time written in. It fills a table and records the
 * row count or an error in gcErrormessage. The adapter and connection are disposed and cleared on
 * every exit.
 */
using BLL;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Mail;
using System.Windows.Forms;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Diagnostics;
using System.Data.OleDb;
using EncodedStrings;





namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
		/// <summary>
		/// Returns the table, or null on a closed connection, on a 32-bit process under a 64-bit
		/// OS, or on any exception. ltDatatable is returned only after finally has run.
		/// </summary>
		public DataTable getCompanyListtable(int tnAngleselection, int tnDatasessionid, string tcMainstring, string tcSubstring, Cliole loLdcommon)
        {
			string lcbielev = string.Empty;
			DataTable ltDatatable;
			try
			{
				if (loLdcommon.gcConn.State != ConnectionState.Open)
				{
					loLdcommon.gcErrormessage = StringLookup.GetString(24);
					ltDatatable = null;
					return ltDatatable;
				}
				if (Environment.Is64BitOperatingSystem )
				{
					if(!Environment.Is64BitProcess)
                    {
						loLdcommon.gcErrormessage = StringLookup.GetString(228);
						if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
						ltDatatable = null;
						return ltDatatable;
					}
				}
				lcbielev = StringLookup.GetString(1613163);
				lcbielev += StringLookup.GetString(1613238);
				lcbielev += StringLookup.GetString(1613311);
				lcbielev += StringLookup.GetString(1613392);
				lcbielev += StringLookup.GetString(1613453);
				lcbielev += StringLookup.GetString(1613526);
				lcbielev += StringLookup.GetString(1613607);
				lcbielev += StringLookup.GetString(1613682);
				lcbielev += StringLookup.GetString(1613775);
				lcbielev += StringLookup.GetString(1613876);
				lcbielev += StringLookup.GetString(1613919);
				lcbielev += StringLookup.GetString(1613986);
				lcbielev += StringLookup.GetString(1614105);
				lcbielev = lcbielev + StringLookup.GetString(1614218) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
				lcbielev += StringLookup.GetString(1614281);
				// The two time values come from separate reads of DateTime.Now, each formatted
				// with the same looked-up pattern, so they can differ if the clock crosses a
				// boundary of that pattern between the reads.
				DateTime now = DateTime.Now;
				lcbielev = lcbielev + StringLookup.GetString(1614356) + now.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
				now = DateTime.Now;
				lcbielev = lcbielev + StringLookup.GetString(1614455) + now.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
				loLdcommon.moDataadapter = new OracleDataAdapter(lcbielev, loLdcommon.gcConn);
				DataTable dtTable = new DataTable();
				loLdcommon.moDataadapter.Fill(dtTable);
				loLdcommon.gcErrormessage = StringLookup.GetString(6065) + dtTable.Rows.Count.ToString();
				lcbielev = null;
				ltDatatable = dtTable;
			}
			catch (Exception ex)
			{
				int num = 0;
				// The line number is found by locating a looked-up marker in the stack trace and
				// converting the text six characters past it. With no match, or a match at
				// position 0, num stays 0.
				if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
				{
					if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
					{
						num = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
					}
				}
				loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + num.ToString();
				if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
				// The stack trace, the message built above and the firm number are logged after
				// the connection has been closed.
				loLdcommon.WriteToErrorLog(StringLookup.GetString(1614550), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
				ltDatatable = null;
			}
			finally
			{
				// Each field is disposed and cleared only when it is non-null, and this runs on
				// every exit, including the early returns.
				if (loLdcommon.moDataadapter != null)
				{
					loLdcommon.moDataadapter.Dispose();
					loLdcommon.moDataadapter = null;
				}
				if (loLdcommon.gcConn != null)
				{
					loLdcommon.gcConn.Dispose();
					loLdcommon.gcConn = null;
				}
			}
			return ltDatatable;
		}
    }



}
