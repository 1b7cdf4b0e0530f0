/*
 * Wraps one Oracle connection and one data adapter that callers and other classes share through
 * public fields. gcErrormessage serves as the status channel for every call. Initconnection or
 * CCMInitconnection opens the connection and leaves the lookup 6065 success marker in
 * gcErrormessage. The query methods then read through the shared adapter and report row counts or
 * errors in that field. getDashboarddetails disposes and nulls the connection, and Ld_Datatable
 * closes it after one query, so each needs a fresh connect before the next query. WriteToErrorLog
 * records failures in a log file.
 */
using System;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.IO;
using BLL;
using EncodedStrings;

namespace clientlevel
{
	/// <summary>
	/// Other classes, such as EkycData, read and replace these public fields directly, so a call
	/// through one holder changes the state that every holder sees.
	/// </summary>
	public class Cliole: BllDisposable
	{
		/// <summary>
		/// Starts closed. Initconnection and CCMInitconnection replace it with an opened
		/// connection, and getDashboarddetails and OraVfpDiscconect set it to null.
		/// </summary>
		public OracleConnection gcConn = new Oracle.ManagedDataAccess.Client.OracleConnection();
		/// <summary>
		/// gcErrormessage holds the outcome of the last call: the lookup 6065 marker, that marker
		/// plus a row count, "0", or an error text. gcBranchcode is gcBranchid without its first
		/// character.
		/// </summary>
		public string gcErrormessage, gcBranchid, gcBranchcode, gcFirmnumber, gcFinancialyear, gcGlobalonMarket, gcLoginipaddress;
		public DateTime gdlogindate;
		/// <summary>
		/// Shared adapter that each query replaces. getDashboarddetails and
		/// EkycData.UpdateLoginDetails dispose it and set it to null when they finish.
		/// </summary>
		public OracleDataAdapter moDataadapter = new OracleDataAdapter();
		public DataSet moDataset = new DataSet();
#region Initconnection
	/// <summary>
	/// On success it returns gcErrormessage holding the lookup 6065 marker. It returns a message
	/// text for a wrong or absent user id, an empty branch id, a broken connection or an Oracle
	/// error. It returns null when the login IP lookup finds nothing or any other exception occurs.
	/// </summary>
	public string Initconnection(string tcSqlsource, string tcSqluser, string tcSQlpassword, string tcFirmnumber, string tcFinancialyear, string tcExtension, string tcDatadirectory, int tndatasessionid, DateTime tdlogindate, string tcBranchid, bool tlOleclass, string tcIpaddress)
	{
		try
		{
			string strConn = null;
			// The connection string is four lookup fragments placed around the source, the user
			// and the password, in that order.
			strConn = StringLookup.GetString(308120) + tcSqlsource + StringLookup.GetString(308145) + tcSqluser + StringLookup.GetString(308164) + tcSQlpassword + StringLookup.GetString(308185);

			gcConn = new OracleConnection(strConn);
		    gcConn.Open();
		    string strSql = "";
		    DataTable data = new DataTable();

		    strSql = StringLookup.GetString(308240);
		    moDataadapter = new OracleDataAdapter(strSql, gcConn);
		    moDataadapter.Fill(data);

		    // The first row's userid must equal lookup 269184. A mismatch and an empty result both
		    // close the connection and return a message.
		    if (data.Rows.Count != 0)
		    {
                if (Convert.ToString(data.Rows[0]["userid"]) != StringLookup.GetString(269184))
		        {
		            gcErrormessage = "Login Id is wrong. Please contact Administrator";
		            gcConn.Close();

		            data?.Dispose();
                    return gcErrormessage;
		        }
            }
		    else
		    {
		        gcErrormessage = "UserId is not valid. Please contact Admin";
		        gcConn.Close();

		        data?.Dispose();
                return gcErrormessage;
		    }

		    // Firm, financial year and login date are stored before the branch check, so they stay
		    // set even when that check fails.
		    gcFirmnumber = tcFirmnumber;
		    gcFinancialyear = tcFinancialyear;
		    gdlogindate = tdlogindate;

		    // This path returns its message only as the return value and leaves gcErrormessage
		    // unchanged. A null tcBranchid throws here and ends in the general catch, which
		    // returns null.
		    if (string.IsNullOrEmpty(tcBranchid.Trim()))
		    {
		        gcConn.Close();
		        data?.Dispose();

		        return "BranchId Cannot Be Empty. Please contact Admin";
            }

		    gcBranchid = tcBranchid;
		    // Drops the first character; for example H05 gives 05, which getDashboarddetails uses
		    // as its branch filter value.
		    gcBranchcode = tcBranchid.Substring(1);
		    gcGlobalonMarket = StringLookup.GetString(6790);

		    // A Broken state closes the connection and returns a message; any other state passes.
		    if (gcConn.State == ConnectionState.Broken)
		    {
		        gcConn.Close();
		        data?.Dispose();

		        return "Connection state is Broken. Please contact Admin";
		    }

		    var lnSessionId = -1;
		    DataTable ldt = new DataTable();
		    DataTable ldt2 = new DataTable();

		    strSql = "";

		    strSql += " SELECT Loginipaddress";
		    strSql += " FROM   Blowfish1.blow_usermenu";

		    // lnSessionId is fixed at -1, so the filter is always Sessionid = -1.
		    strSql = strSql + " WHERE  Sessionid = " + lnSessionId;

		    moDataadapter = new OracleDataAdapter(strSql, gcConn);
		    moDataadapter.Fill(ldt);

		    if (ldt.Rows.Count > 0)
		    {
		        // Only the first row is read. An empty result closes the connection and returns
		        // null, unlike the earlier checks, which return text.
		        gcLoginipaddress = ldt.Rows[0]["Loginipaddress"].ToString();
		    }
		    else
		    {
		        gcErrormessage = "Error in obtaining Login IpAddress. Please contact Administrator";
		        gcConn.Close();

		        ldt?.Dispose();
		        data?.Dispose();
		        ldt2?.Dispose();

		        return null;
		    }

		    strSql = "";

		    // Its rows are discarded; this query affects the outcome only if it throws, which
		    // sends control to a catch block.
		    strSql += StringLookup.GetString(309201);

            moDataadapter = new OracleDataAdapter(strSql, gcConn);
		    moDataadapter.Fill(ldt2);

		    ldt?.Dispose();
		    data?.Dispose();
		    ldt2?.Dispose();

		    ldt = null;
		    data = null;
		    ldt2 = null;

		    // Callers compare the return value or gcErrormessage with the lookup 6065 marker to
		    // detect success.
		    gcErrormessage = StringLookup.GetString(6065);
		    return gcErrormessage;
		}
		catch (OracleException ex)
		{
		    // Known Oracle error numbers add a fixed explanation. Each text is appended to
		    // whatever gcErrormessage already held, and a null earlier value concatenates as
		    // empty. The caller always gets the same generic return text, while the detail stays
		    // in gcErrormessage.
		    if (ex.Number == 19)
		    {
		        gcErrormessage += " Insufficient Memory Error. Please contact Administrator";
		    }
		    else if (ex.Number == 1005)
		    {
		        gcErrormessage += " System Configuration Error.Please contact Administrator";
		    }
		    else if (ex.Number == 1014 || ex.ErrorCode == 1090)
		    {
		        gcErrormessage += " Lack Of Oracle Network Protocol Error. Please contact Administrator";
		    }
		    else if (ex.Number == 1017)
		    {
		        gcErrormessage += " Invalid Login Id & Password Error";
		    }
		    else if (ex.Number == 1033)
		    {
		        gcErrormessage += " Log in failed. Please contact Administrator";
		    }
		    else if (ex.Number == 1045)
		    {
		        gcErrormessage += " Logon denied";
		    }
		    else if (ex.Number == 1925)
		    {
		        gcErrormessage += " Missing schema privileges error";
		    }
		    else if (ex.Number == 12154)
		    {
		        gcErrormessage += " Invalid Server Configuration";
		    }
		    else if (ex.Number == 12203)
		    {
		        gcErrormessage += " Exception Error in Connecting to Database Server";
		    }
		    else if (ex.Number == 28000)
		    {
		        gcErrormessage += " Your account has been locked-out. Please contact Administrator";
		    }
		    else if (ex.Number == 28001)
		    {
		        gcErrormessage += " Your password has expired. Please contact Administrator";
		    }
		    else if (ex.Number == 28002)
		    {
		        gcErrormessage += " Your password is about to expire. Please contact Administrator";
		    }
		    else
		    {
		        // Numbers not listed append a space and the driver's own message.
		        gcErrormessage = gcErrormessage + " " + ex.Message;
		    }

		    return "Error in connecting to server. Please Contact Administrator.";
		}
	    catch (Exception ex)
	    {
	        // Line number of the failure. When the lookup 6075 pattern matches past the start of
	        // the trace, the text runs from six characters after the lookup 6086 marker to the end
	        // of the trace. That text is converted with Convert.ToInt32.
	        int nError = 0;
	        if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
	        {
	            if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
	            {
	                nError = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
	            }
	        }

	        gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line#: " + nError;
	        // Logged under the fixed tag DBError with the requested firm number, and the method
	        // returns null.
	        WriteToErrorLog("DBError", ex.StackTrace, gcErrormessage, tcFirmnumber, "");

	        return null;
	    }
	}
#endregion Initconnection
#region CCMInitconnection
	/// <summary>
	/// Opens a connection only. It runs no user, branch or IP checks and sets no firm, year or
	/// branch fields, so getDashboarddetails, which reads gcBranchid and gcFinancialyear, needs
	/// Initconnection instead.
	/// </summary>
	public string CCMInitconnection(string tcSqlsource, string tcSqluser, string tcSQlpassword)
	{
		try
		{
		    string strConn = null;
		    strConn = StringLookup.GetString(308120) + tcSqlsource + StringLookup.GetString(308145) + tcSqluser + StringLookup.GetString(308164) + tcSQlpassword + StringLookup.GetString(308185);

		    gcConn = new OracleConnection(strConn);
		    gcConn.Open();

			gcErrormessage = StringLookup.GetString(6065);
			return gcErrormessage;
		}
		catch (OracleException ex)
		{
		    // Same Oracle error mapping as Initconnection, with the same generic return text.
		    if (ex.Number == 19)
		    {
		        gcErrormessage += " Insufficient Memory Error. Please contact Administrator";
		    }
		    else if (ex.Number == 1005)
		    {
		        gcErrormessage += " System Configuration Error.Please contact Administrator";
		    }
		    else if (ex.Number == 1014 || ex.ErrorCode == 1090)
		    {
		        gcErrormessage += " Lack Of Oracle Network Protocol Error. Please contact Administrator";
		    }
		    else if (ex.Number == 1017)
		    {
		        gcErrormessage += " Invalid Login Id & Password Error";
		    }
		    else if (ex.Number == 1033)
		    {
		        gcErrormessage += " Log in failed. Please contact Administrator";
		    }
		    else if (ex.Number == 1045)
		    {
		        gcErrormessage += " Logon denied";
		    }
		    else if (ex.Number == 1925)
		    {
		        gcErrormessage += " Missing schema privileges error";
		    }
		    else if (ex.Number == 12154)
		    {
		        gcErrormessage += " Invalid Server Configuration";
		    }
		    else if (ex.Number == 12203)
		    {
		        gcErrormessage += " Exception Error in Connecting to Database Server";
		    }
		    else if (ex.Number == 28000)
		    {
		        gcErrormessage += " Your account has been locked-out. Please contact Administrator";
		    }
		    else if (ex.Number == 28001)
		    {
		        gcErrormessage += " Your password has expired. Please contact Administrator";
		    }
		    else if (ex.Number == 28002)
		    {
		        gcErrormessage += " Your password is about to expire. Please contact Administrator";
		    }
		    else
		    {
		        gcErrormessage = gcErrormessage + " " + ex.Message;
		    }

		    return "Error in connecting to server. Please Contact Administrator.";
		}
	    catch (Exception ex)
	    {
	        int nError = 0;
	        if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
	        {
	            if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
	            {
	                nError = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
	            }
	        }

	        gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line#: " + nError;
	        // Logged under DBError with an empty firm number, since this method is given none.
	        WriteToErrorLog("DBError", ex.StackTrace, gcErrormessage, "", "");
	        return null;
	    }
	}
#endregion CCMInitconnection
#region getDashboarddetails
	/// <summary>
	/// Fills five tables in this order: Tmppos, ledgerbal, sharebal, Ourstkbal and the table named
	/// by lookup 312582. Callers can index them by position or by name.
	/// </summary>
	public DataSet getDashboarddetails(DateTime tdStartdate, DateTime tdEnddate, string tcClientcode, string tcMargincode, string tcFirmfilter,DateTime tdTranstartdate, DateTime tdTranenddate)
	{
		var loDataset = new DataSet();

		try
		{
		    // gcConn can be null here because this method's own finally block and OraVfpDiscconect
		    // set it to null. This early return still runs the finally block.
		    if (gcConn == null || gcConn.State != ConnectionState.Open)
		    {
		        gcErrormessage = "Connection state is closed. Please contact Admin";
		        return null;
		    }

		    string cWhere = null; 
		    // Quotes are doubled for the client and margin codes only; tcFirmfilter is used as
		    // given.
		    var lcClientcode = EscapeSqlliteral(tcClientcode);
		    var lcMargincode = EscapeSqlliteral(tcMargincode);
		    // Every single quote in tcFirmfilter becomes " In ('", and " )" is appended, so the
		    // caller's quoting decides the IN list that results.
		    var lcFirmfilter = " And A.Firmnumber " + tcFirmfilter.Replace("'", " In ('") + " )";
		    // Dates are written with the current culture's month abbreviation and compared against
		    // Trunc(A.Docdate).
		    var lcStartdate = "  Trunc(A.Docdate) Between to_date('" + tdStartdate.ToString("dd-MMM-yyyy") + "','dd-MM-yyyy')";
		    lcStartdate = lcStartdate + " And to_date('" + tdEnddate.ToString("dd-MMM-yyyy") + "','dd-MM-yyyy')";
		    // Month and year combine into one number, year*100+month; for example month 4 gives
		    // year*100+4. That number is compared starting from the first four characters of
		    // gcFinancialyear.
		    lcStartdate = lcStartdate + " And cast(A.Month as integer)+(cast(A.year as integer)*100) between " + gcFinancialyear.Substring(0, 4);

            var lcBranchfilter = "";
		    // A branch id beginning with H, other than H00, restricts rows to gcBranchcode. H00
		    // and ids with any other first letter see every branch.
		    if (gcBranchid.Substring(0, 1) == "H")
		    {
		        if (gcBranchid != "H00")
		        {
		            lcBranchfilter = " And A.TBranchCode='" + gcBranchcode + "'";
		        }
		    }

		    DataTable loDataTableT = new DataTable { TableName = "Tmppos" };
		    DataTable loDataTableL = new DataTable { TableName = "ledgerbal" };
		    DataTable loDataTableS = new DataTable { TableName = "sharebal" };
		    DataTable loDataTableG = new DataTable { TableName = "Ourstkbal" };

            // Tmppos query, keyed by the client code.
            cWhere = "";
            cWhere = StringLookup.GetString(311059);
            cWhere += StringLookup.GetString(311144);
            cWhere += StringLookup.GetString(311225);
            cWhere += StringLookup.GetString(311318);
            cWhere += StringLookup.GetString(311437);
            cWhere += StringLookup.GetString(311468);
            cWhere += StringLookup.GetString(311626);
            cWhere += StringLookup.GetString(311723);
            cWhere += StringLookup.GetString(311626);
            cWhere += StringLookup.GetString(311836);
            cWhere = cWhere + StringLookup.GetString(311911) + lcFirmfilter;
            cWhere = cWhere + StringLookup.GetString(312014) + lcClientcode + "'" + lcStartdate + StringLookup.GetString(6143) + lcBranchfilter;
            cWhere += StringLookup.GetString(312067);
            cWhere = cWhere + StringLookup.GetString(312190) + gcFinancialyear.Substring(0, 4) + StringLookup.GetString(6143);
            cWhere += StringLookup.GetString(312257);
            cWhere += StringLookup.GetString(312314);

            moDataadapter = new OracleDataAdapter(cWhere, gcConn);
		    moDataadapter.Fill(loDataTableT);

            // ledgerbal uses the same frame, adds lookup 312385 and closes with lookups 312458 and
            // 312531 instead of 312314.
            cWhere = "";
            cWhere = StringLookup.GetString(311059);
            cWhere += StringLookup.GetString(311144);
            cWhere += StringLookup.GetString(311225);
            cWhere += StringLookup.GetString(312385);
            cWhere += StringLookup.GetString(311318);
            cWhere += StringLookup.GetString(311437);
            cWhere += StringLookup.GetString(311468);
            cWhere += StringLookup.GetString(311626);
            cWhere += StringLookup.GetString(311723);
            cWhere += StringLookup.GetString(311626);
            cWhere += StringLookup.GetString(311836);
            cWhere = cWhere + StringLookup.GetString(311911) + lcFirmfilter;
            cWhere = cWhere + StringLookup.GetString(312014) + lcClientcode + "'" + lcStartdate + StringLookup.GetString(6143) + lcBranchfilter;
            cWhere += StringLookup.GetString(312067);
            cWhere = cWhere + StringLookup.GetString(312190) + gcFinancialyear.Substring(0, 4) + StringLookup.GetString(6143);
            cWhere += StringLookup.GetString(312257);
            cWhere += StringLookup.GetString(312458);
            cWhere += StringLookup.GetString(312531);

            moDataadapter = new OracleDataAdapter(cWhere, gcConn);
		    moDataadapter.Fill(loDataTableL);

            // sharebal repeats the Tmppos statement with the margin code in place of the client
            // code.
            cWhere = "";
            cWhere = StringLookup.GetString(311059);
            cWhere += StringLookup.GetString(311144);
            cWhere += StringLookup.GetString(311225);
            cWhere += StringLookup.GetString(311318);
            cWhere += StringLookup.GetString(311437);
            cWhere += StringLookup.GetString(311468);
            cWhere += StringLookup.GetString(311626);
            cWhere += StringLookup.GetString(311723);
            cWhere += StringLookup.GetString(311626);
            cWhere += StringLookup.GetString(311836);
            cWhere = cWhere + StringLookup.GetString(311911) + lcFirmfilter;
            cWhere = cWhere + StringLookup.GetString(312014) + lcMargincode + "'" + lcStartdate + StringLookup.GetString(6143) + lcBranchfilter;
            cWhere += StringLookup.GetString(312067);
            cWhere = cWhere + StringLookup.GetString(312190) + gcFinancialyear.Substring(0, 4) + StringLookup.GetString(6143);
            cWhere += StringLookup.GetString(312257);
            cWhere += StringLookup.GetString(312314);

            moDataadapter = new OracleDataAdapter(cWhere, gcConn);
		    moDataadapter.Fill(loDataTableS);

            // Ourstkbal repeats the ledgerbal statement with the margin code.
            cWhere = "";
            cWhere = StringLookup.GetString(311059);
            cWhere += StringLookup.GetString(311144);
            cWhere += StringLookup.GetString(311225);
            cWhere += StringLookup.GetString(312385);
            cWhere += StringLookup.GetString(311318);
            cWhere += StringLookup.GetString(311437);
            cWhere += StringLookup.GetString(311468);
            cWhere += StringLookup.GetString(311626);
            cWhere += StringLookup.GetString(311723);
            cWhere += StringLookup.GetString(311626);
            cWhere += StringLookup.GetString(311836);
            cWhere = cWhere + StringLookup.GetString(311911) + lcFirmfilter;
            cWhere = cWhere + StringLookup.GetString(312014) + lcMargincode + "'" + lcStartdate + StringLookup.GetString(6143) + lcBranchfilter;
            cWhere += StringLookup.GetString(312067);
            cWhere = cWhere + StringLookup.GetString(312190) + gcFinancialyear.Substring(0, 4) + StringLookup.GetString(6143);
            cWhere += StringLookup.GetString(312257);
            cWhere += StringLookup.GetString(312458);
            cWhere += StringLookup.GetString(312531);

            moDataadapter = new OracleDataAdapter(cWhere, gcConn);
		    moDataadapter.Fill(loDataTableG);

		    DataTable loDataTableC = new DataTable { TableName = StringLookup.GetString(312582) };

            cWhere = "";
            // The fifth query rebuilds the firm, date and branch filters from other lookup
            // fragments and uses the transaction date range.
            lcFirmfilter = StringLookup.GetString(312609) + tcFirmfilter.Replace("'", StringLookup.GetString(312662)) + " )";
            lcStartdate = StringLookup.GetString(312709) + tdTranstartdate.ToString("dd-MMM-yyyy") + "','dd-MM-yyyy')";
            lcStartdate = lcStartdate + StringLookup.GetString(312772) + tdTranenddate.ToString("dd-MMM-yyyy") + "','dd-MM-yyyy')";

            lcBranchfilter = "";
		    if (gcBranchid.Substring(0, 1) == "H")
		    {
		        if (gcBranchid != "H00")
		        {
		            lcBranchfilter = StringLookup.GetString(312835) + gcBranchcode + "'";
		        }
		    }

            cWhere = StringLookup.GetString(312878);
            cWhere += StringLookup.GetString(311225);
            cWhere += StringLookup.GetString(312959);
            cWhere += StringLookup.GetString(313028);
            cWhere += StringLookup.GetString(313117);
            cWhere += StringLookup.GetString(313206);
            cWhere = cWhere + StringLookup.GetString(313309) + lcFirmfilter;
            cWhere += StringLookup.GetString(313408);
            // The first part of the fifth query filters by client code, branch and transaction
            // dates.
            cWhere = cWhere + StringLookup.GetString(313527) + lcClientcode + "'" + lcBranchfilter + StringLookup.GetString(6143) + lcStartdate;
            cWhere += StringLookup.GetString(313578);
            cWhere += StringLookup.GetString(313597);
            cWhere += StringLookup.GetString(313646);
            cWhere += StringLookup.GetString(313711);
            cWhere += StringLookup.GetString(313732);
            cWhere += StringLookup.GetString(313817);
            cWhere += StringLookup.GetString(313912);
            cWhere += StringLookup.GetString(313997);
            cWhere += StringLookup.GetString(314092);
            cWhere += StringLookup.GetString(314187);

            // The second part needs a third set of filters. lcBranchfilter is reassigned only when
            // the branch rule applies; otherwise it keeps its earlier value, which is empty under
            // the same rule.
            lcFirmfilter = StringLookup.GetString(314296) + tcFirmfilter.Replace("'", StringLookup.GetString(314353)) + " )";
            lcStartdate = StringLookup.GetString(314404) + tdTranstartdate.ToString("dd-MMM-yyyy") + "','dd-MM-yyyy')";
            lcStartdate = lcStartdate + StringLookup.GetString(314471) + tdTranenddate.ToString("dd-MMM-yyyy") + "','dd-MM-yyyy')";

            cWhere = cWhere + StringLookup.GetString(314538) + lcFirmfilter;
            cWhere += StringLookup.GetString(314645);

		    if (gcBranchid.Substring(0, 1) == "H")
		    {
		        if (gcBranchid != "H00")
		        {
		            lcBranchfilter = StringLookup.GetString(314768) + gcBranchcode + "'";
		        }
		    }

            cWhere = cWhere + StringLookup.GetString(314815) + lcClientcode + "'" + lcBranchfilter + StringLookup.GetString(6143) + lcStartdate;
            cWhere += StringLookup.GetString(313578);
            cWhere += StringLookup.GetString(314870);
            cWhere += StringLookup.GetString(313646);

            moDataadapter = new OracleDataAdapter(cWhere, gcConn);
		    moDataadapter.Fill(loDataTableC);

		    loDataset.Tables.Add(loDataTableT);
		    loDataset.Tables.Add(loDataTableL);
		    loDataset.Tables.Add(loDataTableS);
		    loDataset.Tables.Add(loDataTableG);
		    loDataset.Tables.Add(loDataTableC);

		    // Only Tmppos rows are counted into the status.
		    gcErrormessage = StringLookup.GetString(6065) + loDataTableT.Rows.Count;

		    if (gcConn.State == ConnectionState.Open)
		    {
		        gcConn.Close();
		    }

		    cWhere = null;
		    return loDataset;
		}
		catch (Exception ex)
		{
		    int nError = 0;
		    if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
		    {
		        if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
		        {
		            nError = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
		        }
		    }

            gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line#: " + nError;
		    if (gcConn.State == ConnectionState.Open)
		    {
		        gcConn.Close();
		    }
		    WriteToErrorLog(StringLookup.GetString(314923), ex.StackTrace, gcErrormessage, gcFirmnumber, tcClientcode);
		    return null;
		}
		finally
		{
		    // Runs after both return paths, so this Cliole needs a new Initconnection before its
		    // next query.
		    moDataadapter?.Dispose();
		    moDataadapter = null;

            gcConn?.Dispose();
		    gcConn = null;
		}
	}

	/// <summary>
	/// Doubles single quotes and passes null through; for example A'B becomes A''B.
	/// </summary>
	private static string EscapeSqlliteral(string tcValue)
	{
	    return tcValue == null ? null : tcValue.Replace("'", "''");
	}
#endregion getDashboarddetails
#region getstockexchangecode
	/// <summary>
	/// Maps a trimmed operation type to a market code. Single letters go through the switch cases,
	/// and other codes through the lookup comparisons in default. Anything unmatched yields an
	/// empty string, still with gcErrormessage "0".
	/// </summary>
	public string getstockexchangecode(string tcOperationtype)
	{
		string cMarketcode = null;
		try
		{ 
		    var lcOperationtype = tcOperationtype.Trim();
		    switch (lcOperationtype)
		    {
                case "B":
                    cMarketcode = StringLookup.GetString(315007);
                    break;
                case "N":
                    cMarketcode = StringLookup.GetString(315028);
                    break;
                case "C":
                    cMarketcode = StringLookup.GetString(315049);
                    break;
                case "A":
                    cMarketcode = StringLookup.GetString(315070);
                    break;
                case "P":
                    cMarketcode = StringLookup.GetString(315091);
                    break;
                case "O":
                    cMarketcode = StringLookup.GetString(315112);
                    break;
                case "I":
                    cMarketcode = StringLookup.GetString(315175);
                    break;
                case "G":
                    cMarketcode = StringLookup.GetString(315196);
                    break;
                case "S":
                    cMarketcode = StringLookup.GetString(315217);
                    break;
                case "H":
                    cMarketcode = StringLookup.GetString(315238);
                    break;
                case "D":
                    cMarketcode = StringLookup.GetString(315259);
                    break;
                case "X":
                    cMarketcode = StringLookup.GetString(315301);
                    break;
                case "Z":
                    cMarketcode = StringLookup.GetString(315322);
                    break;
                case "M":
                    cMarketcode = StringLookup.GetString(315343);
                    break;
                case "U":
                    cMarketcode = StringLookup.GetString(315385);
                    break;
                case "E":
                    cMarketcode = StringLookup.GetString(315427);
                    break;
                default:
                    // Several of these share a result with a switch case. Lookups 314982, 314992
                    // and 315002 give the same value as M, and 314977 gives the same value as N.
                    if (lcOperationtype == StringLookup.GetString(314962))
                    {
                        cMarketcode = StringLookup.GetString(315133);
                    }
                    else if (lcOperationtype == StringLookup.GetString(314967))
                    {
                        cMarketcode = StringLookup.GetString(315154);
                    }
                    else if (lcOperationtype == StringLookup.GetString(314972))
                    {
                        cMarketcode = StringLookup.GetString(315280);
                    }
                    else if (lcOperationtype == StringLookup.GetString(314977))
                    {
                        cMarketcode = StringLookup.GetString(315028);
                    }
                    else if (lcOperationtype == StringLookup.GetString(314982))
                    {
                        cMarketcode = StringLookup.GetString(315343);
                    }
                    else if (lcOperationtype == StringLookup.GetString(314987))
                    {
                        cMarketcode = StringLookup.GetString(315364);
                    }
                    else if (lcOperationtype == StringLookup.GetString(314992))
                    {
                        cMarketcode = StringLookup.GetString(315343);
                    }
                    else if (lcOperationtype == StringLookup.GetString(314997))
                    {
                        cMarketcode = StringLookup.GetString(315406);
                    }
                    else if (lcOperationtype == StringLookup.GetString(315002))
                    {
                        cMarketcode = StringLookup.GetString(315343);
                    }
                    else
                    {
                        cMarketcode = "";
                    }
                    break;
            }

		    // "0" marks success here, not the lookup 6065 marker used by the connect and query
		    // methods.
		    gcErrormessage = "0";
		    return cMarketcode;

		}
		catch (Exception ex)
		{
		    int nError = 0;

		    if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
		    {
		        if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
		        {
		            nError = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
		        }
		    }

		    gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line#: " + nError;

            if (gcConn.State == ConnectionState.Open)
		    {
		        gcConn.Close();
		    }

		    WriteToErrorLog("StkXchg", ex.StackTrace, gcErrormessage, gcFirmnumber, "");
		    // A null tcOperationtype fails at Trim and ends here, so the method returns null.
		    cMarketcode = null;
        }
	    return cMarketcode;
	}
#endregion getstockexchangecode
#region OraVfpDiscconect
	/// <summary>
	/// Closes and drops the connection, sets gcErrormessage to "0", and leaves the object needing
	/// Initconnection before another query.
	/// </summary>
	public void OraVfpDiscconect()
	{
		try
		{
		    if (gcConn.State == ConnectionState.Open)
		    {
		        gcConn.Close();
		    }

		    gcConn = null;
		    gcErrormessage = "0";
		}
		catch (Exception ex)
		{
		    int nError = 0;
		    if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
		    {
		        if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
		        {
		            nError = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
		        }
		    }
		    gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line#: " + nError;
		    WriteToErrorLog("OlEDisconnect", ex.StackTrace, gcErrormessage, gcFirmnumber, "");
		}
	}
#endregion OraVfpDiscconect
#region Ld_Datatable
	/// <summary>
	/// Runs the given SQL text on the open connection and closes the connection right after. A
	/// second call therefore returns null unless the connection is opened again. Success leaves the
	/// marker plus the row count in gcErrormessage.
	/// </summary>
	public DataTable Ld_Datatable(string lcSqlstring)
	{
		try
		{
		    var loDataTable = new DataTable();
		    var paOrDcLient = new OracleDataAdapter();

		    if (gcConn.State == ConnectionState.Open)
		    {
		        paOrDcLient = new OracleDataAdapter(lcSqlstring, gcConn);
		        paOrDcLient.Fill(loDataTable);

                if (gcConn.State == ConnectionState.Open)
		        {
		            gcConn.Close();
		        }

		        gcErrormessage = StringLookup.GetString(6065) + loDataTable.Rows.Count;

		        paOrDcLient?.Dispose();
		        paOrDcLient = null;

		        return loDataTable;
		    }

		    gcErrormessage = "Connection State is Close. Please contact Administrator";

		    paOrDcLient?.Dispose();
		    paOrDcLient = null;

		    return null;
		}
		catch (Exception ex)
		{
		    int nError = 0;
		    if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
		    {
		        if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
		        {
		            nError = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
		        }
		    }

		    gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line#: " + nError;

            if (gcConn.State == ConnectionState.Open)
		    {
		        gcConn.Close();
		    }

		    // The SQL text is logged in the client code slot.
		    WriteToErrorLog(StringLookup.GetString(315647),ex.StackTrace, gcErrormessage, gcFirmnumber, lcSqlstring); 
		    return null;
		}

	}
#endregion Ld_Datatable
#region Writetologfile
	/// <summary>
	/// Callers in this document pass a module tag first and the full message third. In the file the
	/// tag therefore appears under Error Message and the message under Error Title.
	/// </summary>
	public void WriteToErrorLog(string tcMessage, string tcStkTrace, string tcTitle, string tcFirmnumber, string tcClientcode)
	{
		FileStream fs = null;
		StreamWriter m_streamWriter = null;
		try
		{
		    //this checks for the folder existence 
		    var cLogdir = AppDomain.CurrentDomain.BaseDirectory;
		    var dirExist = Directory.Exists(cLogdir + StringLookup.GetString(315672)); 

		    if (!dirExist)
		    {
		        DirectoryInfo di = Directory.CreateDirectory(cLogdir + StringLookup.GetString(315672));
		    }

		    // Opening with OpenOrCreate and closing at once creates the file when it is absent, so
		    // the append below always finds an existing file.
		    fs = new FileStream(cLogdir + StringLookup.GetString(315689), FileMode.OpenOrCreate, FileAccess.ReadWrite);
		    m_streamWriter = new StreamWriter(fs); // used to write the information to the files
		    m_streamWriter.Close();
		    fs.Close();

		    var machineName = System.Environment.MachineName;
		    var processors = System.Environment.ProcessorCount;
		    var os = System.Environment.OSVersion.ToString();
		    var workingSet = System.Environment.WorkingSet;
		    var hasShutDownStarted = System.Environment.HasShutdownStarted;
		    var userName = System.Environment.UserName;

		    // FileShare.ReadWrite lets other handles read or write the file while this block is
		    // written.
		    fs = new FileStream(cLogdir + StringLookup.GetString(315689), FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
		    m_streamWriter = new StreamWriter(fs); // used to write the information to the files
		    m_streamWriter.WriteLine("********************************************************");
		    m_streamWriter.WriteLine("Client Code:" + tcClientcode);
		    m_streamWriter.WriteLine("Error Title:" + tcTitle);
		    m_streamWriter.WriteLine("Error Message:" + tcMessage);
		    m_streamWriter.WriteLine("Error Stacktrace:" + tcStkTrace);
		    m_streamWriter.WriteLine("Error Machine Name:" + machineName);
		    m_streamWriter.WriteLine("Error Processors:" + processors.ToString());
		    m_streamWriter.WriteLine("Error OS:" + os);
		    m_streamWriter.WriteLine("Error WorkingSet:" + workingSet.ToString());
		    // Prints lookup 6787 when shutdown has started and lookup 6790 otherwise.
		    m_streamWriter.WriteLine("Error HasShutDownStarted:" + (hasShutDownStarted ? StringLookup.GetString(6787) : StringLookup.GetString(6790)));
		    m_streamWriter.WriteLine("Error UserName:" + userName);
		    m_streamWriter.WriteLine("Server Time:" + DateTime.Now.ToString());
		    // Reads gcConn.State, so gcConn must still be set when this is called.
		    m_streamWriter.WriteLine("Error Connection State:" + gcConn.State.ToString());
		    m_streamWriter.WriteLine("********************************************************");

		    m_streamWriter.Close();
		    fs.Close();


		    m_streamWriter?.Dispose();
		    fs?.Dispose();
		    fs = null;
		    m_streamWriter = null;
		}
		catch (Exception ex)
		{
		    // Errors here are not logged again. The message goes to gcErrormessage, and the
		    // connection and any open writer or stream are closed.
		    int nError = 0;
		    if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
		    {
		        if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
		        {
		            nError = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
		        }
		    }

		    gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line#: " + nError;

		    if (gcConn.State == ConnectionState.Open)
		    {
		        gcConn.Close();
		    }

		    if (m_streamWriter != null)
		    {
		        m_streamWriter.Close();
		    }

		    if (fs != null)
		    {
		        fs.Close();
		    }
		}
	}
#endregion Writetologfile
	}
}
