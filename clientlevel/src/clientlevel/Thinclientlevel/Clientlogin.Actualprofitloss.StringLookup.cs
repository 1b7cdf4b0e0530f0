/*
 * Builds and runs one large Oracle query and returns its rows as a DataTable. The query is
 * filtered by the caller's exchange codes, book type codes, settlement range, firm, date range and
 * client filter. All shared state lives on the Cliole object passed in: the open connection, firm
 * number, financial year and branch code are read from it, and the adapter, the status message and
 * any error log entry are written back to it. Filter clauses are assembled first, then spliced
 * into a statement built from many text fragments fetched from StringLookup by number, in several
 * runs that repeat with the same or rewritten filters. The finally block always disposes the
 * adapter and connection and sets both to null, so each call needs a fresh open connection.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Web;
using System.Text.RegularExpressions;
using System.Reflection;
using BLL;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Net.Mime;
using EncodedStrings;



namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Derives from BllDisposable; the method below keeps no state in the instance and reads and
    /// writes only the Cliole object it is given.
    /// </summary>
    public class Clientlogin : BllDisposable
    {


        /*
		********************************
		*Actual Profit and Loss Report*
		********************************
       */

        public DataTable Actualprofitloss(int tnAngleselection, int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
                                       int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, Cliole loLdcommon, string tcClientfilter, int tnFirmselection, string tcFirmfilter)

        {
            // For tnEntireexchange and tnEntirebooktype, 0 means restrict to the listed codes and
            // any other value means no restriction. For tnFirmselection, 1 means use tcFirmfilter
            // and anything else falls back to the session firm number. Every failure path returns
            // null with gcErrormessage set.
            string lcSqlstatement = string.Empty;
            // Every return, including the two early ones below, passes through the finally block,
            // so the connection is disposed even when the query never runs.
            try
            {
                // gcConn must already be open; a closed connection yields null and a message, and
                // no attempt is made to open it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection is not Opened";
                    return (null);
                }
                // On a 64-bit OS the method refuses to run inside a 32-bit process; on a 32-bit OS
                // this check is skipped entirely.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = "Please remove PlatformTarget of x86 platform from the connected project";
                        // Closed here explicitly, although the finally block disposes the
                        // connection anyway.
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return (null);
                    }
                }

                // Each caller text value has every single quote doubled before it is spliced into
                // the statement, so AB'C becomes AB''C and stays inside one quoted literal; null
                // values are left as null.
                if (tcExchangecode != null)
                {
                    tcExchangecode = tcExchangecode.Replace("'", "''");
                }
                if (tcBooktypecode != null)
                {
                    tcBooktypecode = tcBooktypecode.Replace("'", "''");
                }
                if (tcFirmfilter != null)
                {
                    tcFirmfilter = tcFirmfilter.Replace("'", "''");
                }
                if (tcClientfilter != null)
                {
                    tcClientfilter = tcClientfilter.Replace("'", "''");
                }

                String loBranchcodejoin = "";
                String loExchangecodejoin = "";
                String lcCheck = "";

                // Both join strings wrap the session branch code, inserted as stored, between an
                // opening fragment and fragment 893, the closer appended after every single
                // session value and client filter in this method.
                loBranchcodejoin = StringLookup.GetString(466326) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                loExchangecodejoin = StringLookup.GetString(466365) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                //Company Select Or Bookwise Select
                String oEntireexc = "";
                String recordfilter_exsettelment = "";
                String oEntirebk = "";
                String recordfilter_booktype = "";
                String tcwhere = "";
                String recordfilter_booktype_p = "";
                String tcwhere_otherexp = "";
                String recordfilter_branchandcompny = "";

                // Each comma in the code list is replaced by a separator fragment, so a list A,B
                // becomes A, separator, B, placed between an opening fragment and closing fragment
                // 26490. With the flag at 0 and a null list, Replace throws, and the catch block
                // returns null.
                if (tnEntireexchange == 0)
                {
                    oEntireexc = oEntireexc + StringLookup.GetString(480042) + tcExchangecode.Replace(",", StringLookup.GetString(480087)) + StringLookup.GetString(26490);
                    // The second form uses its own opening and separator fragments but the same
                    // closer, 26490.
                    recordfilter_exsettelment = recordfilter_exsettelment + StringLookup.GetString(470658) + tcExchangecode.Replace(",", StringLookup.GetString(470703)) + StringLookup.GetString(26490);
                }
                // Same shape as the exchange filter, using the book type list and its own
                // fragments; a nonzero flag leaves both strings empty.
                if (tnEntirebooktype == 0)
                {
                    oEntirebk = oEntirebk + StringLookup.GetString(480130) + tcBooktypecode.Replace(",", StringLookup.GetString(480171)) + StringLookup.GetString(26490);
                    recordfilter_booktype = recordfilter_booktype + StringLookup.GetString(470746) + tcBooktypecode.Replace(",", StringLookup.GetString(470787)) + StringLookup.GetString(26490);
                }
                // The settlement range is added only when at least one of the two lists restricts
                // the query; with both flags nonzero, no range is applied. The bounds go in as
                // plain integer text, for example 101 and 140, and need no quote handling.
                if (tnEntireexchange == 0 || tnEntirebooktype == 0)
                {
                    tcwhere = tcwhere + StringLookup.GetString(1595783) + tnStartsettlement.ToString() + StringLookup.GetString(480249) + tnEndsettlement.ToString() + StringLookup.GetString(382402);
                    // This second form differs only in its opening and middle fragments; both
                    // forms end with 382402.
                    recordfilter_booktype_p = recordfilter_booktype_p + StringLookup.GetString(1595824) + tnStartsettlement.ToString() + StringLookup.GetString(1595865) + tnEndsettlement.ToString() + StringLookup.GetString(382402);
                }

                //******BRANCH SELECTION START HERE ******//

                if (tnFirmselection == 1)
                {
                    // Selection 1 turns tcFirmfilter into a list filter exactly like the exchange
                    // list, with commas replaced by a separator and closer 26490.
                    tcwhere_otherexp = tcwhere_otherexp + StringLookup.GetString(1596102) + tcFirmfilter.Replace(",", StringLookup.GetString(1596151)) + StringLookup.GetString(26490);
                    recordfilter_branchandcompny = recordfilter_branchandcompny + StringLookup.GetString(1596198) + tcFirmfilter.Replace(",", StringLookup.GetString(1596247)) + StringLookup.GetString(26490);
                }
                else
                {
                    // Without a firm list, the filter pins the session firm number and closes with
                    // 893, so one of the two firm filters is always present in the statement.
                    tcwhere_otherexp = tcwhere_otherexp + StringLookup.GetString(1596465) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                    recordfilter_branchandcompny = recordfilter_branchandcompny + StringLookup.GetString(1596512) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }

                //****** BRANCH SELECTION END HERE ******//

                lcSqlstatement += StringLookup.GetString(1596669);
                // Fragment order matters because each fragment continues the text of the one
                // before it. Fragment numbers repeat across the runs; for example, 1596811
                // followed by 1311095 opens the first, second and fourth runs, which is how those
                // runs share their structure.
                lcSqlstatement += StringLookup.GetString(1596720);
                lcSqlstatement += StringLookup.GetString(939682);
                lcSqlstatement += StringLookup.GetString(1596811);
                lcSqlstatement += StringLookup.GetString(1311095);
                lcSqlstatement += StringLookup.GetString(1596924);
                lcSqlstatement += StringLookup.GetString(1597049);
                lcSqlstatement += StringLookup.GetString(1597197);
                lcSqlstatement += StringLookup.GetString(1597324);
                lcSqlstatement += StringLookup.GetString(1597480);
                lcSqlstatement += StringLookup.GetString(1597601);
                lcSqlstatement += StringLookup.GetString(1597739);
                lcSqlstatement += StringLookup.GetString(1597860);
                lcSqlstatement += StringLookup.GetString(250561);
                lcSqlstatement += StringLookup.GetString(1597998);
                lcSqlstatement += StringLookup.GetString(1598164);
                lcSqlstatement += StringLookup.GetString(1598330);
                lcSqlstatement += StringLookup.GetString(1598447);
                lcSqlstatement += StringLookup.GetString(1598524);
                lcSqlstatement += StringLookup.GetString(1598772);
                lcSqlstatement += StringLookup.GetString(1598938);
                lcSqlstatement += StringLookup.GetString(1599188);
                lcSqlstatement += StringLookup.GetString(1599348);
                lcSqlstatement += StringLookup.GetString(1599544);
                lcSqlstatement += StringLookup.GetString(1599688);
                lcSqlstatement += StringLookup.GetString(1599856);
                lcSqlstatement += StringLookup.GetString(1600004);
                lcSqlstatement += StringLookup.GetString(1600152);
                lcSqlstatement += StringLookup.GetString(1600334);
                // Firm number and financial year come from the session, are inserted as stored and
                // are each closed by 893. The same pair reappears unchanged in the second and
                // fourth runs.
                lcSqlstatement += StringLookup.GetString(1600466) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1600591) + loLdcommon.gcFinancialyear + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1600708);
                // The first use of the filters takes them as built. Fragment 6143 separates them,
                // and an empty filter still leaves its separator in place.
                lcSqlstatement += StringLookup.GetString(1600825) + tcwhere_otherexp;
                lcSqlstatement += oEntireexc + StringLookup.GetString(6143) + oEntirebk + StringLookup.GetString(6143) + tcwhere + StringLookup.GetString(6143) + loBranchcodejoin + StringLookup.GetString(6143) + lcCheck;
                // Dates are written as a four-digit year, a two-digit month and a two-digit day
                // joined by hyphens, so day 5 of month 3 ends in 03-05; fragment 433164 closes
                // each date.
                lcSqlstatement += StringLookup.GetString(1600910) + tdStartdate.ToString("yyyy-MM-dd") + StringLookup.GetString(433164);
                lcSqlstatement += StringLookup.GetString(1241740) + tdEnddate.ToString("yyyy-MM-dd") + StringLookup.GetString(433164);
                lcSqlstatement += StringLookup.GetString(1600999);
                lcSqlstatement += StringLookup.GetString(1601110);
                // The client filter, already quote-doubled, goes between 1601211 and 893; a null
                // filter concatenates as empty text.
                lcSqlstatement += StringLookup.GetString(1601211) + tcClientfilter + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1601282);
                lcSqlstatement += StringLookup.GetString(1601399);
                lcSqlstatement += StringLookup.GetString(1601508);
                lcSqlstatement += StringLookup.GetString(1601648);
                lcSqlstatement += StringLookup.GetString(1601767);
                lcSqlstatement += StringLookup.GetString(1601880);
                lcSqlstatement += StringLookup.GetString(1601959);
                lcSqlstatement += StringLookup.GetString(1602038);
                lcSqlstatement += StringLookup.GetString(1602117);
                lcSqlstatement += StringLookup.GetString(1602150);
                lcSqlstatement += StringLookup.GetString(1225373);
                lcSqlstatement += StringLookup.GetString(543458);
                // A second run begins here, reusing most of the first run's fragments but with its
                // own fragments, such as 1602298 and 1602423, interleaved between them.
                lcSqlstatement += StringLookup.GetString(1602207);
                lcSqlstatement += StringLookup.GetString(677498);
                lcSqlstatement += StringLookup.GetString(1596811);
                lcSqlstatement += StringLookup.GetString(1311095);
                lcSqlstatement += StringLookup.GetString(1602298);
                lcSqlstatement += StringLookup.GetString(1597049);
                lcSqlstatement += StringLookup.GetString(1602423);
                lcSqlstatement += StringLookup.GetString(1597324);
                lcSqlstatement += StringLookup.GetString(1602550);
                lcSqlstatement += StringLookup.GetString(1597601);
                lcSqlstatement += StringLookup.GetString(1602671);
                lcSqlstatement += StringLookup.GetString(1597860);
                lcSqlstatement += StringLookup.GetString(250561);
                lcSqlstatement += StringLookup.GetString(1597998);
                lcSqlstatement += StringLookup.GetString(1598164);
                lcSqlstatement += StringLookup.GetString(1598330);
                lcSqlstatement += StringLookup.GetString(1598447);
                lcSqlstatement += StringLookup.GetString(1602792);
                lcSqlstatement += StringLookup.GetString(1602976);
                lcSqlstatement += StringLookup.GetString(1603077);
                lcSqlstatement += StringLookup.GetString(1603144);
                lcSqlstatement += StringLookup.GetString(1603203);
                lcSqlstatement += StringLookup.GetString(1599544);
                lcSqlstatement += StringLookup.GetString(1599688);
                lcSqlstatement += StringLookup.GetString(1599856);
                lcSqlstatement += StringLookup.GetString(1600004);
                lcSqlstatement += StringLookup.GetString(1600152);
                lcSqlstatement += StringLookup.GetString(1600334);
                lcSqlstatement += StringLookup.GetString(1600466) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1600591) + loLdcommon.gcFinancialyear + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1600708);
                // In this run every filter string passes through Replace, which turns each
                // occurrence of fragment 941227 into fragment 705273, so the same conditions are
                // reused with that piece of text switched. The filter variables themselves stay
                // unchanged because Replace returns a new string.
                lcSqlstatement += StringLookup.GetString(1603399) + tcwhere_otherexp.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273));
                lcSqlstatement += oEntireexc.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273)) + StringLookup.GetString(6143) + oEntirebk.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273)) + StringLookup.GetString(6143);
                lcSqlstatement += StringLookup.GetString(6143) + tcwhere.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273)) + StringLookup.GetString(6143) + loBranchcodejoin.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273)) + StringLookup.GetString(6143) + lcCheck;
                lcSqlstatement += StringLookup.GetString(1603446) + tdStartdate.ToString("yyyy-MM-dd") + StringLookup.GetString(433164);
                lcSqlstatement += StringLookup.GetString(1603535) + tdEnddate.ToString("yyyy-MM-dd") + StringLookup.GetString(433164);
                lcSqlstatement += StringLookup.GetString(1603624);
                lcSqlstatement += StringLookup.GetString(1603735);
                // The client filter has this run's own opening fragment, 1603836. Fragments
                // 1603446 and 1603535 wrap the dates here and again in the fourth run.
                lcSqlstatement += StringLookup.GetString(1603836) + tcClientfilter + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1603907);
                lcSqlstatement += StringLookup.GetString(1604024);
                lcSqlstatement += StringLookup.GetString(1604133);
                lcSqlstatement += StringLookup.GetString(1604238);
                lcSqlstatement += StringLookup.GetString(1604317);
                lcSqlstatement += StringLookup.GetString(1601648);
                lcSqlstatement += StringLookup.GetString(1602117);
                lcSqlstatement += StringLookup.GetString(782629);
                lcSqlstatement += StringLookup.GetString(782686);
                lcSqlstatement += StringLookup.GetString(770700);
                lcSqlstatement += StringLookup.GetString(1604457);
                lcSqlstatement += StringLookup.GetString(1604488);
                lcSqlstatement += StringLookup.GetString(1604605);
                lcSqlstatement += StringLookup.GetString(1604716);
                lcSqlstatement += StringLookup.GetString(1604841);
                lcSqlstatement += StringLookup.GetString(1604962);
                lcSqlstatement += StringLookup.GetString(1605089);
                lcSqlstatement += StringLookup.GetString(1605216);
                lcSqlstatement += StringLookup.GetString(1605348);
                lcSqlstatement += StringLookup.GetString(1605467);
                lcSqlstatement += StringLookup.GetString(1605560);
                lcSqlstatement += StringLookup.GetString(1605607);
                lcSqlstatement += StringLookup.GetString(1605706);
                lcSqlstatement += StringLookup.GetString(857500);
                lcSqlstatement += StringLookup.GetString(1605799);
                lcSqlstatement += StringLookup.GetString(1605840);
                lcSqlstatement += StringLookup.GetString(930146);
                lcSqlstatement += StringLookup.GetString(1596811);
                lcSqlstatement += StringLookup.GetString(1605931);
                lcSqlstatement += StringLookup.GetString(1606044);
                lcSqlstatement += StringLookup.GetString(1606294);
                lcSqlstatement += StringLookup.GetString(1606460);
                lcSqlstatement += StringLookup.GetString(1606710);
                lcSqlstatement += StringLookup.GetString(1606870);
                // This run takes the second form of every filter, chosen in the same if blocks as
                // the first form, and uses loExchangecodejoin in place of loBranchcodejoin; no
                // Replace is applied here.
                lcSqlstatement += StringLookup.GetString(1606981) + recordfilter_branchandcompny;
                // recordfilter_booktype_p carries the settlement range in this run, so it is empty
                // whenever both list flags are nonzero.
                lcSqlstatement += recordfilter_exsettelment + StringLookup.GetString(6143) + recordfilter_booktype + StringLookup.GetString(6143) + recordfilter_booktype_p + StringLookup.GetString(6143) + loExchangecodejoin + StringLookup.GetString(6143) + lcCheck;
                lcSqlstatement += StringLookup.GetString(1607066) + tdStartdate.ToString("yyyy-MM-dd") + StringLookup.GetString(433164);
                lcSqlstatement += StringLookup.GetString(1607155) + tdEnddate.ToString("yyyy-MM-dd") + StringLookup.GetString(433164);
                lcSqlstatement += StringLookup.GetString(1607244);
                lcSqlstatement += StringLookup.GetString(1607355);
                lcSqlstatement += StringLookup.GetString(1607456);
                lcSqlstatement += StringLookup.GetString(1607567);
                // The client filter appears a third time, with its own opening fragment 1607670.
                lcSqlstatement += StringLookup.GetString(1607670) + tcClientfilter + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1607741);
                lcSqlstatement += StringLookup.GetString(1607854);
                lcSqlstatement += StringLookup.GetString(1607933);
                lcSqlstatement += StringLookup.GetString(1608012);
                lcSqlstatement += StringLookup.GetString(1602117);
                lcSqlstatement += StringLookup.GetString(1608091);
                lcSqlstatement += StringLookup.GetString(1608148);
                lcSqlstatement += StringLookup.GetString(782741);
                // A fourth run repeats the second run almost fragment for fragment, including the
                // rewritten filters, and differs in a few fragments such as 1608229 and 1608642.
                lcSqlstatement += StringLookup.GetString(1602207);
                lcSqlstatement += StringLookup.GetString(677498);
                lcSqlstatement += StringLookup.GetString(1596811);
                lcSqlstatement += StringLookup.GetString(1311095);
                lcSqlstatement += StringLookup.GetString(1602298);
                lcSqlstatement += StringLookup.GetString(1597049);
                lcSqlstatement += StringLookup.GetString(1602423);
                lcSqlstatement += StringLookup.GetString(1597324);
                lcSqlstatement += StringLookup.GetString(1602550);
                lcSqlstatement += StringLookup.GetString(1597601);
                lcSqlstatement += StringLookup.GetString(1602671);
                lcSqlstatement += StringLookup.GetString(1597860);
                lcSqlstatement += StringLookup.GetString(250561);
                lcSqlstatement += StringLookup.GetString(1597998);
                lcSqlstatement += StringLookup.GetString(1598164);
                lcSqlstatement += StringLookup.GetString(1598330);
                lcSqlstatement += StringLookup.GetString(1598447);
                lcSqlstatement += StringLookup.GetString(1608229);
                lcSqlstatement += StringLookup.GetString(1608415);
                lcSqlstatement += StringLookup.GetString(1608516);
                lcSqlstatement += StringLookup.GetString(1608583);
                lcSqlstatement += StringLookup.GetString(1603203);
                lcSqlstatement += StringLookup.GetString(1599544);
                lcSqlstatement += StringLookup.GetString(1599688);
                lcSqlstatement += StringLookup.GetString(1599856);
                lcSqlstatement += StringLookup.GetString(1600004);
                lcSqlstatement += StringLookup.GetString(1600152);
                lcSqlstatement += StringLookup.GetString(1600334);
                lcSqlstatement += StringLookup.GetString(1600466) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1600591) + loLdcommon.gcFinancialyear + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1600708);
                // Same rewriting as in the second run; any change to the first form of the filters
                // affects runs one, two and four together.
                lcSqlstatement += StringLookup.GetString(1603399) + tcwhere_otherexp.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273));
                lcSqlstatement += oEntireexc.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273)) + StringLookup.GetString(6143) + oEntirebk.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273)) + StringLookup.GetString(6143);
                lcSqlstatement += StringLookup.GetString(6143) + tcwhere.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273)) + StringLookup.GetString(6143) + loBranchcodejoin.Replace(StringLookup.GetString(941227), StringLookup.GetString(705273)) + StringLookup.GetString(6143) + lcCheck;
                lcSqlstatement += StringLookup.GetString(1603446) + tdStartdate.ToString("yyyy-MM-dd") + StringLookup.GetString(433164);
                lcSqlstatement += StringLookup.GetString(1603535) + tdEnddate.ToString("yyyy-MM-dd") + StringLookup.GetString(433164);
                lcSqlstatement += StringLookup.GetString(1603624);
                lcSqlstatement += StringLookup.GetString(1603735);
                lcSqlstatement += StringLookup.GetString(1603836) + tcClientfilter + StringLookup.GetString(893);
                lcSqlstatement += StringLookup.GetString(1603907);
                lcSqlstatement += StringLookup.GetString(1604024);
                lcSqlstatement += StringLookup.GetString(1604133);
                lcSqlstatement += StringLookup.GetString(1608642);
                lcSqlstatement += StringLookup.GetString(1604317);
                lcSqlstatement += StringLookup.GetString(1601648);
                lcSqlstatement += StringLookup.GetString(1602117);
                lcSqlstatement += StringLookup.GetString(782629);
                lcSqlstatement += StringLookup.GetString(782686);
                lcSqlstatement += StringLookup.GetString(447794);
                // No caller or session values are inserted after this point; the remaining
                // fragments complete the statement.
                lcSqlstatement += StringLookup.GetString(1608721);
                lcSqlstatement += StringLookup.GetString(1608752);
                lcSqlstatement += StringLookup.GetString(1608869);
                lcSqlstatement += StringLookup.GetString(1608980);
                lcSqlstatement += StringLookup.GetString(1609105);
                lcSqlstatement += StringLookup.GetString(1609226);
                lcSqlstatement += StringLookup.GetString(1609358);
                lcSqlstatement += StringLookup.GetString(1609485);
                lcSqlstatement += StringLookup.GetString(1609617);
                lcSqlstatement += StringLookup.GetString(1609736);
                lcSqlstatement += StringLookup.GetString(1605560);
                lcSqlstatement += StringLookup.GetString(1609829);
                lcSqlstatement += StringLookup.GetString(1609928);
                lcSqlstatement += StringLookup.GetString(457326);
                lcSqlstatement += StringLookup.GetString(1610021);
                lcSqlstatement += StringLookup.GetString(1610179);
                lcSqlstatement += StringLookup.GetString(1610335);
                lcSqlstatement += StringLookup.GetString(1610485);
                lcSqlstatement += StringLookup.GetString(1610635);
                lcSqlstatement += StringLookup.GetString(1610742);
                lcSqlstatement += StringLookup.GetString(1610847);
                lcSqlstatement += StringLookup.GetString(1610952);
                lcSqlstatement += StringLookup.GetString(1611061);
                lcSqlstatement += StringLookup.GetString(1611227);
                lcSqlstatement += StringLookup.GetString(710060);
                lcSqlstatement += StringLookup.GetString(1611389);
                lcSqlstatement += StringLookup.GetString(1611571);
                lcSqlstatement += StringLookup.GetString(1592877);
                lcSqlstatement += StringLookup.GetString(1611865);
                lcSqlstatement += StringLookup.GetString(1611902);
                lcSqlstatement += StringLookup.GetString(1611957);
                lcSqlstatement += StringLookup.GetString(1612058);
                lcSqlstatement += StringLookup.GetString(1612167);
                lcSqlstatement += StringLookup.GetString(1612268);
                lcSqlstatement += StringLookup.GetString(1612377);
                lcSqlstatement += StringLookup.GetString(1612537);
                lcSqlstatement += StringLookup.GetString(1612576);
                lcSqlstatement += StringLookup.GetString(1612647);
                lcSqlstatement += StringLookup.GetString(1612762);
                lcSqlstatement += StringLookup.GetString(795859);
                lcSqlstatement += StringLookup.GetString(1612873);
                lcSqlstatement += StringLookup.GetString(1613005);

                DataTable dt = new DataTable();
                // The adapter is stored on the shared Cliole object so the finally block can
                // dispose it; it is null again once the method returns.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlstatement, loLdcommon.gcConn);
                // Because the connection is already open, Fill leaves it open after reading, which
                // is why it is closed explicitly below.
                loLdcommon.moDataadapter.Fill(dt);
                // On success the status message carries the row count, for example "Records : 42";
                // an empty result still returns a DataTable, not null.
                loLdcommon.gcErrormessage = "Records : " + Convert.ToString(dt.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSqlstatement = null;
                return dt;
            }
            catch (Exception ex)
            {
                int linenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line [0-9]+"))
                {
                    if (Regex.Match(ex.StackTrace, @":line [0-9]+").Index > 0)
                    {
                        linenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line [0-9]+").Value.Substring(6));
                    }
                }
                // The message joins the exception text, the method name obtained by reflection
                // (Actualprofitloss) and the line number.
                loLdcommon.gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Reason: " + MethodBase.GetCurrentMethod().Name + "Line number: " + linenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Logged after the connection is closed, passing the raw stack trace, the composed
                // message and the session firm number.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1613130), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // These run after every return path. Because both fields are set to null, the next
                // call on the same Cliole object needs a new open connection assigned first.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }

        }





    }



}
