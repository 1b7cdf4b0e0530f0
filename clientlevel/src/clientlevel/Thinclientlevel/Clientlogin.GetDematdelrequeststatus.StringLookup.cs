/*
 * Builds a query from numbered text pieces plus the firm number, end date and client filter, runs
 * it over the caller's open Oracle connection and returns the rows as a DataTable. The Cliole
 * object carries shared state both ways: it provides the connection and firm number, and it
 * receives the result or error text in gcErrormessage. Every path returns null on failure. Every
 * path also disposes and clears both the adapter and the connection, so the caller must assign a
 * new connection before the next call.
 */
#pragma warning disable 1591

namespace clientlevel.Thinclientlevel
{
	public class Clientlogin : BLL.BllDisposable
	{
		public System.Data.DataTable getDematdelrequeststatus(int tnAngleselection, System.DateTime tdEnddate, Cliole loLdcommon, string tcClientfilter)
		{
			string loSql;

			try
			{
				// The method never opens the connection itself. If it is closed it returns null,
				// and the finally block still disposes it.
				if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
				{
					loLdcommon.gcErrormessage = "Connection not open";
					return null;
				}

				// A 32-bit process on a 64-bit system is refused before any query runs. The
				// connection is closed and null is returned with a message.
				if (System.Environment.Is64BitOperatingSystem == true && System.Environment.Is64BitProcess == false)
				{
					loLdcommon.gcErrormessage = "Contact administrator, You are running 32 bit version on 64 bit operating system, Please avoid using Exe version..Thanks";
					if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
					{
						loLdcommon.gcConn.Close();
					}
					return null;
				}

				loSql = string.Empty;

				loSql = loSql + EncodedStrings.StringLookup.GetString(1965366);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1965471);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1965576);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1965673);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1965764);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1965869);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1965954);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966063);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966160);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966249);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966350);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966443);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966552);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966657);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966762);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966879);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1966976);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967073);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967198);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967283);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967368);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967461);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967574);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1627374);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967649);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967772);
				// The firm number and later the client filter are placed between two lookup pieces
				// without changes. A filter must therefore already be valid query text.
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967889) + loLdcommon.gcFirmnumber + EncodedStrings.StringLookup.GetString(893);
				// The end date is written as text using a format string that also comes from the
				// lookup.
				loSql = loSql + EncodedStrings.StringLookup.GetString(1967962) + tdEnddate.ToString(EncodedStrings.StringLookup.GetString(90250)) + EncodedStrings.StringLookup.GetString(433164);

				loSql = loSql + EncodedStrings.StringLookup.GetString(1968061) + tcClientfilter + EncodedStrings.StringLookup.GetString(893);

				loSql = loSql + EncodedStrings.StringLookup.GetString(465310);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1968140);
				loSql = loSql + EncodedStrings.StringLookup.GetString(1968223);

				// The adapter is stored on loLdcommon rather than in a local variable, so the
				// finally block can dispose it.
				loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(loSql, loLdcommon.gcConn);
				System.Data.DataTable loDatatable = new System.Data.DataTable();
				loLdcommon.moDataadapter.Fill(loDatatable);

				if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
				{
					loLdcommon.gcConn.Close();
				}
				loSql = null;

				// On success gcErrormessage holds a lookup prefix followed by the row count. For
				// example, 12 rows appends "12".
				loLdcommon.gcErrormessage = EncodedStrings.StringLookup.GetString(6065) + loDatatable.Rows.Count.ToString();
				return loDatatable;
			}
			catch (System.Exception loExcep)
			{
				// lnErrorid stays 0 unless "line" appears in the stack trace past position 0. In
				// that case the text six characters after a looked-up marker is converted to the
				// number.
				int lnErrorid = 00;
				if ((System.Text.RegularExpressions.Regex.IsMatch(loExcep.StackTrace, "line")))
				{
					if ((System.Text.RegularExpressions.Regex.Match(loExcep.StackTrace, "line").Index > 0))
					{
						lnErrorid = System.Convert.ToInt32(loExcep.StackTrace.Substring(((loExcep.StackTrace.IndexOf(EncodedStrings.StringLookup.GetString(6086), 0)) + 6)));
					}
				}
				loLdcommon.gcErrormessage = "Error : " + loExcep.Message + System.Environment.NewLine + "Function Name :" + System.Reflection.MethodBase.GetCurrentMethod().Name + System.Environment.NewLine + "Error Line Number :" + lnErrorid.ToString();
				if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
				{
					loLdcommon.gcConn.Close();
				}

				// The log call passes the method name, the stack trace, the built message, the
				// firm number and the fixed code "421".
				loLdcommon.WriteToErrorLog("getDematdelrequeststatus", loExcep.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "421");

				return null;
			}
			finally
			{
				loLdcommon.moDataadapter.Dispose();
				loLdcommon.moDataadapter = null;
				loLdcommon.gcConn.Dispose();
				loLdcommon.gcConn = null;
			}

		}
	}
}
