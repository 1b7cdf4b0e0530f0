/*
 * Checks a caller's connection and filter arguments, builds one long SQL statement from
 * resource-stored text fragments mixed with the caller's filter strings, runs it through an Oracle
 * data adapter and returns the rows as a new DataTable. The method works entirely through the
 * Cliole object passed in. It reads the open connection, firm number and branch code from it,
 * keeps the adapter on it while the query runs, and writes any failure text to its gcErrormessage.
 * Every failure, including a query that returns no rows, yields null rather than an empty table,
 * so callers test for null and then read gcErrormessage. The finally block disposes and clears
 * both the adapter and the connection on every exit, so gcConn must be set again before this
 * method can run another query.
 */
using System;
using System.Text;
using System.Data; 
using System.Data.OleDb;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable 
    {
        /// <summary>
        /// The node, settlement, physical and demat filters are placed into the SQL text as given.
        /// The scrip, firm and product filters are first rewritten with Replace and wrapped in
        /// fixed fragments. Firm number, branch code and tcClientcode are sent as bind parameters.
        /// tnAngleselection picks between alternative fragments: 32 swaps or adds fragments at
        /// several points, 31 and 32 together add one line in one section, and values below 9
        /// narrow which shortage criteria are accepted.
        /// </summary>
        public DataTable Shortagedeliveries(int tnAngleselection, int tnDatasessionid,string tcBackend ,
          string tcMainstring , string tcSubstring, int tnOnlymismatch , string tcShortagecriteria , 
          string tcExchangecode , string tcBooktypecode , int tnStartsettlement , string tcNodelfilter, 
          string tcPhysicalfilter,string tcDematfilter, Cliole loLdcommon, string tcSettlementfilter, string tcClientcode ,
          string tcScripfilter, string tcFirmfilter,string tcProductfilter)
        {
            // Holds the finished statement text only between building and handing it to the
            // adapter; it is reset to null before the successful return.
            string vcSql = null;
            // Every return inside this try, including the early validation failures, still passes
            // through the finally block. The adapter and connection are therefore disposed even
            // when the input is rejected before any query runs.
            try
            {
                // Any state other than Open is rejected, including Broken or Connecting. No Close
                // is attempted on this path because the finally block disposes the connection
                // anyway. If gcConn is already null, reading State throws, and the catch reports
                // through ExceptionError instead of setting the closed-connection message.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // The bitness test applies only on a 64-bit operating system, where a 32-bit
                // process is refused. On a 32-bit OS the check is skipped and the call goes on.
                // Each validation failure from here on keeps the same order: set gcErrormessage,
                // close the connection if it is open, return null.
                if (System.Environment.Is64BitOperatingSystem == true)
                {
                    if (System.Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                // The settlement, node, physical and demat filters are required because each is
                // appended to the SQL as a whole line or a line tail. A null or empty value stops
                // the call with that filter's own resource message. The checks run in this fixed
                // order, so only the first missing filter is reported when several are empty.
                if (string.IsNullOrEmpty(tcSettlementfilter) == true)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1424743);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrEmpty(tcNodelfilter) == true)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1424828);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrEmpty(tcPhysicalfilter) == true)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1424915);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrEmpty(tcDematfilter) == true)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1425010);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // The criteria passes at once if it equals either of the first two resource
                // values. Otherwise it is rejected only when it also differs from the third value
                // and tnAngleselection is below 9. For example, a criteria matching none of the
                // three is rejected with tnAngleselection 8 but accepted with 9 or 31. A criteria
                // equal to the third value is accepted at any selection.
                if (tcShortagecriteria != StringDecoder.ReadResourceString(1425085) && tcShortagecriteria != StringDecoder.ReadResourceString(1425094))
                {
                    if (tcShortagecriteria != StringDecoder.ReadResourceString(1425111) && tnAngleselection < 9)
                    {
                        loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1425122);
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                // These condition pieces are shared across several sections of the statement.
                // vcMainstringcond stays fixed for the whole call, and every later rebuild of
                // vcSubstringcond starts from it. The first value of vcSubstringcond comes from
                // its own resource fragment and serves the first section only.
                string vcSubstringmainquery008 = string.Empty;
                string vcForclientcodefilter = string.Empty;
                string vcSubstringmainquery = string.Empty;
                string vcSubstringcond = string.Empty;
                vcSubstringmainquery = StringDecoder.ReadResourceString(667015);
                vcSubstringmainquery008 = StringDecoder.ReadResourceString(1378034);
                string vcMainstringcond = StringDecoder.ReadResourceString(1425243);
                vcSubstringcond = vcSubstringcond + StringDecoder.ReadResourceString(1425310);
                string vcAdditionalcondnew = string.Empty;
                string vcProductcond = string.Empty;
                // A non-empty product filter yields two forms of the same condition:
                // vcAdditionalcondnew for the first section and vcProductcond for the last two.
                // Each replaces every occurrence of the resource-51837 text with a different
                // fragment, then wraps the result in an opening fragment and the resource-490111
                // closing fragment. With no product filter both stay empty. The lines that carry
                // them then receive only their fixed resource prefix, or a blank line.
                if (!string.IsNullOrEmpty(tcProductfilter))
                {
                    vcAdditionalcondnew = vcAdditionalcondnew + StringDecoder.ReadResourceString(693872) + tcProductfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(693923)) + StringDecoder.ReadResourceString(490111);
                    vcProductcond = vcProductcond + StringDecoder.ReadResourceString(1379192) + tcProductfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1379243)) + StringDecoder.ReadResourceString(490111);
                }
                // When a scrip filter is given, it is added here to the first section's condition
                // only. Later sections rebuild vcSubstringcond from vcMainstringcond and add the
                // scrip filter again, each with its own prefix and replacement fragment.
                if (string.IsNullOrEmpty(tcScripfilter) == false)
                {
                    vcSubstringcond = vcSubstringcond + StringDecoder.ReadResourceString(424131) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1425379)) + StringDecoder.ReadResourceString(233000);
                }
                // The statement is built one fragment per AppendLine, so each fragment ends with a
                // line break. Where a variable is joined to a fragment before appending, the two
                // meet with no separator, so any spacing the SQL needs must be inside the resource
                // text or the variable. Append order is SQL order: moving a line moves that text
                // within the statement.
                System.Text.StringBuilder vcsb = new StringBuilder();

                vcsb.AppendLine(StringDecoder.ReadResourceString(1425422));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1425455));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1425528));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1425601));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1425688));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1425767));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1425854));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1425937));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1047632));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426026));
                vcsb.AppendLine(StringDecoder.ReadResourceString(501581));
                vcsb.AppendLine(StringDecoder.ReadResourceString(433510));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426172));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426342));
                vcsb.AppendLine(StringDecoder.ReadResourceString(673178));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426399));
                vcsb.AppendLine(StringDecoder.ReadResourceString(433232));
                vcsb.AppendLine(StringDecoder.ReadResourceString(431575));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426547));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426634));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426707));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426845));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427005));
                vcsb.AppendLine(StringDecoder.ReadResourceString(751095));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427068));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427224));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1016272));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427287));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427330));
                // Selection 32 swaps this one fragment for an alternative; every other selection,
                // 31 included, uses the default. The same 32-only switch recurs in several later
                // sections, and all of them build parts of a single statement.
                if (tnAngleselection == 32)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1427381));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1427470));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427517));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427594));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427693));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427790));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427887));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427982));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428049));
                // The node filter is inserted as a whole line exactly as passed, so its text must
                // be valid SQL at this point. The earlier check guarantees it is non-empty.
                vcsb.AppendLine(tcNodelfilter);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428154));
                // The firm filter is compared with string.Empty, not IsNullOrEmpty. An empty
                // string takes the fixed fragment. A null falls into the else branch, where
                // Replace throws NullReferenceException, so the catch reports through
                // ExceptionError and null is returned. Non-empty text has the resource-51837 text
                // replaced by this section's fragment and is then wrapped.
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1428259));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(419851) + tcFirmfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(419904)) + StringDecoder.ReadResourceString(233000));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428344));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428407));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428506));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428615));
                // Each of these four lines joins a fixed fragment with a variable. In order, they
                // carry the resource text held in vcSubstringmainquery, the settlement filter as
                // passed, the first-section product condition and the first version of
                // vcSubstringcond with any scrip filter. vcSubstringcond is reassigned later, so
                // this is the only place that first version appears.
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428732) + vcSubstringmainquery);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428841) + tcSettlementfilter);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1428932) + vcAdditionalcondnew);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429019) + vcSubstringcond);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429124));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429404));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429461));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429518));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429587));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429648));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429713));
                vcsb.AppendLine(StringDecoder.ReadResourceString(943248));
                // Selection 32 adds one extra fragment here rather than swapping one, so this
                // section has one more line in that case.
                if (tnAngleselection == 32)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1429774));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(429589));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429833));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1429995));
                vcsb.AppendLine(StringDecoder.ReadResourceString(940104));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430064));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1204908));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430113));
                // These four fragments repeat a sequence already used earlier in the first
                // section, read from the same resource numbers.
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426399));
                vcsb.AppendLine(StringDecoder.ReadResourceString(433232));
                vcsb.AppendLine(StringDecoder.ReadResourceString(431575));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1426547));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430150));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430211));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430298));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430401));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1017297));
                // vcSubstringcond is rebuilt from vcMainstringcond plus a fragment for the next
                // section, discarding the first section's condition. The scrip filter is added
                // again with a different prefix and replacement fragment. This value is read only
                // when the line that joins it is appended below, so the rebuild must stay after
                // the first section's use and before that append.
                vcSubstringcond = vcMainstringcond + StringDecoder.ReadResourceString(1430448);
                if (string.IsNullOrEmpty(tcScripfilter) == false)
                {
                    vcSubstringcond = vcSubstringcond + StringDecoder.ReadResourceString(1378972) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1430521)) + StringDecoder.ReadResourceString(233000);
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430570));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430591));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430676));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430757));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430840));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430921));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431004));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431087));
                vcsb.AppendLine(StringDecoder.ReadResourceString(520793));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431170));
                vcsb.AppendLine(StringDecoder.ReadResourceString(751095));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431261));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431399));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1012958));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427287));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431442));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431491));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431602));
                // The firm filter branches here as in the first section, but with different
                // fragments. Empty and null values behave the same way as before.
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1431641));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1431732) + tcFirmfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377367)) + StringDecoder.ReadResourceString(233000));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431791));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431890));
                // Joins the condition rebuilt just above, including any scrip filter, to this
                // section's fragment.
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431975) + vcSubstringcond);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432066));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432161));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432248));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432333));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432412));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432507));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432592));
                // The physical filter is inserted here as passed, and again at the same spot in
                // the mirrored section that follows.
                vcsb.AppendLine(tcPhysicalfilter);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432659));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432680));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432731));
                vcsb.AppendLine(StringDecoder.ReadResourceString(516415));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432784));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432833));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432882));
                vcsb.AppendLine(StringDecoder.ReadResourceString(468856));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432921));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433055));
                vcsb.AppendLine(StringDecoder.ReadResourceString(933295));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433094));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433133));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433158));
                // vcSubstringcond is rebuilt again from vcMainstringcond with another fragment.
                // Unlike the sections before and after it, no scrip filter is added here, so this
                // section is not narrowed by scrip.
                vcSubstringcond = vcMainstringcond + StringDecoder.ReadResourceString(1433213);
                // This section repeats the previous one fragment by fragment, except where a
                // different resource number appears. Shared lines read the same resource numbers
                // in both sections, so editing one of those resource strings changes both sections
                // at once.
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433288));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433309));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430676));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430757));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430840));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430921));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431004));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431087));
                vcsb.AppendLine(StringDecoder.ReadResourceString(520793));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431170));
                vcsb.AppendLine(StringDecoder.ReadResourceString(751095));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431261));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431399));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1012958));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427287));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431442));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431491));
                // This fragment is appended here with no condition. In the next pair of sections
                // the same fragment is added only for selections 31 and 32 in the first, and
                // always in the second.
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433396));
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1431641));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1431732) + tcFirmfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377367)) + StringDecoder.ReadResourceString(233000));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431791));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431890));
                // Carries the scrip-free condition built for this section.
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431975) + vcSubstringcond);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433429));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433516));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433595));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433672));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432412));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433743));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432592));
                vcsb.AppendLine(tcPhysicalfilter);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432659));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433830));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432731));
                vcsb.AppendLine(StringDecoder.ReadResourceString(516415));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432784));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432833));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432882));
                vcsb.AppendLine(StringDecoder.ReadResourceString(468856));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1432921));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433055));
                vcsb.AppendLine(StringDecoder.ReadResourceString(933295));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433094));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433133));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433158));
                // This is the last rebuild of vcSubstringcond, with the scrip filter added again
                // using yet another prefix and replacement. Both remaining sections that carry the
                // condition use this version.
                vcSubstringcond = vcMainstringcond + StringDecoder.ReadResourceString(1433883);
                if (string.IsNullOrEmpty(tcScripfilter) == false)
                {
                    vcSubstringcond = vcSubstringcond + StringDecoder.ReadResourceString(1378644) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1433958)) + StringDecoder.ReadResourceString(233000);
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434001));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434030));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434117));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434192));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430840));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434269));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434346));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431087));
                // At this position selection 32 takes an alternative fragment instead of the
                // resource-520793 line that the earlier sections append with no condition at the
                // same spot.
                if (tnAngleselection == 32)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1434423));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(520793));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434514));
                vcsb.AppendLine(StringDecoder.ReadResourceString(673178));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434591));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434777));
                vcsb.AppendLine(StringDecoder.ReadResourceString(431575));
                vcsb.AppendLine(StringDecoder.ReadResourceString(433232));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434846));
                vcsb.AppendLine(StringDecoder.ReadResourceString(751095));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434913));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431399));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435045));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431399));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1012958));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427287));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435241));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435290));
                // Selections 31 and 32 add one line here; other selections leave it out, so the
                // statement differs in length between the two cases.
                if (tnAngleselection == 31 || tnAngleselection == 32)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1433396));
                }
                // Same firm-filter handling as before, with this section's own prefix and
                // replacement fragment.
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1435478));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1435563) + tcFirmfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377013)) + StringDecoder.ReadResourceString(233000));
                }
                // The demat filter is inserted here as passed, as a whole line; the mirrored
                // section below does the same.
                vcsb.AppendLine(tcDematfilter);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435616));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435689));
                // In this section the product condition is a line of its own. The final
                // vcSubstringcond follows it, then the resource text in vcSubstringmainquery008.
                // The mirrored section below attaches the product condition and
                // vcSubstringmainquery008 to later lines instead.
                vcsb.AppendLine(vcProductcond);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435764) + vcSubstringcond);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435857) + vcSubstringmainquery008);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435948));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436029));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436102));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436173));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436238));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436309));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436400));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436475));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436556));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436649));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436726));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436837));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436930));
                vcsb.AppendLine(StringDecoder.ReadResourceString(480061));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1408522));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437031));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437076));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437121));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437162));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437203));
                // Selection 32 adds an extra fragment at this same point in both of the last two
                // sections.
                if (tnAngleselection == 32)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1437240));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(701652));
                vcsb.AppendLine(StringDecoder.ReadResourceString(438997));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437285));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437410));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437447));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437410));
                vcsb.AppendLine(StringDecoder.ReadResourceString(934739));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437637));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437674));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437695));
                // From here the previous section is mirrored, with these differences in the code:
                // the fragment that was limited to 31 and 32 is always added, the product
                // condition and vcSubstringmainquery008 move to later lines, and a few fragment
                // numbers differ.
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437760));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434030));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434117));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434192));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1430840));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434269));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434346));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1431087));
                if (tnAngleselection == 32)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1434423));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(520793));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437789));
                vcsb.AppendLine(StringDecoder.ReadResourceString(673178));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434591));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437866));
                vcsb.AppendLine(StringDecoder.ReadResourceString(431575));
                vcsb.AppendLine(StringDecoder.ReadResourceString(433232));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437935));
                vcsb.AppendLine(StringDecoder.ReadResourceString(751095));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1434913));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438004));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435045));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438004));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1012958));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1427287));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435241));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435290));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1433396));
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1435478));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1435563) + tcFirmfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377013)) + StringDecoder.ReadResourceString(233000));
                }
                vcsb.AppendLine(tcDematfilter);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435616));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438047));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435764) + vcSubstringcond);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435857));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1435948));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436029));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436102));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436173) + vcProductcond);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436238) + vcSubstringmainquery008);
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436309));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436400));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436475));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436556));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436649));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436726));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436837));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1436930));
                vcsb.AppendLine(StringDecoder.ReadResourceString(480061));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1408522));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437031));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437076));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437121));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437162));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437203));
                if (tnAngleselection == 32)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1437240));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(701652));
                vcsb.AppendLine(StringDecoder.ReadResourceString(438997));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437285));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438130));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437447));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438130));
                vcsb.AppendLine(StringDecoder.ReadResourceString(934739));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437637));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1437674));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438167));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438218));
                // From here to the firm-filter switches, the text is a fixed run of fragments that
                // takes no input from the caller or from tnAngleselection, so it is identical on
                // every call.
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438360));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438431));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438506));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438581));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438664));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438779));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438850));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438919));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1438988));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439065));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439172));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439245));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439316));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439387));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439466));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439573));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439646));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439717));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439788));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439867));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1439974));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440051));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440126));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440201));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440284));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440399));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440476));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440551));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440626));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440709));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440824));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440911));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1440996));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441081));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441174));
                vcsb.AppendLine(StringDecoder.ReadResourceString(785892));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441310));
                vcsb.AppendLine(StringDecoder.ReadResourceString(931017));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441383));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441460));
                vcsb.AppendLine(StringDecoder.ReadResourceString(931096));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441527));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441606));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441689));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441774));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441875));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1441984));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442087));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442192));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442287));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442404));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442529));
                vcsb.AppendLine(StringDecoder.ReadResourceString(319942));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442634));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442721));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442808));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442895));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1442988));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443069));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443158));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443227));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443294));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443361));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443436));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443535));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443612));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443687));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443762));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443845));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1443962));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1444059));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1444160));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1444271));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1444437));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1444526));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1444619));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1444726));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1444880));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445066));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445236));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445361));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445432));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445459));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445516));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445627));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445732));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445833));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1445950));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1446055));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1446164));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1446269));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1446326));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1446500));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1446662));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1446818));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1446988));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1447158));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1447340));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1447518));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1447583));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1447805));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1448009));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1448205));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1448437));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1448651));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1448865));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1449087));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1449152));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1449422));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1449668));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1449904));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1450184));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1450440));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1450698));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1450966));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1451025));
                // In these switches an empty firm filter picks one whole fragment and any other
                // value picks another. The filter text itself is not inserted, so only whether it
                // is empty matters. A null filter never reaches this point, because the first
                // firm-filter splice has already thrown.
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1451293));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1451378));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1451668));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1451729));
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1452023));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1452110));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1452402));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1452487));
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1452797));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1452908));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1453224));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1453259));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1401473) + vcForclientcodefilter);
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1453541));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1453624));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1453912));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1453955));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1454050));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1454151));
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1454204));
                }
                else
                {
                    // Here the firm filter text is spliced in again with its own replacement
                    // fragment, unlike the whole-fragment switches just above.
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1454287) + tcFirmfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377916)) + StringDecoder.ReadResourceString(233000));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1454338));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1454429));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1216845));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1454536));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1454611));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1454863));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1454995));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1455157));
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1455250));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1455357) + tcFirmfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1455436)) + StringDecoder.ReadResourceString(233000));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1455481));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1455548));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1455661));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1455702));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1455980));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1456232));
                if (tcFirmfilter == string.Empty)
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1456424));
                }
                else
                {
                    vcsb.AppendLine(StringDecoder.ReadResourceString(1456545));
                }
                vcsb.AppendLine(StringDecoder.ReadResourceString(1456861));
                vcsb.AppendLine(StringDecoder.ReadResourceString(544562));
                vcsb.AppendLine(StringDecoder.ReadResourceString(1456966));
                // The assembled text goes to a new adapter stored on loLdcommon, so the finally
                // block can find and dispose it whatever happens after this point.
                vcSql = vcsb.ToString();
                loLdcommon.moDataadapter = new OracleDataAdapter(vcSql, loLdcommon.gcConn);
                // With BindByName set, Oracle matches parameters to the names used in the SQL
                // rather than to the order they are added. The three Add calls can therefore come
                // in any order, and one name may appear in the statement more than once. Without
                // it, binding would be positional and would depend on placeholder order.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // The parameter names come from resources and must match the placeholders in the
                // statement text. All three are fixed-width Char parameters, with sizes 10, 4 and
                // 10.
                OracleParameter oraFIRMNUMBER = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
                OracleParameter oraBRANCHCODE = new OracleParameter(StringDecoder.ReadResourceString(498401), OracleDbType.Char, 4);
                OracleParameter oraACCOUNTS = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
                
                // Firm number and branch code come from the Cliole's own state, while the client
                // code is the caller's argument. Only these three values reach the database as
                // bind parameters.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraFIRMNUMBER).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraBRANCHCODE).Value = loLdcommon.gcBranchcode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraACCOUNTS).Value = tcClientcode;
                var dt = new DataTable();
                
                // Fill runs the query on the connection that is already open and leaves it open,
                // which is why the close calls follow. A database error is raised here and goes
                // straight to the catch, so the lines below it are skipped.
                loLdcommon.moDataadapter.Fill(dt);
                // The parameters are disposed once Fill has finished with them; the adapter itself
                // is left for the finally block.
                oraFIRMNUMBER?.Dispose();
                oraBRANCHCODE?.Dispose();
                oraACCOUNTS?.Dispose();
                // An empty result counts as a failure: the resource message is set, the table is
                // disposed and null is returned, so this method never hands back a table with zero
                // rows.
                if (dt.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1457001);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    dt?.Dispose();
                    vcsb = null;
                    return null;
                }
                // On success the connection is closed here, then disposed and cleared by the
                // finally block.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                vcSql = null;
                vcsb = null;
                // DefaultView.ToTable creates a new DataTable holding the rows visible through the
                // default view. No sort or RowFilter is set here, so every filled row comes back
                // in the order Fill produced.
                return dt.DefaultView.ToTable();
            }
            catch (Exception vloException)
            {
                // Any exception from validation, statement building or Fill ends here. It goes to
                // ExceptionError with two resource strings, and null is returned as for the
                // validation failures.
                loLdcommon.ExceptionError(vloException, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1457108));
                return null;
            }
            finally
            {
                // This runs after every return above. Both fields are set to null after disposal,
                // so later code on the same Cliole sees no adapter and no connection. Unless
                // gcConn is assigned again, a following call to this method throws at the
                // connection-state check and is reported through the catch.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
