/*
 * Builds and runs one large Oracle query for a single client and returns the rows as a DataTable,
 * or null on failure with the reason left in the shared Cliole object's gcErrormessage.
 * Ageingacrossyear first turns twelve day counts into pairs of boundary dates, then runs one
 * lookup query per period that may move those dates to a date read from the database, and writes
 * the final dates into the main query's columns. Every piece of SQL text comes from StringLookup
 * by numeric key through AgeingSqltext, joined with values such as firm number, branch code,
 * client code, years, dates and the amount. The connection in loLdcommon must already be open, is
 * reused for every query, and is disposed and set to null in the finally block, so a caller needs
 * a new connection before the next call.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Reflection;
using EncodedStrings;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
       
        
        /// <summary>
        /// The integer switches are compared with fixed values: tnIncludepreviousyear adds
        /// previous-year parts only when it is 1, tnonlyReconciledentries and tnTerminalcodejoin
        /// pick a branch on 0 versus any other value, and tnAgeingonTransactiondate picks on 0 in
        /// the ternaries but adds its extra blocks only when it is exactly 1. The three out strings
        /// stay null unless the code below assigns them.
        /// </summary>
        public DataTable Ageingacrossyear(DateTime tdTransactiondate, int tnTotaldays1, int tnTotaldays2, int tnTotaldays3, int tnAngleselection, int tnTotaldays4, int tnTotaldays5, int tnTotaldays6,  Cliole loLdcommon, int tnTotaldays7, int tnTotaldays8, int tnTotaldays9, int tnTotaldays10, int tnTotaldays11, int tnTotaldays12, int tnIncludepreviousyear, int tnIgnorebounced, int tnonlyReconciledentries, int tnTerminalcodejoin, out string tcCashpayindate, out string tcFopayindate, int tnAgeingonTransactiondate, string tcClientcode, double tnAmount, out string tcSebiageingdate)
        {

            // Declared before the try so the catch block can pass the statement built so far to
            // the error log.
            string lCsqlstatement = string.Empty;
            // Set first so that each early null return still leaves the out parameters with a
            // defined value of null.
            tcCashpayindate = null;
            tcFopayindate = null;
            tcSebiageingdate = null;
            string lcBranchcodecondition;
            DataTable lodataTable;
            DateTime ldTomorrowsdate;
            string lAsvaribles, lSifinkey, lcFirmcondition;
            DataTable loDatatableyear, loDatatablecash;

            try
            {
                // The method never opens the connection itself. Returning here still runs the
                // finally block, which disposes the connection and sets it to null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Open Connection First";
                    return null;
                }

                // The method refuses to run only when the operating system is 64-bit and the
                // process is 32-bit. A 32-bit OS, or a 64-bit process on a 64-bit OS, continues.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = "Please check whether application is installed on corresponding OS";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                // Built once and inserted into the current-year parts of the main query further
                // down, in both the single-angle and the angle-3 parts.
                lcBranchcodecondition = AgeingSqltext(360863) + loLdcommon.gcBranchcode + AgeingSqltext(893);
                lodataTable = new DataTable();
                lAsvaribles = string.Empty;
                lSifinkey = null;
                lcFirmcondition = null;
                // This format is used for every date written into the SQL through lcDateformat and
                // for the three out strings. The reconciled-entry parts use a separate lookup
                // format for tomorrow's date.
                string lcDateformat = StringLookup.GetString(90250);
                // The day after the transaction date is used both as the upper date bound in the
                // main query and as the date of the first column.
                ldTomorrowsdate = tdTransactiondate.AddDays(1);

                // preceding day of each ageing period and the day after it
                int[] laTotaldays = { tnTotaldays1, tnTotaldays2, tnTotaldays3, tnTotaldays4, tnTotaldays5, tnTotaldays6, tnTotaldays7, tnTotaldays8, tnTotaldays9, tnTotaldays10, tnTotaldays11, tnTotaldays12 };
                DateTime[] laPreceedingdays = new DateTime[laTotaldays.Length];
                DateTime[] laNextdays = new DateTime[laTotaldays.Length];
                // Each period gets a boundary date and the day after it. For example, with
                // transaction day D and a day count of 5, the preceding day is D−5 and the next
                // day is D−4. The lookup loop below may replace both dates.
                for (int lnIndex = 0; lnIndex < laTotaldays.Length; lnIndex++)
                {
                    laPreceedingdays[lnIndex] = tdTransactiondate.AddDays(Convert.ToDouble((-1) * (laTotaldays[lnIndex])));
                    laNextdays[lnIndex] = laPreceedingdays[lnIndex].AddDays(1);
                }

                loDatatableyear = new DataTable();
                // The first firm-level query must return at least one row. Only one column of its
                // first row is used, as a flag.
                lCsqlstatement = AgeingSqltext(1881410, 1881507, 1881594) + loLdcommon.gcFirmnumber + AgeingSqltext(893);
                loLdcommon.moDataadapter = new OracleDataAdapter(lCsqlstatement, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatableyear);
                // With no row the method stops. It closes the connection and releases both tables
                // before returning null.
                if (loDatatableyear.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Could not find financial year record for firmn : " + loLdcommon.gcFirmnumber + ".Kindly check for errors ";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    loDatatableyear?.Dispose();
                    loDatatableyear = null;
                    lodataTable?.Dispose();
                    lodataTable = null;
                    return null;

                }
                var lnCheckForTerminalEnabled = loDatatableyear.Rows[0][AgeingSqltext(1881791)];
                // Convert.ToInt16 throws if the column holds DBNull or a non-numeric value. The
                // catch block below then turns that into an error message and a null result.
                short lnCheckForTerminalEnabled2 = Convert.ToInt16(lnCheckForTerminalEnabled);
                // The table is released straight away because only the flag value is kept.
                loDatatableyear.Clear();
                loDatatableyear?.Dispose();
                loDatatableyear = null;

                // get the latest pay in date of every ageing period
                loDatatablecash = new DataTable();
                for (int lnIndex = 0; lnIndex < laTotaldays.Length; lnIndex++)
                {
                    // Fill appends rows to a table that is not empty, so clearing it first makes
                    // Rows[0] below belong to this period's query.
                    loDatatablecash.Clear();
                    lCsqlstatement = AgeingSqltext(1881812, 1881847, 1881934, 1882104, 1882163) + loLdcommon.gcFirmnumber + AgeingSqltext(893);
                    // When the flag is 1, every period gets the same extra piece. Otherwise even
                    // indexes (0, 2, 4 …) get one key and odd indexes (1, 3, 5 …) get the longer
                    // set of keys.
                    if (lnCheckForTerminalEnabled2 == 1)
                    {
                        lCsqlstatement += AgeingSqltext(1882248, 1882339);
                    }
                    else if (lnIndex % 2 == 0)
                    {
                        lCsqlstatement += AgeingSqltext(1882339);
                    }
                    else
                    {
                        lCsqlstatement += AgeingSqltext(1882796, 1882843, 1882938, 1883037, 1883132, 1882843, 1883231, 1883037, 1883330, 1883423);
                    }
                    // The statement also carries the transaction date formatted with lcDateformat.
                    lCsqlstatement += AgeingSqltext(1882430, 1882537) + tdTransactiondate.ToString(lcDateformat) + AgeingSqltext(1352294);
                    lCsqlstatement += AgeingSqltext(1882642);
                    // The day count goes in plus one. For example, tnTotaldays3 = 30 is written as
                    // 31.
                    lCsqlstatement += AgeingSqltext(1882697) + (laTotaldays[lnIndex] + 1).ToString() + AgeingSqltext(1882746);
                    loLdcommon.moDataadapter = new OracleDataAdapter(lCsqlstatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDatatablecash);
                    // When the query returns no row, the dates computed from the day count stay as
                    // they are.
                    if (loDatatablecash.Rows.Count != 0)
                    {
                        DataRow loPayinrow = loDatatablecash.Rows[0];
                        // If the first row's date is P, this period's preceding day becomes P and
                        // its next day becomes P+1, replacing the D−n and D−n+1 computed earlier.
                        laNextdays[lnIndex] = Convert.ToDateTime(loPayinrow[AgeingSqltext(1882771)]).AddDays(1);
                        laPreceedingdays[lnIndex] = Convert.ToDateTime(loPayinrow[AgeingSqltext(1882771)]);
                        // Only periods 0 and 1 feed the out parameters, and only when their query
                        // returned a row. The other periods affect the SQL columns only.
                        if (lnIndex == 0)
                        {
                            tcFopayindate = laPreceedingdays[lnIndex].ToString(lcDateformat);
                        }
                        else if (lnIndex == 1)
                        {
                            tcCashpayindate = laPreceedingdays[lnIndex].ToString(lcDateformat);
                        }
                    }
                }

                // Holds all twelve preceding days, each followed by the same separator text,
                // including after the last one. A period without a database row contributes its
                // computed date.
                tcSebiageingdate = string.Empty;
                foreach (DateTime ldPreceedingday in laPreceedingdays)
                {
                    tcSebiageingdate += ldPreceedingday.ToString(lcDateformat) + AgeingSqltext(194515);
                }

                // This text is inserted into every preceding-day column built in the loop further
                // down.
                lSifinkey = AgeingSqltext(1883472);
                loDatatableyear = new DataTable();
                lCsqlstatement = AgeingSqltext(1883519, 1881507, 1881594) + loLdcommon.gcFirmnumber + AgeingSqltext(893);
                loLdcommon.moDataadapter = new OracleDataAdapter(lCsqlstatement, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatableyear);

                lCsqlstatement = string.Empty;
                // The absolute value decides whether the main statement is built. For example, −3
                // gives 3 and enters the block, but the later checks compare the raw
                // tnAngleselection with 3, so for −3 the extra angle-3 parts are left out.
                int lnAngleselection = Math.Abs(tnAngleselection);
                if (lnAngleselection == 1 || lnAngleselection == 3)
                {
                    // Two firm conditions are built. lcFirmcondition goes into the current-year
                    // parts, and lcFirmcondition1 goes into the previous-year parts further down.
                    lcFirmcondition = AgeingSqltext(360722) + loLdcommon.gcFirmnumber + AgeingSqltext(893);
                    string lcFirmcondition1 = AgeingSqltext(1883616) + loLdcommon.gcFirmnumber + AgeingSqltext(893);
                    // Doubles each single quote, which is how SQL writes a quote inside a string
                    // literal. A null client code stays null and adds nothing when concatenated.
                    string lcClientcode = tcClientcode?.Replace("'", "''");
                    string lcTomorrow = ldTomorrowsdate.ToString(lcDateformat);

                    // Both branches follow the same outline: a current-year part, an optional
                    // previous-year part, then an optional angle-3 part. They differ in the keys
                    // used and in where some pieces sit relative to the tnAgeingonTransactiondate
                    // block.
                    if (tnTerminalcodejoin == 0)
                    {
                        lCsqlstatement += AgeingSqltext(466404, 1883665, 1883700, 1883803, 1883900, 1883953, 1884024, 1884151, 1884270, 1884414);
                        // lcFirmcondition is inserted here with one of its lookup texts swapped
                        // for another. The unchanged form is used later, after the tomorrow date.
                        lCsqlstatement += AgeingSqltext(6143) + lcFirmcondition.Replace(AgeingSqltext(1884654), AgeingSqltext(1884667));
                        lCsqlstatement += AgeingSqltext(1884688) + tnIgnorebounced.ToString() + AgeingSqltext(6143);
                        // The year is the first four characters of gcFinancialyear. A shorter
                        // value makes Substring throw ArgumentOutOfRangeException, which the catch
                        // block reports.
                        lCsqlstatement += AgeingSqltext(1884729) + loLdcommon.gcFinancialyear.Substring(0, 4);
                        lCsqlstatement += AgeingSqltext(1884820) + lcClientcode + AgeingSqltext(893);
                        lCsqlstatement += AgeingSqltext(1487645);
                        // The previous-year part repeats the current-year pieces with the year
                        // lowered by one.
                        if (tnIncludepreviousyear == 1)
                        {
                            lCsqlstatement += AgeingSqltext(1884897, 1883700, 1883803, 1884940, 1885063, 1884024, 1884151, 1884270, 1884414);
                            lCsqlstatement += AgeingSqltext(6143) + lcFirmcondition.Replace(AgeingSqltext(1884654), AgeingSqltext(1884667));
                            lCsqlstatement += AgeingSqltext(1884688) + tnIgnorebounced.ToString() + AgeingSqltext(6143);
                            // The four characters are parsed as an integer and reduced by one. For
                            // example, a year N is written as N−1. Non-numeric text makes
                            // Convert.ToInt32 throw.
                            lCsqlstatement += AgeingSqltext(1884729) + (Convert.ToInt32(loLdcommon.gcFinancialyear.Substring(0, 4)) - 1).ToString();
                            lCsqlstatement += AgeingSqltext(1884820) + lcClientcode + AgeingSqltext(893);
                            lCsqlstatement += AgeingSqltext(1487645);
                        }
                        lCsqlstatement += AgeingSqltext(1885201, 1885236, 1885327);
                        // Any nonzero value of tnAgeingonTransactiondate takes the second, longer
                        // set of keys.
                        lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1885410) : AgeingSqltext(363206, 1885485, 1885566, 250039, 1885629, 1885694);
                        lCsqlstatement += AgeingSqltext(1885745, 1885794, 1885897, 339623, 339672, 1885976, 1044222, 1886029, 1886102, 1886232, 323158, 646832, 1886366, 1886443, 1886102, 1886232, 1886510, 883495, 1886591, 339623, 1886658, 1886713, 886104, 1886780);
                        // A value of 0 adds a single piece. Any other value adds a date filter
                        // built from tomorrow's date plus more keys.
                        if (tnonlyReconciledentries == 0)
                        {
                            lCsqlstatement += AgeingSqltext(1886893);
                        }
                        else
                        {
                            lCsqlstatement += AgeingSqltext(395957);
                            // Tomorrow's date is formatted here with its own lookup format instead
                            // of lcDateformat.
                            lCsqlstatement += AgeingSqltext(1886976) + ldTomorrowsdate.ToString(AgeingSqltext(1887138)) + AgeingSqltext(1887155);
                            lCsqlstatement += AgeingSqltext(1887242, 1887333, 1887242, 619079, 650145, 619207);
                        }
                        lCsqlstatement += AgeingSqltext(1746674, 332345, 1887471, 374090, 1887520, 1887589, 1887723, 1887859, 575886, 1887936, 1888021, 1887589, 1887723, 1887859, 575886, 1888090, 235607, 1663529, 1888153, 1888220, 1888301, 1888352, 1888427, 1888540, 1888651, 1888740, 1888855);
                        // Only the exact value 1 adds this block. A value such as 2 takes the
                        // nonzero side of the ternaries above but skips this block.
                        if (tnAgeingonTransactiondate == 1)
                        {
                            lCsqlstatement += AgeingSqltext(1888976, 1889037, 1889138, 1889231, 1889326);
                        }
                        // The tomorrow date and the unchanged firm condition are added here.
                        lCsqlstatement += AgeingSqltext(1889411) + lcTomorrow + AgeingSqltext(41112) + lcFirmcondition;
                        lCsqlstatement += AgeingSqltext(1889496) + loLdcommon.gcFinancialyear.Substring(0, 4);
                        // The key chosen depends on tnIncludepreviousyear. lAsvaribles is assigned
                        // an empty string and never changed in this method, so it adds nothing
                        // here.
                        lCsqlstatement += AgeingSqltext(tnIncludepreviousyear == 1 ? 1889575 : 1889672) + lAsvaribles + AgeingSqltext(6143) + lcBranchcodecondition + AgeingSqltext(6143);
                        lCsqlstatement += AgeingSqltext(1889691);
                        // The quote-doubled client code is inserted between two lookup texts.
                        lCsqlstatement += AgeingSqltext(1889792) + lcClientcode + AgeingSqltext(893);
                        lCsqlstatement += AgeingSqltext(1889861, 782598, 1889974, 1890037);
                        lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1890096) : AgeingSqltext(363206, 1885485, 1885566, 250039, 1885629, 1890147);
                        lCsqlstatement += AgeingSqltext(1890174);
                        if (tnIncludepreviousyear == 1)
                        {
                            // This previous-year block mirrors the current-year block above. It
                            // uses the year minus one and lcFirmcondition1.
                            lCsqlstatement += AgeingSqltext(1443147, 1890231, 1890324);
                            lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1890409) : AgeingSqltext(671190, 1890486, 1890569, 60389, 1890634, 1890701);
                            lCsqlstatement += AgeingSqltext(1890754);
                            if (tnonlyReconciledentries == 0)
                            {
                                lCsqlstatement += AgeingSqltext(1890845);
                            }
                            else
                            {
                                lCsqlstatement += AgeingSqltext(604598);
                                lCsqlstatement += AgeingSqltext(1890928) + ldTomorrowsdate.ToString(AgeingSqltext(1887138)) + AgeingSqltext(1891072);
                                lCsqlstatement += AgeingSqltext(1891159, 1891232, 1891159, 324471, 326128, 1891351);
                            }
                            lCsqlstatement += AgeingSqltext(1891412, 1891495, 1891594, 1891677, 1891798, 1891917, 1892055, 1892170);
                            if (tnAgeingonTransactiondate == 1)
                            {
                                lCsqlstatement += AgeingSqltext(1892291, 1892414, 1892515, 1892608, 1892703);
                            }
                            // The previous-year parts use lcFirmcondition1 rather than
                            // lcFirmcondition.
                            lCsqlstatement += AgeingSqltext(1892788) + lcTomorrow + AgeingSqltext(41112) + lcFirmcondition1;
                            lCsqlstatement += AgeingSqltext(1892873) + (Convert.ToInt32(loLdcommon.gcFinancialyear.Substring(0, 4)) - 1).ToString();
                            lCsqlstatement += AgeingSqltext(1892954);
                            lCsqlstatement += AgeingSqltext(1893065) + lcClientcode + AgeingSqltext(893);
                            lCsqlstatement += AgeingSqltext(1893136, 782598, 1893251, 1893314);
                            lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1893373) : AgeingSqltext(363206, 1893424, 1885566, 250039, 1893505, 1890147);
                            lCsqlstatement += AgeingSqltext(1893570);
                        }
                        // This part is added only when the raw value is exactly 3, so both 1 and
                        // −3 skip it.
                        if (tnAngleselection == 3)
                        {
                            lCsqlstatement += AgeingSqltext(380982, 1893627, 1893716);
                            lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1885410) : AgeingSqltext(363206, 1885485, 1885566, 250039, 1885629, 1885694);
                            lCsqlstatement += AgeingSqltext(1893811);
                            if (tnonlyReconciledentries == 0)
                            {
                                lCsqlstatement += AgeingSqltext(1893898);
                            }
                            else
                            {
                                lCsqlstatement += AgeingSqltext(604598);
                                lCsqlstatement += AgeingSqltext(1893981) + ldTomorrowsdate.ToString(AgeingSqltext(1887138)) + AgeingSqltext(1887155);
                                lCsqlstatement += AgeingSqltext(1894125, 1894198, 1894125, 324471, 326128, 1891351);
                            }
                            lCsqlstatement += AgeingSqltext(1894317, 1888301, 1894396, 1894497, 1894618, 1888651, 1888740, 1888855, 1888352, 1888427, 1888540);
                            if (tnAgeingonTransactiondate == 1)
                            {
                                lCsqlstatement += AgeingSqltext(1888976, 1889037, 1889138, 1889231, 1889326);
                            }
                            lCsqlstatement += AgeingSqltext(1889411) + lcTomorrow + AgeingSqltext(41112) + lcFirmcondition;
                            lCsqlstatement += AgeingSqltext(1889496) + loLdcommon.gcFinancialyear.Substring(0, 4);
                            lCsqlstatement += AgeingSqltext(tnIncludepreviousyear == 1 ? 1894735 : 1464096) + lAsvaribles + AgeingSqltext(6143) + lcBranchcodecondition + AgeingSqltext(6143);
                            lCsqlstatement += AgeingSqltext(1889691);
                            lCsqlstatement += AgeingSqltext(1894848) + lcClientcode + AgeingSqltext(893);
                            lCsqlstatement += AgeingSqltext(1889861, 782598, 1889974, 1894923);
                            lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1890096) : AgeingSqltext(363206, 1885485, 1885566, 250039, 1885629, 1890147);
                            lCsqlstatement += AgeingSqltext(1890174);
                            if (tnIncludepreviousyear == 1)
                            {
                                lCsqlstatement += AgeingSqltext(1443147, 1890231, 1894996);
                                lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1890409) : AgeingSqltext(671190, 1890486, 1890569, 60389, 1890634, 1890701);
                                lCsqlstatement += AgeingSqltext(1890754);
                                if (tnonlyReconciledentries == 0)
                                {
                                    lCsqlstatement += AgeingSqltext(1890845);
                                }
                                else
                                {
                                    lCsqlstatement += AgeingSqltext(604598);
                                    lCsqlstatement += AgeingSqltext(1890928) + ldTomorrowsdate.ToString(AgeingSqltext(1887138)) + AgeingSqltext(1891072);
                                    lCsqlstatement += AgeingSqltext(1891159, 1891232, 1891159, 324471, 326128, 1891351);
                                }
                                lCsqlstatement += AgeingSqltext(1891412, 1891495, 1895095, 1895245, 1895366, 1891917, 1892055, 1892170, 1891594, 1891677, 1891798);
                                if (tnAgeingonTransactiondate == 1)
                                {
                                    lCsqlstatement += AgeingSqltext(1892291, 1892414, 1892515, 1892608, 1892703);
                                }
                                lCsqlstatement += AgeingSqltext(1892788) + lcTomorrow + AgeingSqltext(41112) + lcFirmcondition1;
                                lCsqlstatement += AgeingSqltext(1895483) + (Convert.ToInt32(loLdcommon.gcFinancialyear.Substring(0, 4)) - 1).ToString();
                                lCsqlstatement += AgeingSqltext(1895562);
                                lCsqlstatement += AgeingSqltext(1895671) + lcClientcode + AgeingSqltext(893);
                                lCsqlstatement += AgeingSqltext(1889861, 782598, 1893251, 1894923);
                                lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1893373) : AgeingSqltext(363206, 1893424, 1885566, 250039, 1893505, 1890147);
                                lCsqlstatement += AgeingSqltext(1893570);
                            }
                        }
                    }
                    else
                    {
                        // This is the branch for a nonzero tnTerminalcodejoin. It starts with a
                        // longer key list than the branch for 0 and uses different keys around the
                        // client code.
                        lCsqlstatement += AgeingSqltext(466404, 1883665, 1883700, 1898848, 1883900, 1883953, 1884024, 1884151, 1884270, 1898939, 1899006, 1899125, 1884414);
                        lCsqlstatement += AgeingSqltext(6143) + lcFirmcondition.Replace(AgeingSqltext(1884654), AgeingSqltext(1884667));
                        lCsqlstatement += AgeingSqltext(1884688) + tnIgnorebounced.ToString() + AgeingSqltext(6143);
                        lCsqlstatement += AgeingSqltext(1884729) + loLdcommon.gcFinancialyear.Substring(0, 4);
                        lCsqlstatement += AgeingSqltext(1899240) + lcClientcode + AgeingSqltext(893);
                        lCsqlstatement += AgeingSqltext(1487645);
                        if (tnIncludepreviousyear == 1)
                        {
                            lCsqlstatement += AgeingSqltext(1884897, 1883700, 1898848, 1884940, 1885063, 1884024, 1884151, 1884270, 1899309, 1899006, 1899125, 1884414);
                            lCsqlstatement += AgeingSqltext(6143) + lcFirmcondition.Replace(AgeingSqltext(1884654), AgeingSqltext(1884667));
                            lCsqlstatement += AgeingSqltext(1884688) + tnIgnorebounced.ToString() + AgeingSqltext(6143);
                            lCsqlstatement += AgeingSqltext(1884729) + (Convert.ToInt32(loLdcommon.gcFinancialyear.Substring(0, 4)) - 1).ToString();
                            lCsqlstatement += AgeingSqltext(1899240) + lcClientcode + AgeingSqltext(893);
                            lCsqlstatement += AgeingSqltext(1487645);
                        }
                        // This part differs from the tnTerminalcodejoin = 0 branch only in its
                        // last key.
                        lCsqlstatement += AgeingSqltext(1885201, 1885236, 1899439);
                        lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1885410) : AgeingSqltext(363206, 1885485, 1885566, 250039, 1885629, 1885694);
                        lCsqlstatement += AgeingSqltext(1885745, 1885794, 1885897, 339623, 339672, 1885976, 1044222, 1886029, 1886102, 1886232, 323158, 646832, 1886366, 1886443, 1886102, 1886232, 1886510, 883495, 1886591, 339623, 1886658, 1886713, 886104, 1886780);
                        if (tnonlyReconciledentries == 0)
                        {
                            lCsqlstatement += AgeingSqltext(1886893);
                        }
                        else
                        {
                            lCsqlstatement += AgeingSqltext(395957);
                            lCsqlstatement += AgeingSqltext(1886976) + ldTomorrowsdate.ToString(AgeingSqltext(1887138)) + AgeingSqltext(1887155);
                            lCsqlstatement += AgeingSqltext(1887242, 1887333, 1887242, 619079, 650145, 619207);
                        }
                        lCsqlstatement += AgeingSqltext(1746674, 332345, 1887471, 374090, 1887520, 1887589, 1887723, 1887859, 575886, 1887936, 1888021, 1887589, 1887723, 1887859, 575886, 1888090, 235607, 1663529, 1888153, 1888220, 1888301, 1888352, 1888427, 1888540);
                        if (tnAgeingonTransactiondate == 1)
                        {
                            lCsqlstatement += AgeingSqltext(1888976, 1889037, 1889138, 1889231, 1889326);
                        }
                        // Here these keys come after the optional tnAgeingonTransactiondate block,
                        // together with three extra keys. In the other branch the first three were
                        // appended before it.
                        lCsqlstatement += AgeingSqltext(1888651, 1888740, 1888855, 1899524, 1899589, 1899688);
                        lCsqlstatement += AgeingSqltext(1889411) + lcTomorrow + AgeingSqltext(41112) + lcFirmcondition;
                        lCsqlstatement += AgeingSqltext(1889496) + loLdcommon.gcFinancialyear.Substring(0, 4);
                        lCsqlstatement += AgeingSqltext(tnIncludepreviousyear == 1 ? 1889575 : 1889672) + lAsvaribles + AgeingSqltext(6143) + lcBranchcodecondition + AgeingSqltext(6143);
                        lCsqlstatement += AgeingSqltext(1889691);
                        lCsqlstatement += AgeingSqltext(1899779) + lcClientcode + AgeingSqltext(893);
                        lCsqlstatement += AgeingSqltext(1889861, 782598, 1889974, 1899840);
                        lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1890096) : AgeingSqltext(363206, 1885485, 1885566, 250039, 1885629, 1890147);
                        lCsqlstatement += AgeingSqltext(1890174);
                        if (tnIncludepreviousyear == 1)
                        {
                            // This is the previous-year part of this branch, again using the year
                            // minus one and lcFirmcondition1.
                            lCsqlstatement += AgeingSqltext(1443147, 1890231, 1899901);
                            lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1890409) : AgeingSqltext(671190, 1890486, 1890569, 60389, 1890634, 1890701);
                            lCsqlstatement += AgeingSqltext(1890754);
                            if (tnonlyReconciledentries == 0)
                            {
                                lCsqlstatement += AgeingSqltext(1890845);
                            }
                            else
                            {
                                lCsqlstatement += AgeingSqltext(604598);
                                lCsqlstatement += AgeingSqltext(1890928) + ldTomorrowsdate.ToString(AgeingSqltext(1887138)) + AgeingSqltext(1891072);
                                lCsqlstatement += AgeingSqltext(1891159, 1891232, 1891159, 324471, 326128, 1891351);
                            }
                            lCsqlstatement += AgeingSqltext(1891412, 1891495, 1891594, 1891677, 1891798);
                            if (tnAgeingonTransactiondate == 1)
                            {
                                lCsqlstatement += AgeingSqltext(1892291, 1892414, 1892515, 1892608, 1892703);
                            }
                            // As in the current-year part, some keys are moved after the optional
                            // block and extra keys are added.
                            lCsqlstatement += AgeingSqltext(1891917, 1892055, 1892170, 1899988, 1900101, 1900200);
                            lCsqlstatement += AgeingSqltext(1892788) + lcTomorrow + AgeingSqltext(41112) + lcFirmcondition1;
                            lCsqlstatement += AgeingSqltext(1895483) + (Convert.ToInt32(loLdcommon.gcFinancialyear.Substring(0, 4)) - 1).ToString();
                            lCsqlstatement += AgeingSqltext(1895562);
                            lCsqlstatement += AgeingSqltext(1900291) + lcClientcode + AgeingSqltext(893);
                            lCsqlstatement += AgeingSqltext(1889861, 782598, 1893251, 1899840);
                            lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1893373) : AgeingSqltext(363206, 1893424, 1885566, 250039, 1893505, 1890147);
                            lCsqlstatement += AgeingSqltext(1893570);
                        }
                        // This angle-3 part also tests the raw tnAngleselection, so −3 skips it
                        // here as well.
                        if (tnAngleselection == 3)
                        {
                            lCsqlstatement += AgeingSqltext(380982, 1893627, 1900350);
                            lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1885410) : AgeingSqltext(363206, 1885485, 1885566, 250039, 1885629, 1885694);
                            lCsqlstatement += AgeingSqltext(1893811);
                            if (tnonlyReconciledentries == 0)
                            {
                                lCsqlstatement += AgeingSqltext(1893898);
                            }
                            else
                            {
                                lCsqlstatement += AgeingSqltext(604598);
                                lCsqlstatement += AgeingSqltext(1893981) + ldTomorrowsdate.ToString(AgeingSqltext(1887138)) + AgeingSqltext(1887155);
                                lCsqlstatement += AgeingSqltext(1894125, 1894198, 1894125, 324471, 326128, 1891351);
                            }
                            lCsqlstatement += AgeingSqltext(1894317, 1888301, 1894396, 1894497, 1894618, 1888352, 1888427, 1888540);
                            if (tnAgeingonTransactiondate == 1)
                            {
                                lCsqlstatement += AgeingSqltext(1888976, 1889037, 1889138, 1889231, 1889326);
                            }
                            lCsqlstatement += AgeingSqltext(1888651, 1888740, 1888855, 1899524, 1899589, 1899688);
                            lCsqlstatement += AgeingSqltext(1889411) + lcTomorrow + AgeingSqltext(41112) + lcFirmcondition;
                            // This year filter uses a different lead key than the matching
                            // current-year parts, but the year value is the same.
                            lCsqlstatement += AgeingSqltext(1615077) + loLdcommon.gcFinancialyear.Substring(0, 4);
                            lCsqlstatement += AgeingSqltext(tnIncludepreviousyear == 1 ? 1894735 : 1464096) + lAsvaribles + AgeingSqltext(6143) + lcBranchcodecondition + AgeingSqltext(6143);
                            lCsqlstatement += AgeingSqltext(1889691);
                            lCsqlstatement += AgeingSqltext(1899779) + lcClientcode + AgeingSqltext(893);
                            lCsqlstatement += AgeingSqltext(1889861, 782598, 1889974, 1899840);
                            lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1890096) : AgeingSqltext(363206, 1885485, 1885566, 250039, 1885629, 1890147);
                            lCsqlstatement += AgeingSqltext(1890174);
                            if (tnIncludepreviousyear == 1)
                            {
                                lCsqlstatement += AgeingSqltext(1443147, 1890231, 1899901);
                                lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1890409) : AgeingSqltext(671190, 1890486, 1890569, 60389, 1890634, 1890701);
                                lCsqlstatement += AgeingSqltext(1890754);
                                if (tnonlyReconciledentries == 0)
                                {
                                    lCsqlstatement += AgeingSqltext(1890845);
                                }
                                else
                                {
                                    lCsqlstatement += AgeingSqltext(604598);
                                    lCsqlstatement += AgeingSqltext(1890928) + ldTomorrowsdate.ToString(AgeingSqltext(1887138)) + AgeingSqltext(1891072);
                                    lCsqlstatement += AgeingSqltext(1891159, 1891232, 1891159, 324471, 326128, 1891351);
                                }
                                lCsqlstatement += AgeingSqltext(1891412, 1891495, 1895095, 1895245, 1895366, 1891594, 1891677, 1891798);
                                if (tnAgeingonTransactiondate == 1)
                                {
                                    lCsqlstatement += AgeingSqltext(1892291, 1892414, 1892515, 1892608, 1892703);
                                }
                                lCsqlstatement += AgeingSqltext(1891917, 1892055, 1892170, 1899988, 1900101, 1900200);
                                lCsqlstatement += AgeingSqltext(1892788) + lcTomorrow + AgeingSqltext(41112) + lcFirmcondition1;
                                // This is the previous-year filter of the angle-3 part. The year
                                // is again the first four characters minus one.
                                lCsqlstatement += AgeingSqltext(1900433) + (Convert.ToInt32(loLdcommon.gcFinancialyear.Substring(0, 4)) - 1).ToString();
                                lCsqlstatement += AgeingSqltext(1895562);
                                lCsqlstatement += AgeingSqltext(1895671) + lcClientcode + AgeingSqltext(893);
                                lCsqlstatement += AgeingSqltext(1889861, 782598, 1893251, 1899840);
                                lCsqlstatement += tnAgeingonTransactiondate == 0 ? AgeingSqltext(1893373) : AgeingSqltext(363206, 1893424, 1885566, 250039, 1893505, 1890147);
                                lCsqlstatement += AgeingSqltext(1893570);
                            }
                        }
                    }

                    // date columns of the ageing periods
                    lCsqlstatement += AgeingSqltext(795859, 1895732, 1895763, 1895794, 1895827, 1895860, 1895959);
                    // Thirteen next-day columns are written. Column 0 uses tomorrow's date, and
                    // columns 1 to 12 use laNextdays[0] to laNextdays[11], so the key count must
                    // stay one more than the number of periods.
                    int[] laNextkeys = { 1896240, 1896321, 1896406, 1896491, 1896576, 1896661, 1896746, 1896831, 1896916, 1897001, 1897086, 1897173, 1897260 };
                    for (int lnIndex = 0; lnIndex < laNextkeys.Length; lnIndex++)
                    {
                        // For example, lnIndex 0 uses the day after the transaction date, and
                        // lnIndex 5 uses the next day of the fifth period (laNextdays[4]).
                        DateTime ldColumndate = lnIndex == 0 ? ldTomorrowsdate : laNextdays[lnIndex - 1];
                        lCsqlstatement += AgeingSqltext(1896006) + ldColumndate.ToString(lcDateformat) + AgeingSqltext(415054);
                        lCsqlstatement += AgeingSqltext(1896115, 332292, 1088650, laNextkeys[lnIndex], 1895959);
                    }
                    // Twelve preceding-day columns are written, one per period. The key count must
                    // match laPreceedingdays.
                    int[] laPreceedingkeys = { 1897509, 1897592, 1897675, 1897809, 1897892, 1897975, 1898058, 1898141, 1898224, 1898307, 1898392, 1898477 };
                    for (int lnIndex = 0; lnIndex < laPreceedingkeys.Length; lnIndex++)
                    {
                        lCsqlstatement += AgeingSqltext(1897347) + laPreceedingdays[lnIndex].ToString(lcDateformat) + AgeingSqltext(415054);
                        // Indexes whose remainder after division by 6 is 3, 4 or 5 (that is 3, 4,
                        // 5, 9, 10, 11) use one lead key, and the others use another. lSifinkey is
                        // inserted in both cases.
                        lCsqlstatement += AgeingSqltext(lnIndex % 6 >= 3 ? 1897758 : 1897456) + lSifinkey + AgeingSqltext(6143);
                        // Only indexes 3 and 9 (remainder 3) use the alternative first key. Every
                        // column then adds the same key and its own column key.
                        lCsqlstatement += AgeingSqltext(lnIndex % 6 == 3 ? 250561 : 332292, 1088650, laPreceedingkeys[lnIndex]);
                        // Every column except the last is followed by the separator key. The last
                        // one instead gets a closing pair of keys.
                        lCsqlstatement += lnIndex == laPreceedingkeys.Length - 1 ? AgeingSqltext(1898562, 1898621) : AgeingSqltext(1895959);
                    }
                    // Tomorrow's date is added once more after all the date columns.
                    lCsqlstatement += AgeingSqltext(1898686) + lcTomorrow + AgeingSqltext(41112);
                    lCsqlstatement += AgeingSqltext(1010491, 1898779);

                    // amount bands
                    int[,] laAmountkeys =
                    {
                        { 1900597, 1900696, 1900795, 1901068, 1901202, 1901287, 1901362 },
                        { 1901447, 1901512, 1901611, 1901871, 1902005, 1902090, 1902165 },
                        { 1902250, 1902315, 1902414, 1902674, 1902808, 1902895, 1902970 },
                        { 1903055, 1903120, 1903219, 1903479, 1903613, 1903698, 1903773 },
                        { 1903858, 1903923, 1904022, 1904282, 1904416, 1904501, 1904576 },
                        { 1904661, 1904726, 1904825, 1905085, 1905219, 1905304, 1905379 },
                        { 1905464, 1905529, 1905628, 1905888, 1906022, 1906107, 1906182 },
                        { 1906267, 1906332, 1906431, 1906691, 1906825, 1906910, 1906985 },
                        { 1907070, 1907135, 1907234, 1907494, 1907628, 1907713, 1907788 },
                        { 1907873, 1907938, 1908039, 1908307, 1908445, 1908534, 1908611 },
                        { 1908698, 1908765, 1908866, 1909134, 1909272, 1909359, 1909436 },
                        { 1909523, 1909590, 1909691, 1909959, 1910097, 1910186, 1910263 }
                    };
                    // There are twelve bands, each described by one row of seven keys. The key
                    // positions per row are fixed: 0 and 1 open the band, tnAmount follows keys 2
                    // and 4, and key 6 closes it.
                    lCsqlstatement += AgeingSqltext(1900514);
                    for (int lnIndex = 0; lnIndex < laAmountkeys.GetLength(0); lnIndex++)
                    {
                        lCsqlstatement += AgeingSqltext(laAmountkeys[lnIndex, 0], 671190, laAmountkeys[lnIndex, 1], 327724);
                        // tnAmount is written with double.ToString(), which formats the value
                        // using the current culture.
                        lCsqlstatement += AgeingSqltext(laAmountkeys[lnIndex, 2]) + tnAmount.ToString() + AgeingSqltext(1901055);
                        lCsqlstatement += AgeingSqltext(laAmountkeys[lnIndex, 3]);
                        // The second use of tnAmount in each band sits between the band's keys 4
                        // and 5.
                        lCsqlstatement += AgeingSqltext(laAmountkeys[lnIndex, 4]) + tnAmount.ToString() + AgeingSqltext(laAmountkeys[lnIndex, 5]);
                        lCsqlstatement += AgeingSqltext(laAmountkeys[lnIndex, 6], 60389, 327724);
                    }
                    // These keys close the amount bands.
                    lCsqlstatement += AgeingSqltext(1910350, 1910415);

                    // A final firm filter is added, and then the ending chosen by
                    // tnTerminalcodejoin.
                    lCsqlstatement += AgeingSqltext(432159, 928317) + loLdcommon.gcFirmnumber + AgeingSqltext(893);
                    lCsqlstatement += AgeingSqltext(tnTerminalcodejoin == 0 ? 1910474 : 1910585);
                    lCsqlstatement += AgeingSqltext(1125894, 1910698);
                }

                // Fill runs the statement built above and adds the resulting rows to lodataTable,
                // which was created empty at the start of the try block.
                loLdcommon.moDataadapter = new OracleDataAdapter(lCsqlstatement, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(lodataTable);

                // On success gcErrormessage is still set, but to the row count, so callers cannot
                // use a non-empty message alone as a sign of failure.
                loLdcommon.gcErrormessage = "Number of Client found " + lodataTable.Rows.Count;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();

                }
                lCsqlstatement = null;
                // Only the period lookup table is released here. The result table is returned to
                // the caller, who owns it from then on.
                loDatatablecash?.Dispose();
                loDatatablecash = null;
                return lodataTable;
            }
            catch (Exception ex)
            {
                // lnLinenumber stays 0 when the stack trace has no line information, for example
                // when no debug symbols are present.
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @"line \d+"))
                {
                    // need to fetch the line number
                    String lcTemp1 = ex.StackTrace;
                    // This check requires the first "line N" match to start after position 0
                    // before the number is read.
                    if (Regex.Match(lcTemp1, @"line \d+").Index > 0)
                    {
                        var lcTemp2 = Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value;
                        lnLinenumber = Convert.ToInt32(lcTemp2);
                    }
                }

                // The message joins the exception text, the method name found by reflection, and
                // the extracted line number.
                loLdcommon.gcErrormessage = "Error in method(common) : " + ex.Message + System.Environment.NewLine + @"Function :" + MethodBase.GetCurrentMethod().Name + "" + @" Line : " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();

                }
                // The statement built up to the failure is logged together with the stack trace
                // and the firm number.
                loLdcommon.WriteToErrorLog(@"Level : " + "curestatus", ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lCsqlstatement);
                // Null signals failure to the caller, and gcErrormessage then holds the reason.
                return null;

            }
            finally
            {
                // the data adapter and the connection are released and the variables are made null
                loLdcommon.moDataadapter?.Dispose();
                // The finally block runs on every return, including the early null returns. It
                // leaves loLdcommon without an adapter or a connection.
                loLdcommon.moDataadapter = null;
                // Dispose is called without a null check, so loLdcommon.gcConn must not be null
                // when this block runs.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Looks up each key with StringLookup.GetString and joins the results in argument order,
        /// with no separator. For example, keys (a, b, c) give text(a)+text(b)+text(c), and a call
        /// with no keys returns an empty string.
        /// </summary>
        private static string AgeingSqltext(params int[] taKeys)
        {
            string lcText = string.Empty;
            foreach (int lnKey in taKeys)
            {
                lcText += StringLookup.GetString(lnKey);
            }
            return lcText;
        }


    }
}
