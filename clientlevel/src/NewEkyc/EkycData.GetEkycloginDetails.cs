/*
 * Reads e-KYC login detail rows for one of three options into a single DataTable, using the shared
 * Oracle connection on clientlevel.Cliole. getEkycloginDetails builds the SELECT text from
 * resource fragments and adds optional filters for form code, user, client status, request dates,
 * pending state, firm number and current stage. It then fills the table through an adapter stored
 * on the same object. The current stage is passed as a bind parameter, while the other values are
 * quote-escaped into the text. A blank tcCallingfrom means the connection is closed, disposed and
 * set to null before returning, as in getEkycData.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Security.Cryptography;

namespace NewEkyc
{
  public partial class EkycData : BLL.BllDisposable
  {
    /// <summary>
    /// Returns null when the connection is not open or the query fails, with gcErrormessage set;
    /// otherwise it returns the filled table. Only tnAngleselection 2 with tnoption 1 to 3 builds a
    /// query, and any other combination leaves the command text empty when the adapter is filled.
    /// For options 1 to 3, tcpendingtoacopen must not be null, because ToString is called on it.
    /// </summary>
    public DataTable getEkycloginDetails(
      clientlevel.Cliole loLdcommon,
      int tnAngleselection,
      int tnoption,
      string tcUserid,
      string tcClientstatus,
      string tcFormcode,
      string tdStartequestdate,
      string tdEndrequestdate,
      string tcpendingtoacopen,
      string tcCurrentstage,
      string tcFirmnumber = "",
      string tcCallingfrom = "")
    {
      string selectCommandText = string.Empty;
      // Stays null unless a current-stage filter is built; its presence later decides whether the
      // command gets BindByName and a parameter.
      OracleParameter currentStageParameter = null;
      DataTable ekyclogindetails = new DataTable();
      if (loLdcommon.gcConn.State != ConnectionState.Open)
      {
        loLdcommon.gcErrormessage = EkycData.ConnectionNotOpenMessage;
        return null;
      }
      try
      {
        if (tnAngleselection == 2)
        {
          switch (tnoption)
          {
            case 1:
              // Option 1 builds its base query from fragments in this fixed order. Fragment 62985
              // appears twice, so removing or reordering a line changes the SQL.
              selectCommandText = Resources.StringDecoder.ReadResourceString(60116);
              selectCommandText += Resources.StringDecoder.ReadResourceString(60195);
              selectCommandText += Resources.StringDecoder.ReadResourceString(60278);
              selectCommandText += Resources.StringDecoder.ReadResourceString(60365);
              selectCommandText += Resources.StringDecoder.ReadResourceString(60442);
              selectCommandText += Resources.StringDecoder.ReadResourceString(60521);
              selectCommandText += Resources.StringDecoder.ReadResourceString(60713);
              selectCommandText += Resources.StringDecoder.ReadResourceString(60917);
              selectCommandText += Resources.StringDecoder.ReadResourceString(61137);
              selectCommandText += Resources.StringDecoder.ReadResourceString(61373);
              selectCommandText += Resources.StringDecoder.ReadResourceString(61593);
              selectCommandText += Resources.StringDecoder.ReadResourceString(61817);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62037);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62124);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62211);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62270);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62323);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62402);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62503);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62641);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62849);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62985);
              selectCommandText += Resources.StringDecoder.ReadResourceString(63090);
              selectCommandText += Resources.StringDecoder.ReadResourceString(63197);
              selectCommandText += Resources.StringDecoder.ReadResourceString(62985);
              selectCommandText += Resources.StringDecoder.ReadResourceString(63335);
              selectCommandText += Resources.StringDecoder.ReadResourceString(63507);
              selectCommandText += Resources.StringDecoder.ReadResourceString(63590);
              selectCommandText += Resources.StringDecoder.ReadResourceString(63695);
              selectCommandText += Resources.StringDecoder.ReadResourceString(63818);
              selectCommandText += Resources.StringDecoder.ReadResourceString(63941);
              selectCommandText += Resources.StringDecoder.ReadResourceString(64085);
              if (!string.IsNullOrEmpty(tcFormcode))
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64192) + tcFormcode.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
              if (!string.IsNullOrEmpty(tcUserid))
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64267) + tcUserid.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
              if (!string.IsNullOrEmpty(tcCurrentstage))
              {
                // The stage value goes in as the :pCurrentstage bind variable rather than into the
                // text, so it needs no quote escaping.
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64350) + ":pCurrentstage";
                currentStageParameter = new OracleParameter("pCurrentstage", tcCurrentstage);
              }
              // Unlike options 2 and 3, option 1 also replaces one resource text in the client
              // status with another after doubling its quotes, the same rewrite getEkycData uses.
              if (!string.IsNullOrEmpty(tcClientstatus))
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64431) + tcClientstatus.Replace("'", "''").Replace(Resources.StringDecoder.ReadResourceString(51837), Resources.StringDecoder.ReadResourceString(64522)) + Resources.StringDecoder.ReadResourceString(64529);
              // The date range is added only when both ends are given; a single date adds no date
              // filter. Each date is trimmed, quote-escaped and inserted as text between the
              // fragments.
              if (!string.IsNullOrEmpty(tdStartequestdate) && !string.IsNullOrEmpty(tdEndrequestdate))
              {
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64534) + tdStartequestdate.ToString().Trim().Replace("'", "''") + Resources.StringDecoder.ReadResourceString(64724);
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64757) + tdEndrequestdate.ToString().Trim().Replace("'", "''") + Resources.StringDecoder.ReadResourceString(64724);
              }
              // The trimmed flag is compared with resource 6717. On a match two fixed fragments
              // are appended; any other value adds nothing.
              if (tcpendingtoacopen.ToString().Trim() == Resources.StringDecoder.ReadResourceString(6717))
              {
                selectCommandText += Resources.StringDecoder.ReadResourceString(64947);
                selectCommandText += Resources.StringDecoder.ReadResourceString(65050);
              }
              if (!string.IsNullOrEmpty(tcFirmnumber))
              {
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(65169) + tcFirmnumber.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
                break;
              }
              break;
            // Options 2 and 3 share the two fragments after their first one. They insert the user
            // and client status as plain quoted values, without option 1's rewrite.
            case 2:
              selectCommandText = Resources.StringDecoder.ReadResourceString(65248);
              selectCommandText += Resources.StringDecoder.ReadResourceString(65313);
              selectCommandText += Resources.StringDecoder.ReadResourceString(65370);
              if (!string.IsNullOrEmpty(tcUserid))
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64267) + tcUserid.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
              if (!string.IsNullOrEmpty(tcClientstatus))
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(65449) + tcClientstatus.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
              if (tcpendingtoacopen.ToString().Trim() == Resources.StringDecoder.ReadResourceString(6717))
              {
                selectCommandText += Resources.StringDecoder.ReadResourceString(64947);
                selectCommandText += Resources.StringDecoder.ReadResourceString(65050);
              }
              if (!string.IsNullOrEmpty(tcFirmnumber))
              {
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(65169) + tcFirmnumber.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
                break;
              }
              break;
            case 3:
              selectCommandText = Resources.StringDecoder.ReadResourceString(65532);
              selectCommandText += Resources.StringDecoder.ReadResourceString(65313);
              selectCommandText += Resources.StringDecoder.ReadResourceString(65370);
              if (!string.IsNullOrEmpty(tcUserid))
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64267) + tcUserid.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
              if (!string.IsNullOrEmpty(tcClientstatus))
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(65449) + tcClientstatus.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
              if (tcpendingtoacopen.ToString().Trim() == Resources.StringDecoder.ReadResourceString(6717))
              {
                selectCommandText += Resources.StringDecoder.ReadResourceString(64947);
                selectCommandText += Resources.StringDecoder.ReadResourceString(65050);
              }
              if (!string.IsNullOrEmpty(tcFirmnumber))
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(65169) + tcFirmnumber.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
              // Option 3 adds the stage parameter after the firm filter. Fragment 65730 is then
              // always appended last, so any new filter for this option belongs before it.
              if (!string.IsNullOrEmpty(tcCurrentstage))
              {
                selectCommandText = selectCommandText + Resources.StringDecoder.ReadResourceString(64350) + ":pCurrentstage";
                currentStageParameter = new OracleParameter("pCurrentstage", tcCurrentstage);
              }
              selectCommandText += Resources.StringDecoder.ReadResourceString(65730);
              break;
          }
        }
        // The adapter is stored on loLdcommon so the finally block can dispose it on every exit.
        loLdcommon.moDataadapter = new OracleDataAdapter(selectCommandText, loLdcommon.gcConn);
        if (currentStageParameter != null)
        {
          // Set only when the stage placeholder was added, so the parameter binds to
          // :pCurrentstage by name rather than by position.
          loLdcommon.moDataadapter.SelectCommand.BindByName = true;
          loLdcommon.moDataadapter.SelectCommand.Parameters.Add(currentStageParameter);
        }
        int num = loLdcommon.moDataadapter.Fill(ekyclogindetails);
        // A non-blank tcCallingfrom keeps the connection open for the caller's further work.
        if (string.IsNullOrWhiteSpace(tcCallingfrom) && loLdcommon.gcConn.State == ConnectionState.Open)
          loLdcommon.gcConn.Close();
        return ekyclogindetails;
      }
      catch (Exception ex)
      {
        int lnLinenumber = 0;
        // Recovers a line number from the stack trace the same way getEkycData does; if the
        // pattern is not found past position 0, 0 is reported.
        if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, Resources.StringDecoder.ReadResourceString(6008)) && System.Text.RegularExpressions.Regex.Match(ex.StackTrace, Resources.StringDecoder.ReadResourceString(6008)).Index > 0)
          lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(Resources.StringDecoder.ReadResourceString(6019), 0) + 6));
        loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(65886) + ex.Message + Environment.NewLine + Resources.StringDecoder.ReadResourceString(65933) + System.Reflection.MethodBase.GetCurrentMethod().Name + Resources.StringDecoder.ReadResourceString(65952) + lnLinenumber.ToString();
        if (loLdcommon.gcConn.State == ConnectionState.Open)
          loLdcommon.gcConn.Close();
        // The log entry gets fixed resource text 4495 in place of the query text.
        loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, Resources.StringDecoder.ReadResourceString(4495));
        return null;
      }
      finally
      {
        // The null-conditional is needed because the adapter may still be null when a failure
        // happens before it is created here.
        loLdcommon.moDataadapter?.Dispose();
        loLdcommon.moDataadapter = null;
        if (string.IsNullOrWhiteSpace(tcCallingfrom))
        {
          // Disposed only for a blank tcCallingfrom; after that the caller must supply a newly
          // opened connection before calling again.
          loLdcommon.gcConn.Dispose();
          loLdcommon.gcConn = null;
        }
      }
    }
  }
}
