/*
 * Loads a DataTable through the Oracle connection held on the shared loLdcommon object, building
 * one of two SQL texts from the absolute value of tnAngleselection and filtering by branch code
 * (and, for selection 2, also by firm number). Success and failure details are reported through
 * loLdcommon.gcErrormessage, and a null return signals failure. Whatever path is taken, the
 * finally block disposes and nulls both the data adapter and the connection, so the caller must
 * supply a fresh open connection before each call.
 */
#pragma warning disable 1591

namespace NewEkyc {
  /// <summary>
  /// EkycData
  /// </summary>
  public partial class EkycData : global::BLL.BllDisposable
  {
    public global::System.Data.DataTable getFamilymaster(int tnAngleselection, clientlevel.Cliole loLdcommon, string tcBranchcode)
    {
      string lcSql = string.Empty;
      try
      {
        // The connection must already be open; this method never opens one itself.
        if (loLdcommon.gcConn.State != global::System.Data.ConnectionState.Open)
        {
    loLdcommon.gcErrormessage   = EncodedStrings.StringLookup.GetString(24) ; return null;
        }
        // A 32-bit process on a 64-bit OS is rejected before any query runs.
        if (global::System.Environment.Is64BitOperatingSystem && !global::System.Environment.Is64BitProcess)
        {
          loLdcommon.gcErrormessage = EncodedStrings.StringLookup.GetString(228);
          if (loLdcommon.gcConn.State == global::System.Data.ConnectionState.Open)
          loLdcommon.gcConn.Close();
          return null;
        }
        // Abs makes -1 and 1 pick the same query. Any other value leaves lcSql empty. For
        // int.MinValue, Abs throws OverflowException, which the catch turns into a null result.
        switch (global::System.Math.Abs(tnAngleselection))
        {
          case 1:
            lcSql = EncodedStrings.StringLookup.GetString(159125) ;
            lcSql += EncodedStrings.StringLookup.GetString(159198) ;
            lcSql += EncodedStrings.StringLookup.GetString(159368) ;
            // The branch code is embedded as a literal, with single quotes doubled by
            // EscapeSqlLiteral, so O'Neil becomes O''Neil.
            lcSql = lcSql+EncodedStrings.StringLookup.GetString(159427) + EscapeSqlLiteral(tcBranchcode) + EncodedStrings.StringLookup.GetString(159474) ;
            break;
          case 2:
            lcSql = EncodedStrings.StringLookup.GetString(159125) ;
            lcSql += EncodedStrings.StringLookup.GetString(159529) ;
            lcSql = lcSql+EncodedStrings.StringLookup.GetString(159634) + EscapeSqlLiteral(global::System.Convert.ToString(loLdcommon.gcFirmnumber)) + EncodedStrings.StringLookup.GetString(25558) ;
            lcSql = lcSql+EncodedStrings.StringLookup.GetString(159723) + EscapeSqlLiteral(tcBranchcode) + EncodedStrings.StringLookup.GetString(893) ;
            break;
        }
        loLdcommon.moDataadapter = new global::Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSql, loLdcommon.gcConn);
        global::System.Data.DataTable foTable = new global::System.Data.DataTable();
        int lnCount = loLdcommon.moDataadapter.Fill(foTable);
        if (loLdcommon.gcConn.State == global::System.Data.ConnectionState.Open)
        loLdcommon.gcConn.Close();
        // On success the message holds a looked-up prefix followed by the row count, so a 3-row
        // table appends 3.
        loLdcommon.gcErrormessage   = EncodedStrings.StringLookup.GetString(6065) + foTable.Rows.Count;
        lcSql = null;
        return foTable;
      }
      catch (global::System.Exception ex)
      {
        global::System.String lcSql1=string.Empty;
        if (global::System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, EncodedStrings.StringLookup.GetString(6075) ) && global::System.Text.RegularExpressions.Regex.Match(ex.StackTrace, EncodedStrings.StringLookup.GetString(6075)).Index>0)
        lcSql1 = global::System.Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(EncodedStrings.StringLookup.GetString(6086), 0) + 6));
        loLdcommon.gcErrormessage = EncodedStrings.StringLookup.GetString(42274) + ex.Message + global::System.Environment.NewLine + EncodedStrings.StringLookup.GetString(42321) + global::System.Reflection.MethodBase.GetCurrentMethod().Name+ EncodedStrings.StringLookup.GetString(157103) + lcSql1;
        // lcSql still holds the text built so far, so the log records the query that was being
        // run.
        loLdcommon.WriteToErrorLog(EncodedStrings.StringLookup.GetString(159766), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
        if (loLdcommon.gcConn.State == global::System.Data.ConnectionState.Open)
        loLdcommon.gcConn.Close();
        return null;
      }
      finally
      {
        // This also runs after the early returns above, so even a rejected call leaves gcConn
        // disposed and null.
        if (loLdcommon.moDataadapter != null)
        loLdcommon.moDataadapter.Dispose();
        loLdcommon.moDataadapter = null;
        if (loLdcommon.gcConn != null)
        loLdcommon.gcConn.Dispose();
        loLdcommon.gcConn = null;
      }
    }

    private static string EscapeSqlLiteral(string tcValue)
    {
      // Null passes through unchanged, and the concatenation then adds nothing in its place.
      return tcValue == null ? null : tcValue.Replace("'", "''");
    }
  }
}
