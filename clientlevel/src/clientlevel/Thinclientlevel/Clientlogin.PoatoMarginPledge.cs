/*
 * Reads, for one client, the holdings that can be pledged as margin under a power of attorney,
 * using the caller's open Oracle connection held in loLdcommon. An allowed-days query runs first,
 * and a flag of 1 in its first row stops the call before the holdings are read. The main statement
 * is then built from resource-string fragments in one of three shapes chosen by tnAngleselection.
 * The first two characters of the pledgee DP id choose both a selection code and the
 * depository-specific fragments. In mode 3 a rate query then overwrites one column on every
 * returned row. Status and resources pass through loLdcommon: gcErrormessage gets text on every
 * return that does not come from an exception, and once the try is entered the finally disposes
 * and clears the adapter and the connection.
 */
using BLL;
using Resources;
using System;
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Returns the client's holdings that can be pledged as margin under a power of attorney,
        /// or null. Null comes back for a 32-bit process on a 64-bit OS, a connection that is not
        /// open, a PoA date that the allowed-days check blocks, an empty result, or any exception.
        /// In the non-exception cases gcErrormessage holds the reason. tnAngleselection picks the
        /// query: 1 and 3 each have their own, and every other value uses the default. The first
        /// two characters of tcPledgeedpid pick the depository-specific parts.
        /// </summary>
        public DataTable PoatoMarginPledge(DateTime tdPoadate, string tcClientcode, string tcClientfilter, Cliole loLdcommon, DateTime tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid, int tnAngleselection)
        {
            // The bitness check and the open-connection check sit outside the try, so their
            // returns skip the finally. gcConn and moDataadapter stay on loLdcommon. On this path
            // the connection is closed but not disposed. On a 32-bit OS the inner test is never
            // reached, so any process there goes on.
            if (Environment.Is64BitOperatingSystem)
            {
                // Is64BitProcess is false only when the process runs as 32-bit, so on a 64-bit OS
                // this branch refuses exactly the 32-bit case and lets a 64-bit process go on to
                // the connection check.
                if (!Environment.Is64BitProcess)
                {

                    // The message is set before anything else, so a caller that receives null can
                    // read why no query ran.
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    // Close is called only when the state is Open. A connection in any other state
                    // is left as it is, and gcConn still refers to the same object afterwards.
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        // This path runs outside the try, so the connection is only closed, not
                        // disposed, and gcConn keeps pointing at it. The caller can open the same
                        // object again without assigning a new one.
                        loLdcommon.gcConn.Close();
                    }
                    // Null here means no SQL was sent to the database. Only the text in
                    // gcErrormessage tells this return apart from the other null returns.
                    return null;
                }
            }

            // A connection that is not open gets no change beyond the message. The method never
            // opens the connection itself; the caller must pass it in open.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                // This message is the only thing that tells the caller the connection was the
                // cause, because this return gives null just like the bitness refusal.
                loLdcommon.gcErrormessage = ConnectionClosedMessage;
                // No query runs and the connection is not disposed, so after opening it the caller
                // can use the same gcConn again.
                return null;
            }

            // Both commands below run through OracleDataAdapter.Fill on gcConn, and no transaction
            // is started in this method.
            try
            {
                // The selection code depends on the same two-character prefix of the pledgee DP id
                // that later picks the depository-specific SQL fragments. One id therefore always
                // gets the matching code and the matching fragments.
                string selectionCode = StringDecoder.ReadResourceString(43051);
                // tcPledgeedpid must have at least two characters: Substring throws
                // ArgumentOutOfRangeException on a shorter string and NullReferenceException on
                // null. The == comparison is ordinal and case-sensitive, so a prefix in a
                // different case does not match.
                if (tcPledgeedpid.Substring(0, 2) == StringDecoder.ReadResourceString(2073980))
                {
                    // Overwriting the default leaves selectionCode holding one of exactly two
                    // values. The prefix decides which one, so both the allowed-days check and the
                    // fragment choice depend on those two characters.
                    selectionCode = StringDecoder.ReadResourceString(43060);
                }
                // lcSql holds the text of each command in turn: the allowed-days query, then the
                // built main statement, then in mode 3 the rate query.
                string lcSql;
                // These fragments are joined with no separator. Unlike the AppendLine query below,
                // any space between the SQL tokens must be inside the fragments themselves.
                lcSql = StringDecoder.ReadResourceString(2073985);
                // Each fragment is added to the end in order. Moving one changes the statement,
                // because there is no separator or structure to put the pieces back in place.
                lcSql += StringDecoder.ReadResourceString(2074157);
                // The joined text has to form a complete statement, and its placeholder names must
                // match the parameter names read further down.
                lcSql += StringDecoder.ReadResourceString(2074256);
                // This is the last of the four fragments of the allowed-days query. The text is
                // complete after this line and goes straight to the adapter.
                lcSql += StringDecoder.ReadResourceString(2074383);
                // The adapter is stored on loLdcommon and not in a local, so the finally can
                // dispose it even when Fill throws.
                loLdcommon.moDataadapter = new OracleDataAdapter((lcSql), loLdcommon.gcConn);
                // With BindByName the parameters are matched to the SQL placeholders by name. By
                // default ODP.NET binds by position, and then the order of the Add calls would
                // have to follow the placeholder order in the text exactly.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // The parameter name is read from a resource and must match a placeholder in the
                // allowed-days text. gn_firmno is bound again in the main query through the same
                // object.
                OracleParameter gn_firmno = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
                // Although named gd_mktdate, this parameter carries the PoA date in both queries.
                // The market date has its own parameter in the main query.
                OracleParameter gd_mktdate = new OracleParameter(StringDecoder.ReadResourceString(1420808), OracleDbType.Char, 10);
                // The selection code is declared with size 4 and is the one parameter that only
                // the first query uses.
                OracleParameter gn_selection = new OracleParameter(StringDecoder.ReadResourceString(2074478), OracleDbType.Char, 4);
                // The firm number comes from the shared context and not from the method's
                // arguments, so every query in this method is limited to the firm set on
                // loLdcommon.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gn_firmno).Value = loLdcommon.gcFirmnumber;
                // The date goes in as a fixed-length character value of size 10, not as an Oracle
                // DATE. The format string must produce text that the SQL converts back with the
                // same pattern.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gd_mktdate).Value = tdPoadate.ToString(StringDecoder.ReadResourceString(116866));
                // Binding selectionCode here makes the allowed-days answer depend on the
                // depository type read from the pledgee id prefix.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gn_selection).Value = selectionCode;
                // dtAllowdays is a local table. It is disposed on the blocked path, while on the
                // other paths it is simply left once the method moves on.
                DataTable dtAllowdays = new DataTable();
                // The connection is already open, so Fill leaves it open after reading. The second
                // query can then reuse it without calling Open.
                loLdcommon.moDataadapter.Fill(dtAllowdays);
                // An empty allowed-days result does not block anything. The method goes on as if
                // the date were allowed.
                if (dtAllowdays.Rows.Count != 0)
                {
                    // Only the first row's flag is read. A value of 1 blocks the date. Any other
                    // value, such as 0 or 2, lets the method go on, and so does an empty result. A
                    // DBNull flag throws InvalidCastException and ends in the catch.
                    if (Convert.ToInt16(dtAllowdays.Rows[0][StringDecoder.ReadResourceString(2074503)]) == 1)
                    {
                        // The connection is closed before the message is set. The finally then
                        // disposes the closed connection on the way out.
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        // This message overwrites any earlier text in gcErrormessage, and it is
                        // the only sign that the date, and not a lack of data, caused the null.
                        loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2074524);
                        // Only local objects are disposed here. The adapter and connection are
                        // left for the finally, which runs after this return.
                        if (dtAllowdays != null) dtAllowdays.Dispose(); if (gn_firmno != null) gn_firmno.Dispose(); if (gd_mktdate != null) gd_mktdate.Dispose(); if (gn_selection != null) gn_selection.Dispose();
                        // A return inside the try still runs the finally, so moDataadapter and
                        // gcConn are disposed and set to null after this line.
                        return null;
                    }
                }
                // Clearing detaches gn_firmno and gd_mktdate from the first command, so the same
                // parameter objects can be added again to the second command's collection below,
                // still carrying the same values. gn_selection is used only by the allowed-days
                // query.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Clear();
                // The builder collects the main statement for the selected mode. Its text becomes
                // the command only after all the branches have run.
                StringBuilder builder = new StringBuilder();
                // DateTime is a value type, so fromdate is an independent copy of the PoA date,
                // and later changes to either one would not affect the other.
                DateTime fromdate = tdPoadate;
                // fromdate equals tdPoadate, and todate is seven days later with the time of day
                // kept. AddDays throws ArgumentOutOfRangeException if the result would pass
                // DateTime.MaxValue. Only the parts that the format string keeps reach the query.
                DateTime todate = tdPoadate.AddDays(7.00);
                // lcSql is cleared here and filled again from the builder after the branches, so
                // the allowed-days text never reaches the second adapter.
                lcSql = string.Empty;
                // Modes 1 and 3 each build their own statement. Every other value goes to the last
                // branch, including 0, 2 and negative values. Only mode 3 later overwrites a
                // column with the current security rate.
                if (tnAngleselection == 1)
                {
                    // AppendLine puts a line break after every fragment, which SQL reads as
                    // whitespace. For that reason a fragment must not end inside a quoted literal,
                    // or the break would become part of the literal. The fragments from here
                    // through 2087815, including the prefix branch, are the same and in the same
                    // order as the start of mode 3.
                    builder.AppendLine(StringDecoder.ReadResourceString(2074674));
                    // A change to any fragment in this shared opening run must be made in mode 3
                    // as well, or the two statements will no longer share the same start.
                    builder.AppendLine(StringDecoder.ReadResourceString(2074719));
                    builder.AppendLine(StringDecoder.ReadResourceString(2074782));
                    builder.AppendLine(StringDecoder.ReadResourceString(2074873));
                    builder.AppendLine(StringDecoder.ReadResourceString(2074938));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075021));
                    builder.AppendLine(StringDecoder.ReadResourceString(1501637));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075070));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075183));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075272));
                    // Each AppendLine adds Environment.NewLine, so the statement's line breaks
                    // depend on the platform and fall between fragments, never inside one.
                    builder.AppendLine(StringDecoder.ReadResourceString(2075373));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075474));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075774));
                    // This is the same prefix test as for selectionCode. Exactly one of the two
                    // fragments is appended, in the same position, so the statement keeps its
                    // shape for either depository type.
                    if (tcPledgeedpid.Substring(0, 2) == StringDecoder.ReadResourceString(2073980))
                    {
                        // This fragment is used only when the first two characters of the pledgee
                        // id equal the resource string read with key 2073980.
                        builder.AppendLine(StringDecoder.ReadResourceString(2075875));
                    }
                    else
                    {
                        // Any other prefix takes this fragment, including the same two letters in
                        // a different case, because the comparison is ordinal.
                        builder.AppendLine(StringDecoder.ReadResourceString(2075962));
                    }
                    // From here the statement goes on identically for both depository types, so
                    // one fragment order serves both.
                    builder.AppendLine(StringDecoder.ReadResourceString(850743));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076051));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076088));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076211));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076320));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076429));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076569));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076699));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076845));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076981));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077006));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077109));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077210));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077321));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077448));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077559));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077670));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077868));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077953));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078030));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078123));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078246));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078378));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078514));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078660));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078787));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078882));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078989));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079096));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079203));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079383));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079569));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079676));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079783));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079894));
                    // Key 2079894 appears again further down in this branch, so the same fragment
                    // text occurs twice in the mode-1 statement. Dropping either copy changes the
                    // SQL.
                    builder.AppendLine(StringDecoder.ReadResourceString(2079949));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080030));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080111));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080204));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080305));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080394));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080481));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080532));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080718));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080763));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080868));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080973));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081076));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081183));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081286));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081363));
                    // Key 2081363 is also appended a second time later in this branch. Both
                    // occurrences belong to the statement.
                    builder.AppendLine(StringDecoder.ReadResourceString(2081430));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081562));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081637));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081738));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081863));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081997));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082122));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082245));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082362));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082453));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082556));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082659));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082762));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082938));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083120));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083223));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083326));
                    // This is the second use of key 2079894 in mode 1. Mode 3 repeats it at the
                    // same position.
                    builder.AppendLine(StringDecoder.ReadResourceString(2079894));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083437));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083522));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083609));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083692));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083775));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083860));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083903));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084010));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084109));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084206));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084307));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084404));
                    // This is the second use of key 2081363. Mode 3 also appends it twice, in the
                    // same places.
                    builder.AppendLine(StringDecoder.ReadResourceString(2081363));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084515));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084598));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084711));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084796));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084911));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085034));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085149));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085262));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085369));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085472));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085575));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085680));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085785));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085868));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085955));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086054));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086153));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086252));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086424));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086602));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086701));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086800));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086909));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086960));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087043));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087120));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087197));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087270));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087343));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087426));
                    // Key 1330632 comes from outside the surrounding run of keys, and mode 3
                    // appends it at the same position, so both statements share it.
                    builder.AppendLine(StringDecoder.ReadResourceString(1330632));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087497));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087584));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087667));
                    // This is the last fragment that modes 1 and 3 share in their opening run.
                    // After it the two statements go separate ways.
                    builder.AppendLine(StringDecoder.ReadResourceString(2087815));
                    // From here mode 1 goes on with its own fragments. Key 1045895 is also used by
                    // the default statement, after key 2109119.
                    builder.AppendLine(StringDecoder.ReadResourceString(1045895));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087924));
                    // Key 931096 appears only in mode 1 among the three statements built here.
                    builder.AppendLine(StringDecoder.ReadResourceString(931096));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088015));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088100));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088185));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088268));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088349));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088434));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088519));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088596));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088697));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088792));
                    builder.AppendLine(StringDecoder.ReadResourceString(2088891));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089002));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089113));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089325));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089436));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089525));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089743));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089790));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089857));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089922));
                    builder.AppendLine(StringDecoder.ReadResourceString(2089985));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090058));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090171));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090276));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090353));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090468));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090575));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090676));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090803));
                    builder.AppendLine(StringDecoder.ReadResourceString(2090906));
                    builder.AppendLine(StringDecoder.ReadResourceString(2091052));
                    builder.AppendLine(StringDecoder.ReadResourceString(2091179));
                    builder.AppendLine(StringDecoder.ReadResourceString(2091323));
                    builder.AppendLine(StringDecoder.ReadResourceString(2091461));
                    builder.AppendLine(StringDecoder.ReadResourceString(2091586));
                    builder.AppendLine(StringDecoder.ReadResourceString(2091720));
                    builder.AppendLine(StringDecoder.ReadResourceString(2091813));
                    builder.AppendLine(StringDecoder.ReadResourceString(2091906));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092023));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092120));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092225));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092328));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092445));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092560));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092649));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092772));
                    builder.AppendLine(StringDecoder.ReadResourceString(2092857));
                    // This is the last fixed fragment before the second depository-dependent point
                    // in mode 1.
                    builder.AppendLine(StringDecoder.ReadResourceString(2092920));
                    // This is the second depository-dependent point in mode 1. It uses the same
                    // pair of fragments as the matching point in mode 3.
                    if (tcPledgeedpid.Substring(0, 2) == StringDecoder.ReadResourceString(2073980))
                    {
                        // Mode 3 appends this same fragment at its matching depository point, so
                        // both modes react the same way to the pledgee id here.
                        builder.AppendLine(StringDecoder.ReadResourceString(2093041));
                    }
                    else
                    {
                        // Key 2093124 is the fragment for every other prefix. Mode 3 uses it in
                        // the same way.
                        builder.AppendLine(StringDecoder.ReadResourceString(2093124));
                    }
                    // Key 712181 appears near the end of all three statements. In modes 1 and 3 it
                    // is followed by 908732 and 2093209, while in the default statement 2115098
                    // and 792233 follow it.
                    builder.AppendLine(StringDecoder.ReadResourceString(712181));
                    builder.AppendLine(StringDecoder.ReadResourceString(908732));
                    // This is the last fragment of mode 1. Because of AppendLine, the built text
                    // ends in a line break.
                    builder.AppendLine(StringDecoder.ReadResourceString(2093209));
                }
                else if (tnAngleselection == 3)
                {
                    // This starts with the same fragments as mode 1 up to 2087815 and then
                    // differs. Near the end it repeats mode 1's last three fragments before it
                    // goes on with its own.
                    builder.AppendLine(StringDecoder.ReadResourceString(2074674));
                    // This run repeats mode 1's opening fragments key for key, including the keys
                    // that occur twice.
                    builder.AppendLine(StringDecoder.ReadResourceString(2074719));
                    builder.AppendLine(StringDecoder.ReadResourceString(2074782));
                    builder.AppendLine(StringDecoder.ReadResourceString(2074873));
                    builder.AppendLine(StringDecoder.ReadResourceString(2074938));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075021));
                    builder.AppendLine(StringDecoder.ReadResourceString(1501637));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075070));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075183));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075272));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075373));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075474));
                    builder.AppendLine(StringDecoder.ReadResourceString(2075774));
                    // This is the first depository-dependent point of mode 3, with the same pair
                    // of fragments and the same test as in mode 1.
                    if (tcPledgeedpid.Substring(0, 2) == StringDecoder.ReadResourceString(2073980))
                    {
                        builder.AppendLine(StringDecoder.ReadResourceString(2075875));
                    }
                    else
                    {
                        builder.AppendLine(StringDecoder.ReadResourceString(2075962));
                    }
                    builder.AppendLine(StringDecoder.ReadResourceString(850743));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076051));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076088));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076211));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076320));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076429));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076569));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076699));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076845));
                    builder.AppendLine(StringDecoder.ReadResourceString(2076981));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077006));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077109));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077210));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077321));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077448));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077559));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077670));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077868));
                    builder.AppendLine(StringDecoder.ReadResourceString(2077953));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078030));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078123));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078246));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078378));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078514));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078660));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078787));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078882));
                    builder.AppendLine(StringDecoder.ReadResourceString(2078989));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079096));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079203));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079383));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079569));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079676));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079783));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079894));
                    builder.AppendLine(StringDecoder.ReadResourceString(2079949));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080030));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080111));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080204));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080305));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080394));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080481));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080532));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080718));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080763));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080868));
                    builder.AppendLine(StringDecoder.ReadResourceString(2080973));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081076));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081183));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081286));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081363));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081430));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081562));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081637));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081738));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081863));
                    builder.AppendLine(StringDecoder.ReadResourceString(2081997));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082122));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082245));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082362));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082453));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082556));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082659));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082762));
                    builder.AppendLine(StringDecoder.ReadResourceString(2082938));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083120));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083223));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083326));
                    // This is the second use of key 2079894 in mode 3, at the same position as in
                    // mode 1.
                    builder.AppendLine(StringDecoder.ReadResourceString(2079894));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083437));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083522));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083609));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083692));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083775));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083860));
                    builder.AppendLine(StringDecoder.ReadResourceString(2083903));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084010));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084109));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084206));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084307));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084404));
                    // This is the second use of key 2081363 in mode 3, matching mode 1.
                    builder.AppendLine(StringDecoder.ReadResourceString(2081363));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084515));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084598));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084711));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084796));
                    builder.AppendLine(StringDecoder.ReadResourceString(2084911));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085034));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085149));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085262));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085369));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085472));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085575));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085680));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085785));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085868));
                    builder.AppendLine(StringDecoder.ReadResourceString(2085955));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086054));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086153));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086252));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086424));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086602));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086701));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086800));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086909));
                    builder.AppendLine(StringDecoder.ReadResourceString(2086960));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087043));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087120));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087197));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087270));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087343));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087426));
                    builder.AppendLine(StringDecoder.ReadResourceString(1330632));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087497));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087584));
                    builder.AppendLine(StringDecoder.ReadResourceString(2087667));
                    // This is the last shared fragment. From the next line mode 3 follows its own
                    // run, where mode 1 had key 1045895 instead.
                    builder.AppendLine(StringDecoder.ReadResourceString(2087815));
                    // Mode 3's own part starts here. None of its keys up to the next depository
                    // point appear in mode 1 or the default statement.
                    builder.AppendLine(StringDecoder.ReadResourceString(1536892));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093248));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093293));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093396));
                    builder.AppendLine(StringDecoder.ReadResourceString(1629312));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093483));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093580));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093675));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093768));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093865));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093962));
                    builder.AppendLine(StringDecoder.ReadResourceString(2094051));
                    builder.AppendLine(StringDecoder.ReadResourceString(2094164));
                    builder.AppendLine(StringDecoder.ReadResourceString(2094271));
                    builder.AppendLine(StringDecoder.ReadResourceString(2094382));
                    builder.AppendLine(StringDecoder.ReadResourceString(2094512));
                    builder.AppendLine(StringDecoder.ReadResourceString(2094635));
                    builder.AppendLine(StringDecoder.ReadResourceString(2094859));
                    builder.AppendLine(StringDecoder.ReadResourceString(2094982));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095083));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095313));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095372));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095451));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095528));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095603));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095688));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095813));
                    builder.AppendLine(StringDecoder.ReadResourceString(2095930));
                    builder.AppendLine(StringDecoder.ReadResourceString(2096019));
                    builder.AppendLine(StringDecoder.ReadResourceString(2096146));
                    builder.AppendLine(StringDecoder.ReadResourceString(2096265));
                    builder.AppendLine(StringDecoder.ReadResourceString(2096378));
                    builder.AppendLine(StringDecoder.ReadResourceString(2096518));
                    builder.AppendLine(StringDecoder.ReadResourceString(2096633));
                    builder.AppendLine(StringDecoder.ReadResourceString(2096791));
                    builder.AppendLine(StringDecoder.ReadResourceString(2096931));
                    builder.AppendLine(StringDecoder.ReadResourceString(2097087));
                    builder.AppendLine(StringDecoder.ReadResourceString(2097237));
                    builder.AppendLine(StringDecoder.ReadResourceString(2097375));
                    builder.AppendLine(StringDecoder.ReadResourceString(2097521));
                    builder.AppendLine(StringDecoder.ReadResourceString(2097626));
                    builder.AppendLine(StringDecoder.ReadResourceString(2097731));
                    builder.AppendLine(StringDecoder.ReadResourceString(2097861));
                    builder.AppendLine(StringDecoder.ReadResourceString(2097970));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098087));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098202));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098332));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098459));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098556));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098688));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098781));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098852));
                    // Mode 3's second depository point comes after its own run of fragments. In
                    // mode 1 this choice comes directly after key 2092920.
                    if (tcPledgeedpid.Substring(0, 2) == StringDecoder.ReadResourceString(2073980))
                    {
                        builder.AppendLine(StringDecoder.ReadResourceString(2093041));
                    }
                    else
                    {
                        builder.AppendLine(StringDecoder.ReadResourceString(2093124));
                    }
                    // Key 1550296 follows the depository choice here, where mode 1 had 712181. The
                    // closing fragments of mode 1 appear further down in mode 3.
                    builder.AppendLine(StringDecoder.ReadResourceString(1550296));
                    builder.AppendLine(StringDecoder.ReadResourceString(2098982));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099101));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099186));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099281));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099376));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099485));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099590));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099685));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099810));
                    builder.AppendLine(StringDecoder.ReadResourceString(2099927));
                    builder.AppendLine(StringDecoder.ReadResourceString(2100052));
                    builder.AppendLine(StringDecoder.ReadResourceString(2100171));
                    builder.AppendLine(StringDecoder.ReadResourceString(2100292));
                    builder.AppendLine(StringDecoder.ReadResourceString(2100432));
                    builder.AppendLine(StringDecoder.ReadResourceString(2100553));
                    builder.AppendLine(StringDecoder.ReadResourceString(2100801));
                    builder.AppendLine(StringDecoder.ReadResourceString(2100922));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101021));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101261));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101318));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101395));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101470));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101563));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101642));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101776));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101906));
                    builder.AppendLine(StringDecoder.ReadResourceString(2101989));
                    builder.AppendLine(StringDecoder.ReadResourceString(2102125));
                    builder.AppendLine(StringDecoder.ReadResourceString(2102255));
                    builder.AppendLine(StringDecoder.ReadResourceString(2102362));
                    builder.AppendLine(StringDecoder.ReadResourceString(2102510));
                    builder.AppendLine(StringDecoder.ReadResourceString(2102635));
                    builder.AppendLine(StringDecoder.ReadResourceString(2102787));
                    builder.AppendLine(StringDecoder.ReadResourceString(2102921));
                    builder.AppendLine(StringDecoder.ReadResourceString(2103085));
                    builder.AppendLine(StringDecoder.ReadResourceString(2103245));
                    builder.AppendLine(StringDecoder.ReadResourceString(2103377));
                    builder.AppendLine(StringDecoder.ReadResourceString(2103517));
                    builder.AppendLine(StringDecoder.ReadResourceString(2103616));
                    builder.AppendLine(StringDecoder.ReadResourceString(2103725));
                    builder.AppendLine(StringDecoder.ReadResourceString(2103867));
                    builder.AppendLine(StringDecoder.ReadResourceString(2104005));
                    builder.AppendLine(StringDecoder.ReadResourceString(2104114));
                    builder.AppendLine(StringDecoder.ReadResourceString(2104258));
                    builder.AppendLine(StringDecoder.ReadResourceString(2104341));
                    // Mode 3 has a third depository-dependent point that mode 1 does not have. All
                    // three depend on the same two characters.
                    if (tcPledgeedpid.Substring(0, 2) == StringDecoder.ReadResourceString(2073980))
                    {
                        // This fragment is the third choice made for the same prefix. Whenever it
                        // is used, the other two points have also taken their first option.
                        builder.AppendLine(StringDecoder.ReadResourceString(2104495));
                    }
                    else
                    {
                        // Key 2104606 is used for every other prefix, so each of the three choices
                        // in mode 3 picks the same side for one pledgee id.
                        builder.AppendLine(StringDecoder.ReadResourceString(2104606));
                    }
                    // Key 2104719 sits between the third depository fragment and the three
                    // fragments that end mode 1.
                    builder.AppendLine(StringDecoder.ReadResourceString(2104719));
                    builder.AppendLine(StringDecoder.ReadResourceString(712181));
                    builder.AppendLine(StringDecoder.ReadResourceString(908732));
                    builder.AppendLine(StringDecoder.ReadResourceString(2093209));
                    // Mode 3 goes on past mode 1's ending with its own closing part, so its
                    // statement is longer than mode 1's.
                    builder.AppendLine(StringDecoder.ReadResourceString(539289));
                    builder.AppendLine(StringDecoder.ReadResourceString(2104828));
                    builder.AppendLine(StringDecoder.ReadResourceString(2104929));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105030));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105139));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105246));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105343));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105436));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105533));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105630));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105719));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105840));
                    builder.AppendLine(StringDecoder.ReadResourceString(2105949));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106050));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106171));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106264));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106367));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106466));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106567));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106682));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106775));
                    builder.AppendLine(StringDecoder.ReadResourceString(2106898));
                    builder.AppendLine(StringDecoder.ReadResourceString(2107021));
                    // This is the last fragment of mode 3. The rate step further down applies only
                    // to the rows this statement returns.
                    builder.AppendLine(StringDecoder.ReadResourceString(2107074));
                }
                else
                {

                    // This default statement has no depository-dependent fragment. It is the same
                    // for every pledgee DP id, except for the bound value.
                    builder.AppendLine(StringDecoder.ReadResourceString(2107143));
                    // The default statement shares only a few keys with the other modes, such as
                    // 1045895 and 712181, and has no fragment chosen by the pledgee id.
                    builder.AppendLine(StringDecoder.ReadResourceString(2107194));
                    builder.AppendLine(StringDecoder.ReadResourceString(2107348));
                    builder.AppendLine(StringDecoder.ReadResourceString(2107461));
                    builder.AppendLine(StringDecoder.ReadResourceString(2107562));
                    builder.AppendLine(StringDecoder.ReadResourceString(2107655));
                    builder.AppendLine(StringDecoder.ReadResourceString(2107857));
                    builder.AppendLine(StringDecoder.ReadResourceString(2107987));
                    builder.AppendLine(StringDecoder.ReadResourceString(2108076));
                    builder.AppendLine(StringDecoder.ReadResourceString(2108197));
                    builder.AppendLine(StringDecoder.ReadResourceString(2108359));
                    builder.AppendLine(StringDecoder.ReadResourceString(2108484));
                    builder.AppendLine(StringDecoder.ReadResourceString(2108618));
                    builder.AppendLine(StringDecoder.ReadResourceString(2108739));
                    builder.AppendLine(StringDecoder.ReadResourceString(1174119));
                    builder.AppendLine(StringDecoder.ReadResourceString(2108838));
                    builder.AppendLine(StringDecoder.ReadResourceString(2108947));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109036));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109119));
                    // Key 1045895 appears here and in mode 1. A change to that resource affects
                    // both statements.
                    builder.AppendLine(StringDecoder.ReadResourceString(1045895));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109196));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109311));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109422));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109509));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109616));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109703));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109820));
                    builder.AppendLine(StringDecoder.ReadResourceString(2109939));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110050));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110159));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110266));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110389));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110504));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110613));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110730));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110819));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110900));
                    builder.AppendLine(StringDecoder.ReadResourceString(2110933));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111042));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111109));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111218));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111287));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111396));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111479));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111588));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111665));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111774));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111841));
                    builder.AppendLine(StringDecoder.ReadResourceString(2111950));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112029));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112138));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112207));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112272));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112379));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112523));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112657));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112752));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112867));
                    builder.AppendLine(StringDecoder.ReadResourceString(2112982));
                    builder.AppendLine(StringDecoder.ReadResourceString(2113118));
                    builder.AppendLine(StringDecoder.ReadResourceString(2113199));
                    builder.AppendLine(StringDecoder.ReadResourceString(2113266));
                    builder.AppendLine(StringDecoder.ReadResourceString(2113396));
                    // Key 1849020 is used only in the default statement.
                    builder.AppendLine(StringDecoder.ReadResourceString(1849020));
                    builder.AppendLine(StringDecoder.ReadResourceString(2113521));
                    builder.AppendLine(StringDecoder.ReadResourceString(2113653));
                    builder.AppendLine(StringDecoder.ReadResourceString(2113772));
                    builder.AppendLine(StringDecoder.ReadResourceString(2113885));
                    builder.AppendLine(StringDecoder.ReadResourceString(2114063));
                    builder.AppendLine(StringDecoder.ReadResourceString(2114188));
                    builder.AppendLine(StringDecoder.ReadResourceString(2114305));
                    builder.AppendLine(StringDecoder.ReadResourceString(2114443));
                    builder.AppendLine(StringDecoder.ReadResourceString(2114544));
                    builder.AppendLine(StringDecoder.ReadResourceString(2114690));
                    builder.AppendLine(StringDecoder.ReadResourceString(2114797));
                    builder.AppendLine(StringDecoder.ReadResourceString(2114912));
                    builder.AppendLine(StringDecoder.ReadResourceString(2115015));
                    // Key 712181 also appears here, near the end, as in modes 1 and 3.
                    builder.AppendLine(StringDecoder.ReadResourceString(712181));
                    builder.AppendLine(StringDecoder.ReadResourceString(2115098));
                    // This is the last fragment of the default statement. Unlike modes 1 and 3, it
                    // does not end with key 2093209.
                    builder.AppendLine(StringDecoder.ReadResourceString(792233));
                }

                // ToString runs once after all the branches, so the text holds exactly the
                // fragments that the chosen mode appended, in the order they were added.
                lcSql = builder.ToString();
                // This adapter replaces the one for the allowed-days query on loLdcommon. Only the
                // last adapter assigned to moDataadapter is disposed in the finally.
                loLdcommon.moDataadapter = new OracleDataAdapter((lcSql), loLdcommon.gcConn);
                // BindByName is set again because this is a new command, and the setting on the
                // first adapter's command does not carry over.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // Each parameter name comes from a resource string and must match a placeholder in
                // the SQL text exactly, because binding is by name. The same eight parameters are
                // bound whichever mode built the statement.
                OracleParameter party_code = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
                // The pledgee id and pledgee code parameters are declared without a size, so their
                // length follows the bound strings.
                OracleParameter gc_edpid = new OracleParameter(StringDecoder.ReadResourceString(2115185), OracleDbType.Char);
                OracleParameter gc_edpcode = new OracleParameter(StringDecoder.ReadResourceString(2115212), OracleDbType.Char);
                // gd_marketdate and gd_mktdate are different parameters. This one receives
                // tdMarketdate, while the other keeps the PoA date.
                OracleParameter gd_marketdate = new OracleParameter(StringDecoder.ReadResourceString(876532), OracleDbType.Char, 10);
                // gd_fromdate and gd_todate carry the two ends of the seven-day window that starts
                // on the PoA date.
                OracleParameter gd_fromdate = new OracleParameter(StringDecoder.ReadResourceString(2115243), OracleDbType.Char, 10);
                OracleParameter gd_todate = new OracleParameter(StringDecoder.ReadResourceString(2115268), OracleDbType.Char, 10);
                // The firm number is assigned again, although this parameter object already
                // carries it from the allowed-days query.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gn_firmno).Value = loLdcommon.gcFirmnumber;
                // gd_mktdate carries the PoA date in both queries, not tdMarketdate. The market
                // date is bound through gd_marketdate, and the seven-day window through gd_fromdate and
                // gd_todate. Every date goes in as text in the same format string, so the SQL has
                // to read each one with a matching format.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gd_mktdate).Value = tdPoadate.ToString(StringDecoder.ReadResourceString(116866));
                // Only tcClientcode is bound as the client value, so the rows are limited to the
                // client code passed in.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(party_code).Value = tcClientcode;
                // The full pledgee DP id is bound here, while only its first two characters chose
                // the fragments and the selection code.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gc_edpid).Value = tcPledgeedpid;
                // tcPledgeedpcode is used only here, as a bound value. It plays no part in
                // choosing fragments.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gc_edpcode).Value = tcPledgeedpcode;
                // tdMarketdate is used only here, formatted with the same resource format string
                // as the other dates.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gd_marketdate).Value = tdMarketdate.ToString(StringDecoder.ReadResourceString(116866));
                // The window ends are formatted separately. For a PoA date on the 28th of a 30-day
                // month, fromdate falls on the 28th and todate on the 5th of the next month.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gd_fromdate).Value = fromdate.ToString(StringDecoder.ReadResourceString(116866));
                // todate keeps the time of day of tdPoadate, but the format string decides whether
                // any time part reaches the query.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(gd_todate).Value = todate.ToString(StringDecoder.ReadResourceString(116866));
                // dtPois is the table returned on success, so the caller owns it and must dispose
                // it.
                DataTable dtPois = new DataTable();
                // Fill runs the built statement. A syntax error anywhere in the joined fragments,
                // or a placeholder without a bound parameter, shows up here as an exception and
                // ends in the catch.
                loLdcommon.moDataadapter.Fill(dtPois);
                // The parameters are disposed once Fill has copied the rows into dtPois. The table
                // keeps its data after that.
                if (gn_firmno != null) gn_firmno.Dispose(); if (gd_mktdate != null) gd_mktdate.Dispose(); if (gn_selection != null) gn_selection.Dispose();
                // The parameters are disposed before the row count is checked, so both the
                // empty-result return and the success path run without them.
                if (party_code != null) party_code.Dispose(); if (gc_edpcode != null) gc_edpcode.Dispose(); if (gc_edpid != null) gc_edpid.Dispose(); if (gd_marketdate != null) gd_marketdate.Dispose(); if (gd_fromdate != null) gd_fromdate.Dispose(); if (gd_todate != null) gd_todate.Dispose();
                // An empty result is returned as null with a message, the same as a failure. A
                // caller gets a DataTable only when at least one row came back. The finally still
                // disposes the connection after this return.
                if (dtPois.Rows.Count == 0)
                {
                    // The connection is closed here, and the finally then disposes it, as on the
                    // other exits inside the try.
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    // The empty-result message comes from its own resource key, so callers can
                    // tell an empty result apart from a blocked date by the text.
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(97470);
                    // The empty table is disposed because it is not returned.
                    if (dtPois != null) dtPois.Dispose();
                    return null;
                }
                // In modes other than 3, this clear is the last use of the main adapter before the
                // finally disposes it.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Clear();
                if (tnAngleselection == 3)
                {

                    // This step runs only in mode 3, after at least one holding row is known to
                    // exist. The rate query binds no parameters. If it returns no rows, Rows[0]
                    // throws IndexOutOfRangeException and the whole call ends in the catch with
                    // null, even though holdings were found.
                    DataTable dtPrice = new DataTable();
                    // The rate query text has no placeholders, so no parameters are added and
                    // BindByName is not set on this adapter.
                    lcSql = StringDecoder.ReadResourceString(2115303);
                    // Assigning this adapter to moDataadapter makes it the one the finally
                    // disposes. The main-query adapter is no longer referenced by loLdcommon.
                    loLdcommon.moDataadapter = new OracleDataAdapter((lcSql), loLdcommon.gcConn);
                    // The connection is still open after the main Fill, so this query runs on the
                    // same connection without reopening it.
                    loLdcommon.moDataadapter.Fill(dtPrice);

                    // Only the first row of the rate query is read, and the value is cut to a
                    // whole number. If the column holds a numeric fraction, Convert rounds to the
                    // nearest whole number with ties to even: 12.5 becomes 12, 13.5 becomes 14 and
                    // 12.6 becomes 13. A DBNull value throws InvalidCastException.
                    long SecurityRate = Convert.ToInt64(dtPrice.Rows[0][StringDecoder.ReadResourceString(2115447)]);
                    // dtPois has at least one row here, so the loop runs at least once. It visits
                    // every index from 0 to Count - 1.
                    for (int i = 0; i <= dtPois.Rows.Count - 1; i++)
                    {
                        // The mode-3 result must contain this column, or the indexer throws
                        // ArgumentException. Every row gets the same rate. Fill accepts changes by
                        // default, so these assignments turn the rows from Unchanged to Modified.
                        dtPois.Rows[i][StringDecoder.ReadResourceString(2115470)] = SecurityRate;
                    }
                    // Only the rate table is disposed. dtPois, with its overwritten column, goes
                    // back to the caller.
                    if (dtPrice != null) dtPrice.Dispose();
                }

                // Setting these locals to null only drops the references before the return and
                // does not change the result.
                lcSql = null;
                builder = null;
                // On success gcErrormessage also holds text: a fixed prefix followed by the row
                // count. For 25 rows, for example, it ends in "25". Callers cannot treat a
                // non-empty message as an error.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + dtPois.Rows.Count.ToString();
                // The connection is closed before it is returned. The finally then disposes it and
                // clears the field, so the caller receives the rows and no longer holds a usable
                // connection.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    // The table is complete in memory before this close, so closing the connection
                    // does not affect the rows returned.
                    loLdcommon.gcConn.Close();
                }
                // The returned table holds at least one row, and in mode 3 the same rate in the
                // overwritten column of every row.
                return dtPois;
            }
            catch (Exception ex)
            {
                // Any exception inside the try ends here, including those from Substring, Convert,
                // the Fill calls and the row indexers. The method then returns null, and the
                // finally disposes the adapter and connection.
                loLdcommon.ExceptionError(ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(2115491));
                // This method sets no message of its own on this path. What loLdcommon holds
                // afterwards depends on ExceptionError.
                return null;
            }
            finally
            {
                // This finally runs on every path that entered the try: success, the blocked-date
                // return, the empty-result return and the catch. It disposes the adapter and the
                // connection and sets both fields on loLdcommon to null. After such a call
                // loLdcommon holds no connection, so a caller must assign a new, open connection
                // to gcConn before calling this or any other method that uses it.
                if (loLdcommon.moDataadapter != null) loLdcommon.moDataadapter.Dispose();
                // The adapter is disposed only if one is assigned. On every path through the try
                // one has been assigned by then, unless the first constructor threw.
                loLdcommon.moDataadapter = null;
                // gcConn is disposed without a null check. It was read without error by the State
                // check before the try, and no line in the try sets it to null.
                loLdcommon.gcConn.Dispose();
                // With the field set to null, a caller can test gcConn for null to see that it
                // needs to assign a new connection before the next call.
                loLdcommon.gcConn = null;
            }
        }
    }
}
