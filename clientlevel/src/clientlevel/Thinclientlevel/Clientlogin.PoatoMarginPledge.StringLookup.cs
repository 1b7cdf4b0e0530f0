/*
 * Runs Oracle queries over the connection held by a Cliole object and returns one DataTable for a
 * client, building every SQL statement by joining indexed text fragments from a shared lookup. The
 * public method checks process bitness and connection state, then runs a gating query whose flag
 * can stop the call. It then builds one of three statement shapes chosen by the selection number
 * and fills a table through an OracleDataAdapter stored on the same Cliole. String arguments pass
 * through SqlText and dates through one looked-up format before being spliced in. Every outcome is
 * reported in gcErrormessage, and the finally block disposes both the adapter and the connection,
 * so each call uses up the connection it was given.
 */
using System;
using System.Linq;
using System.Text;

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Holds the private text helpers and the query method; it inherits its disposal behaviour from
    /// BLL.BllDisposable.
    /// </summary>
    public class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the lookup text stored under the given index. Every SQL fragment, message,
        /// column name and format used below comes through here, so changing an index changes the
        /// statement or message that is produced.
        /// </summary>
        private static string GetText(int tnIndex)
        {
            return EncodedStrings.StringLookup.GetString(tnIndex);
        }

        /// <summary>
        /// Concatenates the looked-up texts in the order the indexes are given, so the order of the
        /// arguments is the order of the fragments in the statement. An empty argument list returns
        /// an empty string.
        /// </summary>
        private static string JoinTexts(params int[] taIndexes)
        {
            StringBuilder loBuilder = new StringBuilder();
            foreach (int lnIndex in taIndexes)
            {
                loBuilder.Append(GetText(lnIndex));
            }
            return loBuilder.ToString();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// "O'Neil" becomes "O''Neil". A null argument returns null, and C# string concatenation
        /// treats null as empty, so a null code adds nothing between its surrounding fragments.
        /// </summary>
        private static string SqlText(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns the filled table on success and null on any failure, with the reason left in
        /// loLdcommon.gcErrormessage. The caller must pass a Cliole whose gcConn is already open.
        /// After any return from inside the try block, that connection has been disposed and set to
        /// null.
        /// </summary>
        public System.Data.DataTable PoatoMarginPledge(DateTime tdPoadate, string tcClientcode, string tcClientfilter, Cliole loLdcommon, DateTime tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid, int tnAngleselection)
        {
            // A 32-bit process on a 64-bit system is refused. This return happens before the try
            // block, so the finally block does not run on this path: the connection is only
            // closed, not disposed or cleared.
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = GetText(228);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                    return null;
                }
            }

            // Precondition: the caller opens the connection. This method only closes and disposes
            // it.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = GetText(24);
                return null;
            }

            string lcSqlCommand = string.Empty;

            try
            {
                string lcclosingfilter = GetText(27588);
                // The first two characters of the pledge id choose between two fragment variants,
                // both here and in several places further down. A pledge id that is null or
                // shorter than two characters throws. That exception is handled by the catch
                // block, so the call returns null and the error is logged.
                bool llMarginPledgee = tcPledgeedpid.Substring(0, 2) == GetText(1968333);

                if (llMarginPledgee)
                {
                    lcclosingfilter = GetText(27597);
                }

                // One format string is used for every date spliced into the statements, so all
                // date literals have the same shape.
                string lcDateFormat = GetText(90250);
                string lcFirmnumber = SqlText(loLdcommon.gcFirmnumber);
                string lcClientcode = SqlText(tcClientcode);
                string lcPledgeedpid = SqlText(tcPledgeedpid);
                string lcPledgeedpcode = SqlText(tcPledgeedpcode);

                // Gating query: it is built from the firm number, the POA date and the closing
                // filter chosen above, and it must run before the main statement.
                lcSqlCommand = GetText(1968338);
                lcSqlCommand += GetText(1968510) + lcFirmnumber + GetText(893);
                lcSqlCommand += GetText(1968583) + tdPoadate.ToString(lcDateFormat) + GetText(41112);
                lcSqlCommand += GetText(1968662) + lcclosingfilter + GetText(893);

                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                System.Data.DataTable loMarketData = new System.Data.DataTable();
                Int32 lnData = loLdcommon.moDataadapter.Fill(loMarketData);
                if (loMarketData.Rows.Count > 0)
                {
                    // If the first row's flag column equals 1, the call stops with a looked-up
                    // message and no main query runs. An empty result lets the call continue. A
                    // DBNull in the flag column makes Convert throw, which ends in the catch
                    // block.
                    if (Convert.ToInt16(loMarketData.Rows[0][GetText(1968731)]) == 1)
                    {
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                        loLdcommon.gcErrormessage = GetText(1968752);
                        if (loMarketData != null) loMarketData.Dispose(); loMarketData = null;
                        // Returning from inside try still runs the finally block, so the adapter
                        // and the connection are disposed here as well.
                        return null;
                    }
                }

                // A fresh table receives the main query's rows, so no column from the gating
                // result carries over.
                loMarketData = new System.Data.DataTable();

                lcSqlCommand = string.Empty;

                // Selection 1 and selection 3 share the same leading fragments up to the third
                // client-code filter, then differ in their trailing fragment lists. Any other
                // value, including 0 or a negative number, takes the else branch.
                if (tnAngleselection == 1)
                {
                    lcSqlCommand += JoinTexts(1968902, 1968947, 1969010, 1969101, 1969166, 1969249);
                    lcSqlCommand += GetText(1969298) + lcFirmnumber + GetText(893);
                    lcSqlCommand += GetText(1969373);

                    if (llMarginPledgee)
                    {
                        lcSqlCommand += GetText(1969673);
                    }
                    else
                    {
                        lcSqlCommand += GetText(1969760);
                    }

                    lcSqlCommand += JoinTexts(770700, 1969849);

                    // Two dates bound the window used three times below. For example, a POA date
                    // on the 10th gives an end date of the 10th and a plus-seven date of the 17th,
                    // both rendered with lcDateFormat.
                    DateTime ldEndDate = tdPoadate;
                    DateTime ldPlusSevenDate = tdPoadate.AddDays(7);

                    lcSqlCommand += JoinTexts(1969886, 1970009, 1970118, 1970227, 1970367, 1970497, 1970643, 1970779, 1970804,
                        1970907, 1971008, 1971119, 1971246, 1971357, 1971468, 1971666, 1971751, 1971828);
                    lcSqlCommand += GetText(1971921) + lcFirmnumber + GetText(588057);
                    lcSqlCommand += JoinTexts(1972010, 1972142, 1972278, 1972424, 1972551, 1972646, 1972753, 1972860);
                    lcSqlCommand += GetText(1972967) + ldEndDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += GetText(1973084) + ldPlusSevenDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += JoinTexts(1973197, 1973304);
                    lcSqlCommand += GetText(1973411) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(1973496, 1973551, 1973632, 1973713, 1973806, 1973907, 1973996, 1974083, 1974134,
                        1974320, 1974365, 1974470, 1974575, 1974678, 1974785, 1974888, 1974965, 1975032, 1975164, 1975239);
                    lcSqlCommand += GetText(1975340) + lcFirmnumber + GetText(588057);
                    lcSqlCommand += JoinTexts(1975431, 1975565, 1975690, 1975813, 1975930, 1976021, 1976124, 1976227);
                    lcSqlCommand += GetText(1976330) + ldEndDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += GetText(1976443) + ldPlusSevenDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += JoinTexts(1976552, 1976655);
                    lcSqlCommand += GetText(1976758) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(1973496, 1976843, 1976928, 1977015, 1977098, 1977181, 1977266, 1977309, 1977416,
                        1977515, 1977612, 1977713, 1977810, 1974965, 1977921, 1978004, 1978117);
                    lcSqlCommand += GetText(1978202) + lcFirmnumber + GetText(588057);
                    lcSqlCommand += JoinTexts(1978283, 1978406, 1978521, 1978634, 1978741, 1978844, 1978947, 1979052, 1979157,
                        1979240, 1979327, 1979426, 1979525);
                    lcSqlCommand += GetText(1979624) + ldEndDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += GetText(1979733) + ldPlusSevenDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += JoinTexts(1979838, 1979937);
                    lcSqlCommand += GetText(1980036) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(1980119, 1980170, 1980253, 1980330, 1980407, 1980480, 1980553, 1980636, 1227182,
                        1980707, 1980794, 1980877, 1981025, 203038, 1981134, 849711, 1981225, 1981310, 1981395, 1981478,
                        1981559, 1981644, 1981729, 1981806, 1981907, 1982002, 1982101, 1982212, 1982323, 1982535, 1982646,
                        1982735, 1982953, 1983000, 1983067, 1983132, 1983195, 1983268, 1983381, 1983486, 1983563, 1983678,
                        1983785, 1983886, 1984013);
                    // The market date appears only in the selection 1 and 3 statements. The else
                    // branch uses the POA date alone.
                    lcSqlCommand += GetText(1984116) + tdMarketdate.ToString(lcDateFormat) + GetText(41112);
                    lcSqlCommand += JoinTexts(1984207, 1984334, 1984478);
                    lcSqlCommand += GetText(1984616) + lcPledgeedpid + GetText(893);
                    lcSqlCommand += GetText(1984713) + lcPledgeedpcode + GetText(893);
                    lcSqlCommand += JoinTexts(1984814, 1984907, 1985000, 1985117, 1985214, 1985319, 1985422, 1985539);
                    lcSqlCommand += GetText(1985654) + lcFirmnumber + GetText(893);
                    lcSqlCommand += GetText(1985717) + tdPoadate.ToString(lcDateFormat) + GetText(41112);
                    lcSqlCommand += GetText(1985792) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(1985851, 1985914);

                    // The closing choice depends again on the first two characters of the pledge
                    // id, so the statement's start and end stay consistent with each other.
                    if (llMarginPledgee)
                    {
                        lcSqlCommand += GetText(1986035);
                    }
                    else
                    {
                        lcSqlCommand += GetText(1986118);
                    }

                    lcSqlCommand += JoinTexts(632355, 828447, 1986203);
                }
                else if (tnAngleselection == 3)
                {
                    // This prefix matches the selection 1 statement exactly, so a change to the
                    // shared part has to be made in both branches.
                    lcSqlCommand += JoinTexts(1968902, 1968947, 1969010, 1969101, 1969166, 1969249);
                    lcSqlCommand += GetText(1969298) + lcFirmnumber + GetText(893);
                    lcSqlCommand += GetText(1969373);

                    if (llMarginPledgee)
                    {
                        lcSqlCommand += GetText(1969673);
                    }
                    else
                    {
                        lcSqlCommand += GetText(1969760);
                    }

                    lcSqlCommand += JoinTexts(770700, 1969849);

                    DateTime ldEndDate = tdPoadate;
                    DateTime ldPlusSevenDate = tdPoadate.AddDays(7);

                    lcSqlCommand += JoinTexts(1969886, 1970009, 1970118, 1970227, 1970367, 1970497, 1970643, 1970779, 1970804,
                        1970907, 1971008, 1971119, 1971246, 1971357, 1971468, 1971666, 1971751, 1971828);
                    lcSqlCommand += GetText(1971921) + lcFirmnumber + GetText(588057);
                    lcSqlCommand += JoinTexts(1972010, 1972142, 1972278, 1972424, 1972551, 1972646, 1972753, 1972860);
                    lcSqlCommand += GetText(1972967) + ldEndDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += GetText(1973084) + ldPlusSevenDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += JoinTexts(1973197, 1973304);
                    lcSqlCommand += GetText(1973411) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(1973496, 1973551, 1973632, 1973713, 1973806, 1973907, 1973996, 1974083, 1974134,
                        1974320, 1974365, 1974470, 1974575, 1974678, 1974785, 1974888, 1974965, 1975032, 1975164, 1975239);
                    lcSqlCommand += GetText(1975340) + lcFirmnumber + GetText(588057);
                    lcSqlCommand += JoinTexts(1975431, 1975565, 1975690, 1975813, 1975930, 1976021, 1976124, 1976227);
                    lcSqlCommand += GetText(1976330) + ldEndDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += GetText(1976443) + ldPlusSevenDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += JoinTexts(1976552, 1976655);
                    lcSqlCommand += GetText(1976758) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(1973496, 1976843, 1976928, 1977015, 1977098, 1977181, 1977266, 1977309, 1977416,
                        1977515, 1977612, 1977713, 1977810, 1974965, 1977921, 1978004, 1978117);
                    lcSqlCommand += GetText(1978202) + lcFirmnumber + GetText(588057);
                    lcSqlCommand += JoinTexts(1978283, 1978406, 1978521, 1978634, 1978741, 1978844, 1978947, 1979052, 1979157,
                        1979240, 1979327, 1979426, 1979525);
                    lcSqlCommand += GetText(1979624) + ldEndDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += GetText(1979733) + ldPlusSevenDate.ToString(lcDateFormat) + GetText(588776);
                    lcSqlCommand += JoinTexts(1979838, 1979937);
                    lcSqlCommand += GetText(1980036) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(1980119, 1980170, 1980253, 1980330, 1980407, 1980480, 1980553, 1980636, 1227182,
                        1980707, 1980794, 1980877, 1981025, 431424, 1986242, 1986287, 1986390, 1520627, 1986477, 1986574,
                        1986669, 1986762, 1986859, 1986956, 1987045, 1987158, 1987265, 1987376, 1987506, 1987629, 1987853,
                        1987976, 1988077, 1988307, 1988366, 1988445, 1988522, 1988597, 1988682, 1988807, 1988924, 1989013,
                        1989140, 1989259, 1989372, 1989512);
                    lcSqlCommand += GetText(1989627) + tdMarketdate.ToString(lcDateFormat) + GetText(41112);
                    lcSqlCommand += JoinTexts(1989730, 1989870, 1990026);
                    lcSqlCommand += GetText(1990176) + lcPledgeedpid + GetText(893);
                    lcSqlCommand += GetText(1990285) + lcPledgeedpcode + GetText(893);
                    lcSqlCommand += JoinTexts(1990398, 1990503, 1990608, 1990738, 1990847, 1990964, 1991079, 1991209);
                    lcSqlCommand += GetText(1622557) + lcFirmnumber + GetText(893);
                    lcSqlCommand += GetText(1991336) + tdPoadate.ToString(lcDateFormat) + GetText(41112);
                    lcSqlCommand += GetText(1991419) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(1991486, 1991557);

                    if (llMarginPledgee)
                    {
                        lcSqlCommand += GetText(1986035);
                    }
                    else
                    {
                        lcSqlCommand += GetText(1986118);
                    }

                    // Selection 3 appends a second block that repeats the market date, pledge ids,
                    // firm number and POA date filters with its own fragments. It also adds one
                    // more variant switch on the pledge id prefix.
                    lcSqlCommand += JoinTexts(1443147, 1991687, 1991806, 1991891, 1991986, 1992081, 1992190, 1992295, 1992390,
                        1992515, 1992632, 1992757, 1992876, 1992997, 1993137, 1993258, 1993506, 1993627, 1993726, 1993966,
                        1994023, 1994100, 1994175, 1994268, 1994347, 1994481, 1994611, 1994694, 1994830, 1994960, 1995067,
                        1995215);
                    lcSqlCommand += GetText(1995340) + tdMarketdate.ToString(lcDateFormat) + GetText(41112);
                    lcSqlCommand += JoinTexts(1995437, 1995571, 1995735);
                    lcSqlCommand += GetText(1995895) + lcPledgeedpid + GetText(893);
                    lcSqlCommand += GetText(1995998) + lcPledgeedpcode + GetText(893);
                    lcSqlCommand += JoinTexts(1996105, 1996204, 1996313, 1996455);
                    lcSqlCommand += GetText(1996593) + lcFirmnumber + GetText(893);
                    lcSqlCommand += GetText(1996676) + tdPoadate.ToString(lcDateFormat) + GetText(41112);
                    lcSqlCommand += JoinTexts(1996771, 1996854);

                    if (llMarginPledgee)
                    {
                        lcSqlCommand += GetText(1997008);
                    }
                    else
                    {
                        lcSqlCommand += GetText(1997119);
                    }

                    lcSqlCommand += GetText(1997232) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(632355, 828447, 1986203, 31738, 1997315, 1997416, 1997517, 1997626, 1997733,
                        1997830, 1997923, 1998020, 1998117, 1998206, 1998327, 1998436, 1998537, 1998658, 1998751, 1998854,
                        1998953, 1999054, 1999169, 1999262, 1999385, 1999508, 1999561);
                }
                else
                {
                    // Selection values other than 1 and 3 get a single statement filtered twice by
                    // firm number, POA date, pledge id, pledge code and client code, in that
                    // order.
                    lcSqlCommand += JoinTexts(1999630, 1999681, 1999835, 1999948, 2000049, 2000142, 2000344, 2000474);
                    lcSqlCommand += GetText(2000563) + lcFirmnumber + GetText(893);
                    lcSqlCommand += GetText(2000658) + tdPoadate.ToString(lcDateFormat) + GetText(41112);
                    lcSqlCommand += GetText(2000771) + lcPledgeedpid + GetText(893);
                    lcSqlCommand += GetText(2000868) + lcPledgeedpcode + GetText(893);
                    lcSqlCommand += GetText(2000969) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(2001064, 1079921, 2001163, 2001272, 2001361, 2001444, 203038, 2001521, 2001636,
                        2001747, 2001834, 2001941, 2002028, 2002145, 2002264, 2002375, 2002484, 2002591, 2002714, 2002829,
                        2002938, 2003055, 2003144, 2003225, 2003258, 2003367, 2003434, 2003543, 2003612, 2003721, 2003804,
                        2003913, 2003990, 2004099, 2004166, 2004275, 2004354, 2004463, 2004532, 2004597, 2004704, 2004848,
                        2004982, 2005077, 2005192, 2005307, 2005443, 2005524, 2005591, 2005721, 1737501, 2005846, 2005978,
                        2006097, 2006210, 2006388, 2006513, 2006630);
                    lcSqlCommand += GetText(2006768) + lcFirmnumber + GetText(893);
                    lcSqlCommand += GetText(2006843) + tdPoadate.ToString(lcDateFormat) + GetText(41112);
                    lcSqlCommand += GetText(2006940) + lcPledgeedpid + GetText(893);
                    lcSqlCommand += GetText(2007019) + lcPledgeedpcode + GetText(893);
                    lcSqlCommand += GetText(2007102) + lcClientcode + GetText(893);
                    lcSqlCommand += JoinTexts(2007179, 632355, 2007262, 712250);
                }

                // A new adapter replaces the one used for the gating query. The earlier adapter is
                // not disposed before the replacement.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                Int32 lnDa = loLdcommon.moDataadapter.Fill(loMarketData);
                // No rows counts as a failure: the call returns null with a looked-up message
                // rather than an empty table.
                if (loMarketData.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                    loLdcommon.gcErrormessage = GetText(71760);
                    if (loMarketData != null) loMarketData.Dispose(); loMarketData = null;
                    return null;
                }

                if (tnAngleselection == 3)
                {
                    // Selection 3 only: a separate query fetches one value, which is copied into a
                    // column of every result row.
                    System.Data.DataTable loLockinDate = new System.Data.DataTable();
                    lcSqlCommand = GetText(2007349);
                    loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                    Int32 lnMargindata = loLdcommon.moDataadapter.Fill(loLockinDate);
                    // This reads the first row without checking the count, so an empty lookup
                    // result throws and ends in the catch block.
                    Int64 lnCurrentvalue = Convert.ToInt64(loLockinDate.Rows[0][GetText(2007493)]);
                    for (Int32 lnCnt = 0; lnCnt <= loMarketData.Rows.Count - 1; lnCnt++)
                    {
                        // The target column must exist in the main result and accept an Int64,
                        // otherwise the assignment throws and the whole call returns null.
                        loMarketData.Rows[lnCnt][GetText(2007516)] = lnCurrentvalue;
                    }
                    if (loLockinDate != null) loLockinDate.Dispose(); loLockinDate = null;
                }

                lcSqlCommand = null;
                // On success the message is a looked-up prefix followed by the row count, for
                // example the prefix followed by "42" for 42 rows. Callers can read it even when
                // the result is non-null.
                loLdcommon.gcErrormessage = GetText(6065) + loMarketData.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                return loMarketData;
            }
            catch (Exception ex)
            {
                // Defaults to 0 when no line number can be recovered from the stack trace.
                Int32 ln;

                ln = 0;
                // A line number is read only when the pattern matches after the first character of
                // the stack trace. A match at index 0 leaves ln at 0.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, GetText(6075)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, GetText(6075)).Index > 0)
                    {
                        // The text starting six characters after the first occurrence of a
                        // looked-up marker is parsed as the line number. Convert.ToInt32 throws
                        // unless that remainder is an integer.
                        ln = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(GetText(6086), 0) + 6));
                    }
                }

                // The message combines a looked-up prefix, the exception message, a new line, this
                // method's name and the recovered line number.
                loLdcommon.gcErrormessage = GetText(42274) + ex.Message + Environment.NewLine + GetText(42321)
                    + System.Reflection.MethodBase.GetCurrentMethod().Name + GetText(42340) + ln.ToString();

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                // The log receives the SQL text assigned most recently. That is empty if the
                // failure came before the gating query was built, and it is the gating or lookup
                // statement if the failure happened while that one ran.
                loLdcommon.WriteToErrorLog(GetText(2007537), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlCommand);
                return null;
            }
            finally
            {
                // This runs after every return inside try and after the catch block, so the
                // adapter is always released and the field cleared for the next use of the Cliole.
                if (loLdcommon.moDataadapter != null) loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                // The connection is disposed and nulled on every path through the try block. The
                // next call needs a new open gcConn, because the checks at the top read its State
                // directly.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
