/*
 * Builds one large combined query from text read by numeric keys, runs it, and rescales quantity
 * columns row by row according to a code column. A first, firm-limited query must return a row,
 * and that row's first record later decides one fragment of the main statement. The parameters
 * become filter clauses in two parallel sets, one built with the lcscrip prefix and one with
 * lcscripb, and each set goes into its own section of the single statement. Every exit path ends
 * by disposing moDataadapter and gcConn and setting both to null.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using clientlevel.Thinclientlevel;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin: BLL.BllDisposable
	{
        /// <summary>
        /// The exchange, book type, settlement, firm, date, client, product, scrip and FO
        /// transaction type arguments become SQL text, together with gcFirmnumber and gcBranchcode
        /// from loLdcommon. tnEntireexchange, tnEntirebooktype and tnIgnorefirmnumber switch
        /// filters on at zero, or choose the list form, as traced below. tcClientfilter and
        /// tcFoTransactiontype are used without a null test, as are the code and firm lists when
        /// their flags select them. A null in any of them raises an exception that ends in the
        /// catch and returns null.
        /// </summary>
        public DataTable globalcashplusfotransaction(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmfilter, Cliole loLdcommon,string tcProductfilter,string tcScripfilter)
        {
            // Declared outside the try and started empty, so the statement text exists on every
            // path even before any fragment is appended.
            string lcSqlstatement = string.Empty;
            DataTable loNew;
            string lcFieldone;
            string lcFieldtwo;
            // loData first holds the firm-level rows. Just before the normal return it is disposed
            // and then pointed at loNew, so this one variable carries both the interim table and
            // the result.
            DataTable loData;
            try
            {
                // This return still runs the finally block, which disposes gcConn and sets it to
                // null, so even a refused call leaves the caller needing a fresh connection.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(316466);
                    loData = null;
                    return loData;
                }

                // Only a 32-bit process on a 64-bit OS is refused; on a 32-bit OS the check is
                // skipped. The connection closed here is disposed again by finally on the way out.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loData = null;
                        return loData;
                    }
                }

                loData = new DataTable();
                // The preliminary query is five fragments with gcFirmnumber placed as plain text
                // between the last two. Its row count decides whether the main work starts, and
                // its first row is read again while the main statement is assembled.
                lcSqlstatement = StringLookup.GetString(587234);
                lcSqlstatement += StringLookup.GetString(587335);
                lcSqlstatement += StringLookup.GetString(587446);
                lcSqlstatement += StringLookup.GetString(587571);
                lcSqlstatement += StringLookup.GetString(587650) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlstatement, loLdcommon.gcConn);
                int lnretval = loLdcommon.moDataadapter.Fill(loData);
                // An empty firm-level result ends the call with null and the key 587733 message
                // before any filter is built. Passing this test also guarantees that
                // loData.Rows[0] exists for the later check.
                if (loData.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(587733);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    // The table is disposed before the reference is cleared, so nothing built for
                    // this call outlives the early return.
                    loData?.Dispose();
                    loData = null;
                    return loData;
                }

                // Clearing the variable lets the main statement start from nothing and grow with
                // +=; the preliminary text is not needed once loData is filled.
                lcSqlstatement = string.Empty;
                // These two texts use the same keys as the first two values tcFoTransactiontype is
                // compared with below. They are also spliced many times into the statement between
                // fixed fragments.
                lcFieldone = StringLookup.GetString(316737);
                lcFieldtwo = StringLookup.GetString(316742);

                string lcextrafiltera = string.Empty;
                string lcextrafilterb = string.Empty;

                // Both client filters put tcClientfilter between fragments with single quotes
                // doubled, so A'B becomes A''B, while gcBranchcode goes in unchanged. The plain
                // variant ends up in the later section of the statement and the b variant in the
                // earlier one.
                string lcclientfilter = StringLookup.GetString(836820) + tcClientfilter.Replace("'", "''") + StringLookup.GetString(836863) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                string lcclientfilterb = StringLookup.GetString(837000) + tcClientfilter.Replace("'", "''") + StringLookup.GetString(837047) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                // These two texts are the prefixes that filters are built around. Every filter
                // variable ending in a or 1 uses lcscrip and every one ending in b or 2 uses
                // lcscripb, so each condition exists twice, once for each section of the
                // statement.
                string lcscrip = StringLookup.GetString(588023);
                string lcscripb = StringLookup.GetString(587944);

                // Despite its parameter-like name, tcFoFilter is a local. It and lctransfilter
                // collect the same product and scrip conditions from different fragment keys:
                // tcFoFilter for the earlier section and lctransfilter for the later one.
                string tcFoFilter = string.Empty;
                string lctransfilter = string.Empty;

                // A product clause is added only for a non-empty tcProductfilter. Quotes are
                // doubled first, then each occurrence of the key 31565 text is replaced by a
                // joining fragment that differs per variant, and key 26490 closes the clause. With
                // no occurrence, the value sits whole between the opening and closing fragments.
                if (!string.IsNullOrEmpty(tcProductfilter))
                {
                    tcFoFilter += StringLookup.GetString(1315882) + tcProductfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(1315939)) + StringLookup.GetString(26490);
                    lctransfilter += StringLookup.GetString(1315994) + tcProductfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(1316047)) + StringLookup.GetString(26490);
                }

                // Scrip clauses are appended after any product clause, so with both filters set
                // each variable holds two clauses, product first, built the same way from their
                // own keys.
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    tcFoFilter += StringLookup.GetString(316931) + tcScripfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(316980)) + StringLookup.GetString(26490);
                    lctransfilter += StringLookup.GetString(317027) + tcScripfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(317072)) + StringLookup.GetString(26490);
                }

                // Both conditions stay empty unless the trimmed transaction type matches one of
                // five looked-up values. lcsetnocondition is used in the earlier section of the
                // statement and lcsetnoconditionabcd in the later one.
                string lcsetnocondition = string.Empty;
                string lcsetnoconditionabcd = string.Empty;
                // The comparisons run in order and the first match wins. They are exact and
                // case-sensitive after Trim, so surrounding spaces are ignored, but any other
                // difference matches nothing and leaves both conditions empty.
                string lcTransactiontype = tcFoTransactiontype.Trim();
                if (lcTransactiontype == StringLookup.GetString(316742))
                {
                    lcsetnocondition = StringLookup.GetString(317618);
                }
                else if (lcTransactiontype == StringLookup.GetString(316737))
                {
                    lcsetnocondition = StringLookup.GetString(317673);
                }
                else if (lcTransactiontype == StringLookup.GetString(317115))
                {
                    lcsetnocondition = StringLookup.GetString(317728);
                    lcsetnoconditionabcd = StringLookup.GetString(317783);
                }
                else if (lcTransactiontype == StringLookup.GetString(317134))
                {
                    lcsetnocondition = StringLookup.GetString(317834);
                    lcsetnoconditionabcd = StringLookup.GetString(317889);
                }
                else if (lcTransactiontype == StringLookup.GetString(317141))
                {
                    lcsetnocondition = StringLookup.GetString(317940);
                    lcsetnoconditionabcd = StringLookup.GetString(317997);
                }

                string lcconfiltera1 = "";
                string lcconfiltera3  = "";

                // The branch conditions are built for every call, with no flag controlling them.
                // gcBranchcode is placed as is, and a null value leaves the two fragments side by
                // side.
                lcconfiltera1 = StringLookup.GetString(318050) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcconfiltera3 = StringLookup.GetString(318089) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                string lcExchangefiltera1 = "";
                string lcExchangefiltera2 = "";

                // With tnEntireexchange at zero, tcExchangecode becomes a clause on a prefixed
                // column. The opening fragment, the prefix and the column fragment go before the
                // value, and each key 31565 occurrence is replaced by a joining fragment that
                // repeats the prefix and the same column fragment. Every part of the code
                // therefore gets its own column reference. Any nonzero flag leaves both exchange
                // filters empty.
                if (tnEntireexchange == 0)
                {
                    lcExchangefiltera1 = StringLookup.GetString(588313) + lcscrip + StringLookup.GetString(588326) + tcExchangecode.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(588349) + lcscrip + StringLookup.GetString(588326)) + StringLookup.GetString(26490);
                    lcExchangefiltera2 = StringLookup.GetString(588313) + lcscripb + StringLookup.GetString(588326) + tcExchangecode.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(588349) + lcscripb + StringLookup.GetString(588326)) + StringLookup.GetString(26490);
                }

                string lcBooktypefiltera1 = "";
                string lcBooktypefiltera2 = "";

                // Book type is filtered only when both flags are zero, so choosing the entire
                // exchange also removes any book type restriction. The clause is built like the
                // exchange filter, with key 588360 as the column fragment.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0)
                {
                    lcBooktypefiltera1 = StringLookup.GetString(588313) + lcscrip + StringLookup.GetString(588360) + tcBooktypecode.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(588349) + lcscrip + StringLookup.GetString(588360)) + StringLookup.GetString(26490);
                    lcBooktypefiltera2 = StringLookup.GetString(588313) + lcscripb + StringLookup.GetString(588360) + tcBooktypecode.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(588349) + lcscripb + StringLookup.GetString(588360)) + StringLookup.GetString(26490);
                }

                string lcsettlefiltera1 = string.Empty;
                string lcsettlefiltera2 = string.Empty;

                // Settlement limits need tnEntireexchange at zero and both numbers nonzero.
                // Example: 5 and 5 give the single-value form with 5. 5 and 9 give the two-bound
                // form with 5 after key 588396 and 9 after key 588415. 0 and 9, or 5 and 0, add
                // nothing at all.
                if (tnEntireexchange == 0)
                {
                    if (tnStartsettlement != 0 && tnEndSettlement != 0)
                    {
                        if (tnStartsettlement == tnEndSettlement)
                        {
                            lcsettlefiltera1 = StringLookup.GetString(286322) + lcscrip + StringLookup.GetString(588379) + tnStartsettlement.ToString() + StringLookup.GetString(6143);
                            lcsettlefiltera2 = StringLookup.GetString(286322) + lcscripb + StringLookup.GetString(588379) + tnStartsettlement.ToString() + StringLookup.GetString(6143);
                        }
                        else
                        {
                            lcsettlefiltera1 = StringLookup.GetString(286322) + lcscrip + StringLookup.GetString(588396) + tnStartsettlement.ToString() + StringLookup.GetString(286322) + lcscrip + StringLookup.GetString(588415) + tnEndSettlement.ToString() + StringLookup.GetString(6143);
                            lcsettlefiltera2 = StringLookup.GetString(286322) + lcscripb + StringLookup.GetString(588396) + tnStartsettlement.ToString() + StringLookup.GetString(286322) + lcscripb + StringLookup.GetString(588415) + tnEndSettlement.ToString() + StringLookup.GetString(6143);
                        }

                    }
                }
                string lcfirmfiltera1 = string.Empty;
                string lcfirmfiltera2 = string.Empty;
                // With tnIgnorefirmnumber zero, the session gcFirmnumber is used as one value
                // without quote doubling. Any other value uses tcFirmfilter instead, expanded like
                // the exchange filter, so the flag changes where the firms come from rather than
                // removing the firm restriction.
                if (tnIgnorefirmnumber == 0)
                {
                    lcfirmfiltera1 = StringLookup.GetString(286322) + lcscrip + StringLookup.GetString(588434) + loLdcommon.gcFirmnumber + StringLookup.GetString(738);
                    lcfirmfiltera2 = StringLookup.GetString(286322) + lcscripb + StringLookup.GetString(588434) + loLdcommon.gcFirmnumber + StringLookup.GetString(738);

                }
                else
                {
                    lcfirmfiltera1 = StringLookup.GetString(588313) + lcscrip + StringLookup.GetString(588434) + tcFirmfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(588349) + lcscrip + StringLookup.GetString(588434)) + StringLookup.GetString(26490);
                    lcfirmfiltera2 = StringLookup.GetString(588313) + lcscripb + StringLookup.GetString(588434) + tcFirmfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(588349) + lcscripb + StringLookup.GetString(588434)) + StringLookup.GetString(26490);
                }

                string lcdatefilterconda = "";
                string lcdatefiltercondb = "";

                // The equality test compares the full DateTime, including time of day, so two
                // values on the same day with different times take the range form. Both dates are
                // written with the key 90250 format. Equal dates give one clause; otherwise the
                // start date follows key 588735 and the end date follows key 588817.
                if (tdStartdate == tdEnddate)
                {
                    lcdatefilterconda = StringLookup.GetString(286322) + lcscrip + StringLookup.GetString(588528) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    lcdatefiltercondb = StringLookup.GetString(286322) + lcscripb + StringLookup.GetString(588528) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);

                }
                else
                {
                    lcdatefilterconda = StringLookup.GetString(286322) + lcscrip + StringLookup.GetString(588735) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(588776) + lcscrip + StringLookup.GetString(588817) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    lcdatefiltercondb = StringLookup.GetString(286322) + lcscripb + StringLookup.GetString(588735) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(588776) + lcscripb + StringLookup.GetString(588817) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);

                }

                // The main statement is built in order. First comes a long fixed run of fragments,
                // then the earlier section's lcscripb filters. A second run follows, largely
                // reusing the same keys, and the lcscrip filters of the later section come last.
                // Append order is SQL order, so moving a call moves text inside the query.
                lcSqlstatement += StringLookup.GetString(318420);
                lcSqlstatement += StringLookup.GetString(318501);
                lcSqlstatement += StringLookup.GetString(318590);
                lcSqlstatement += StringLookup.GetString(318665);
                lcSqlstatement += StringLookup.GetString(318730);
                lcSqlstatement += StringLookup.GetString(318799);
                lcSqlstatement += StringLookup.GetString(318872);
                lcSqlstatement += StringLookup.GetString(318949);
                lcSqlstatement += StringLookup.GetString(319030);
                lcSqlstatement += StringLookup.GetString(319113);
                lcSqlstatement += StringLookup.GetString(319212);
                lcSqlstatement += StringLookup.GetString(319319);
                lcSqlstatement += StringLookup.GetString(319396);
                lcSqlstatement += StringLookup.GetString(1316098);
                lcSqlstatement += StringLookup.GetString(319608);
                lcSqlstatement += StringLookup.GetString(319691);
                lcSqlstatement += StringLookup.GetString(319766);
                lcSqlstatement += StringLookup.GetString(319841);
                lcSqlstatement += StringLookup.GetString(319920);
                lcSqlstatement += StringLookup.GetString(319987);
                lcSqlstatement += StringLookup.GetString(320062);
                lcSqlstatement += StringLookup.GetString(320149);
                lcSqlstatement += StringLookup.GetString(320230);
                lcSqlstatement += StringLookup.GetString(320307);
                lcSqlstatement += StringLookup.GetString(320386);
                lcSqlstatement += StringLookup.GetString(320463);
                lcSqlstatement += StringLookup.GetString(320576);
                lcSqlstatement += StringLookup.GetString(320673);
                lcSqlstatement += StringLookup.GetString(320766);
                lcSqlstatement += StringLookup.GetString(320867);
                lcSqlstatement += StringLookup.GetString(320976);
                lcSqlstatement += StringLookup.GetString(321085);
                lcSqlstatement += StringLookup.GetString(321202);
                lcSqlstatement += StringLookup.GetString(321283);
                lcSqlstatement += StringLookup.GetString(321364);
                lcSqlstatement += StringLookup.GetString(1316221);
                lcSqlstatement += StringLookup.GetString(321413);
                lcSqlstatement += StringLookup.GetString(321438);
                lcSqlstatement += StringLookup.GetString(321517);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(321580);
                lcSqlstatement += StringLookup.GetString(321649);
                lcSqlstatement += StringLookup.GetString(321698);
                // lcFieldone and lcFieldtwo are spliced in pairs, and each splice is followed by
                // the key 321919 fragment. Which field takes which closing key (321846, 321986 or
                // 322344) differs from group to group, so an edit must keep each field with its
                // own closing key.
                lcSqlstatement += StringLookup.GetString(321727) + lcFieldone + StringLookup.GetString(321846);
                lcSqlstatement += StringLookup.GetString(321919);
                lcSqlstatement += StringLookup.GetString(321727) + lcFieldtwo + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(321919);
                lcSqlstatement += StringLookup.GetString(322059);
                lcSqlstatement += StringLookup.GetString(321919);
                lcSqlstatement += StringLookup.GetString(322225) + lcFieldtwo + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(321919);
                lcSqlstatement += StringLookup.GetString(322225) + lcFieldone + StringLookup.GetString(322344);
                lcSqlstatement += StringLookup.GetString(321919);
                lcSqlstatement += StringLookup.GetString(250039);
                lcSqlstatement += StringLookup.GetString(322417);
                lcSqlstatement += StringLookup.GetString(322454);
                lcSqlstatement += StringLookup.GetString(322485);
                lcSqlstatement += StringLookup.GetString(322520);
                lcSqlstatement += StringLookup.GetString(322623);
                // From here each field splice is followed by a six-key tail: 322818, 322885, a
                // varying key, 323158, another varying key, then 323387. The varying pair is
                // 323010 and 323231, 323642 and 323745, or 324000 and 324148.
                lcSqlstatement += StringLookup.GetString(322674) + lcFieldone + StringLookup.GetString(321846);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(323010);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(323231);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(322674) + lcFieldtwo + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(323010);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(323231);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(323452);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(323642);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(323745);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(323856) + lcFieldtwo + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(324000);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(324148);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(323856) + lcFieldone + StringLookup.GetString(322344);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(324000);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(324148);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(324304);
                lcSqlstatement += StringLookup.GetString(324361);
                lcSqlstatement += StringLookup.GetString(324422);
                lcSqlstatement += StringLookup.GetString(324471);
                lcSqlstatement += StringLookup.GetString(322623);
                lcSqlstatement += StringLookup.GetString(322674) + lcFieldone + StringLookup.GetString(321846);
                lcSqlstatement += StringLookup.GetString(324514);
                lcSqlstatement += StringLookup.GetString(322674) + lcFieldtwo + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(324514);
                lcSqlstatement += StringLookup.GetString(324650);
                lcSqlstatement += StringLookup.GetString(324894);
                lcSqlstatement += StringLookup.GetString(324985);
                lcSqlstatement += StringLookup.GetString(324894);
                lcSqlstatement += StringLookup.GetString(323856) + lcFieldtwo + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(325145);
                lcSqlstatement += StringLookup.GetString(323856) + lcFieldone + StringLookup.GetString(322344);
                lcSqlstatement += StringLookup.GetString(325145);
                lcSqlstatement += StringLookup.GetString(324304);
                lcSqlstatement += StringLookup.GetString(324361);
                lcSqlstatement += StringLookup.GetString(324422);
                lcSqlstatement += StringLookup.GetString(325281);
                // The pairing flips in this group: lcFieldtwo takes the 321846 closing key and
                // lcFieldone the 321986 one. The following pair gives lcFieldone 321986 and
                // lcFieldtwo 322344.
                lcSqlstatement += StringLookup.GetString(325615) + lcFieldtwo + StringLookup.GetString(321846);
                lcSqlstatement += StringLookup.GetString(325745);
                lcSqlstatement += StringLookup.GetString(325615) + lcFieldone + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(325745);
                lcSqlstatement += StringLookup.GetString(325822);
                lcSqlstatement += StringLookup.GetString(325745);
                lcSqlstatement += StringLookup.GetString(325998) + lcFieldone + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(325745);
                lcSqlstatement += StringLookup.GetString(325998) + lcFieldtwo + StringLookup.GetString(322344);
                lcSqlstatement += StringLookup.GetString(325745);
                lcSqlstatement += StringLookup.GetString(324471);
                lcSqlstatement += StringLookup.GetString(326128);
                lcSqlstatement += StringLookup.GetString(326175);
                lcSqlstatement += StringLookup.GetString(322485);
                lcSqlstatement += StringLookup.GetString(322520);
                lcSqlstatement += StringLookup.GetString(322623);
                // This block mirrors the one opened with the key 322674 splices, but the opening
                // keys 323856 and 322674 and the field order are swapped. Each splice keeps its
                // own six-key tail, so a copied block only reproduces the text if its tails come
                // with it.
                lcSqlstatement += StringLookup.GetString(323856) + lcFieldtwo + StringLookup.GetString(321846);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(324000);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(324148);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(323856) + lcFieldone + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(323010);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(323231);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(326216);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(323642);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(323745);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(322674) + lcFieldone + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(324000);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(324148);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(322674) + lcFieldtwo + StringLookup.GetString(322344);
                lcSqlstatement += StringLookup.GetString(322818);
                lcSqlstatement += StringLookup.GetString(322885);
                lcSqlstatement += StringLookup.GetString(323010);
                lcSqlstatement += StringLookup.GetString(323158);
                lcSqlstatement += StringLookup.GetString(323231);
                lcSqlstatement += StringLookup.GetString(323387);
                lcSqlstatement += StringLookup.GetString(324304);
                lcSqlstatement += StringLookup.GetString(324361);
                lcSqlstatement += StringLookup.GetString(324422);
                lcSqlstatement += StringLookup.GetString(326406);
                lcSqlstatement += StringLookup.GetString(322623);
                lcSqlstatement += StringLookup.GetString(323856) + lcFieldtwo + StringLookup.GetString(321846);
                lcSqlstatement += StringLookup.GetString(325145);
                lcSqlstatement += StringLookup.GetString(323856) + lcFieldone + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(325145);
                lcSqlstatement += StringLookup.GetString(326447);
                lcSqlstatement += StringLookup.GetString(324894);
                lcSqlstatement += StringLookup.GetString(326691);
                lcSqlstatement += StringLookup.GetString(324894);
                lcSqlstatement += StringLookup.GetString(322674) + lcFieldone + StringLookup.GetString(321986);
                lcSqlstatement += StringLookup.GetString(324514);
                lcSqlstatement += StringLookup.GetString(322674) + lcFieldtwo + StringLookup.GetString(322344);
                lcSqlstatement += StringLookup.GetString(324514);
                lcSqlstatement += StringLookup.GetString(324304);
                lcSqlstatement += StringLookup.GetString(324361);
                lcSqlstatement += StringLookup.GetString(324422);
                lcSqlstatement += StringLookup.GetString(326851);
                lcSqlstatement += StringLookup.GetString(1316292);
                lcSqlstatement += StringLookup.GetString(327222);
                lcSqlstatement += StringLookup.GetString(327309);
                lcSqlstatement += StringLookup.GetString(327402);
                lcSqlstatement += StringLookup.GetString(327431);
                lcSqlstatement += StringLookup.GetString(327625);
                lcSqlstatement += StringLookup.GetString(60389);
                lcSqlstatement += StringLookup.GetString(327724);
                lcSqlstatement += StringLookup.GetString(327763);
                lcSqlstatement += StringLookup.GetString(327802);
                lcSqlstatement += StringLookup.GetString(327899);
                lcSqlstatement += StringLookup.GetString(327996);
                lcSqlstatement += StringLookup.GetString(328089);
                lcSqlstatement += StringLookup.GetString(327402);
                lcSqlstatement += StringLookup.GetString(328216);
                lcSqlstatement += StringLookup.GetString(327625);
                lcSqlstatement += StringLookup.GetString(60389);
                lcSqlstatement += StringLookup.GetString(327724);
                lcSqlstatement += StringLookup.GetString(327763);
                lcSqlstatement += StringLookup.GetString(327802);
                lcSqlstatement += StringLookup.GetString(327899);
                lcSqlstatement += StringLookup.GetString(327996);
                lcSqlstatement += StringLookup.GetString(328412);
                lcSqlstatement += StringLookup.GetString(327402);
                lcSqlstatement += StringLookup.GetString(328539);
                lcSqlstatement += StringLookup.GetString(327625);
                lcSqlstatement += StringLookup.GetString(60389);
                lcSqlstatement += StringLookup.GetString(327724);
                lcSqlstatement += StringLookup.GetString(327763);
                lcSqlstatement += StringLookup.GetString(327802);
                lcSqlstatement += StringLookup.GetString(327899);
                lcSqlstatement += StringLookup.GetString(327996);
                lcSqlstatement += StringLookup.GetString(328681);
                lcSqlstatement += StringLookup.GetString(327402);
                lcSqlstatement += StringLookup.GetString(328808);
                lcSqlstatement += StringLookup.GetString(328893);
                lcSqlstatement += StringLookup.GetString(60389);
                lcSqlstatement += StringLookup.GetString(327724);
                lcSqlstatement += StringLookup.GetString(327763);
                lcSqlstatement += StringLookup.GetString(328962);
                lcSqlstatement += StringLookup.GetString(329061);
                lcSqlstatement += StringLookup.GetString(329160);
                lcSqlstatement += StringLookup.GetString(329259);
                lcSqlstatement += StringLookup.GetString(329354);
                lcSqlstatement += StringLookup.GetString(329449);
                lcSqlstatement += StringLookup.GetString(329554);
                lcSqlstatement += StringLookup.GetString(329657);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(329805);
                lcSqlstatement += StringLookup.GetString(329892);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(330000);
                lcSqlstatement += StringLookup.GetString(330041);
                // The seven keys from 330082 through 330686 recur five times in this stretch, each
                // copy surrounded by different fragments. Changing that text at one copy does not
                // change the others.
                lcSqlstatement += StringLookup.GetString(330082);
                lcSqlstatement += StringLookup.GetString(330183);
                lcSqlstatement += StringLookup.GetString(330284);
                lcSqlstatement += StringLookup.GetString(330385);
                lcSqlstatement += StringLookup.GetString(330482);
                lcSqlstatement += StringLookup.GetString(330579);
                lcSqlstatement += StringLookup.GetString(330686);
                lcSqlstatement += StringLookup.GetString(330791);
                lcSqlstatement += StringLookup.GetString(330943);
                lcSqlstatement += StringLookup.GetString(330082);
                lcSqlstatement += StringLookup.GetString(330183);
                lcSqlstatement += StringLookup.GetString(330284);
                lcSqlstatement += StringLookup.GetString(330385);
                lcSqlstatement += StringLookup.GetString(330482);
                lcSqlstatement += StringLookup.GetString(330579);
                lcSqlstatement += StringLookup.GetString(330686);
                lcSqlstatement += StringLookup.GetString(331010);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(331164);
                lcSqlstatement += StringLookup.GetString(329892);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(331251);
                lcSqlstatement += StringLookup.GetString(330041);
                lcSqlstatement += StringLookup.GetString(330082);
                lcSqlstatement += StringLookup.GetString(330183);
                lcSqlstatement += StringLookup.GetString(330284);
                lcSqlstatement += StringLookup.GetString(330385);
                lcSqlstatement += StringLookup.GetString(330482);
                lcSqlstatement += StringLookup.GetString(330579);
                lcSqlstatement += StringLookup.GetString(330686);
                lcSqlstatement += StringLookup.GetString(331328);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(331164);
                lcSqlstatement += StringLookup.GetString(331478);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(330000);
                lcSqlstatement += StringLookup.GetString(330041);
                lcSqlstatement += StringLookup.GetString(330082);
                lcSqlstatement += StringLookup.GetString(330183);
                lcSqlstatement += StringLookup.GetString(330284);
                lcSqlstatement += StringLookup.GetString(330385);
                lcSqlstatement += StringLookup.GetString(330482);
                lcSqlstatement += StringLookup.GetString(330579);
                lcSqlstatement += StringLookup.GetString(330686);
                lcSqlstatement += StringLookup.GetString(331579);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(329805);
                lcSqlstatement += StringLookup.GetString(331478);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(330000);
                lcSqlstatement += StringLookup.GetString(330041);
                lcSqlstatement += StringLookup.GetString(330082);
                lcSqlstatement += StringLookup.GetString(330183);
                lcSqlstatement += StringLookup.GetString(330284);
                lcSqlstatement += StringLookup.GetString(330385);
                lcSqlstatement += StringLookup.GetString(330482);
                lcSqlstatement += StringLookup.GetString(330579);
                lcSqlstatement += StringLookup.GetString(330686);
                lcSqlstatement += StringLookup.GetString(331735);
                lcSqlstatement += StringLookup.GetString(331893);
                lcSqlstatement += StringLookup.GetString(331916);
                lcSqlstatement += StringLookup.GetString(331963);
                lcSqlstatement += StringLookup.GetString(332066);
                // The ten keys from 332292 through 333135 form another recurring run. Between
                // copies the closing pair changes (333252 and 333398, or 333457 and 333589), and
                // some copies replace a single key inside the run, such as 335334 or 1316791 in
                // place of 332345.
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(332459);
                lcSqlstatement += StringLookup.GetString(332572);
                lcSqlstatement += StringLookup.GetString(332685);
                lcSqlstatement += StringLookup.GetString(332798);
                lcSqlstatement += StringLookup.GetString(332907);
                lcSqlstatement += StringLookup.GetString(333016);
                lcSqlstatement += StringLookup.GetString(333135);
                lcSqlstatement += StringLookup.GetString(333252);
                lcSqlstatement += StringLookup.GetString(333398);
                lcSqlstatement += StringLookup.GetString(331963);
                lcSqlstatement += StringLookup.GetString(332066);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(332459);
                lcSqlstatement += StringLookup.GetString(332572);
                lcSqlstatement += StringLookup.GetString(332685);
                lcSqlstatement += StringLookup.GetString(332798);
                lcSqlstatement += StringLookup.GetString(332907);
                lcSqlstatement += StringLookup.GetString(333016);
                lcSqlstatement += StringLookup.GetString(333135);
                lcSqlstatement += StringLookup.GetString(333457);
                lcSqlstatement += StringLookup.GetString(333589);
                lcSqlstatement += StringLookup.GetString(331963);
                lcSqlstatement += StringLookup.GetString(333636);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(333723);
                lcSqlstatement += StringLookup.GetString(333832);
                lcSqlstatement += StringLookup.GetString(333941);
                lcSqlstatement += StringLookup.GetString(334050);
                lcSqlstatement += StringLookup.GetString(334155);
                lcSqlstatement += StringLookup.GetString(334260);
                lcSqlstatement += StringLookup.GetString(334375);
                lcSqlstatement += StringLookup.GetString(334488);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(334618);
                lcSqlstatement += StringLookup.GetString(334651);
                lcSqlstatement += StringLookup.GetString(331893);
                lcSqlstatement += StringLookup.GetString(331916);
                lcSqlstatement += StringLookup.GetString(334714);
                lcSqlstatement += StringLookup.GetString(1316339);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(332459);
                lcSqlstatement += StringLookup.GetString(332572);
                lcSqlstatement += StringLookup.GetString(332685);
                lcSqlstatement += StringLookup.GetString(332798);
                lcSqlstatement += StringLookup.GetString(332907);
                lcSqlstatement += StringLookup.GetString(333016);
                lcSqlstatement += StringLookup.GetString(333135);
                lcSqlstatement += StringLookup.GetString(333252);
                lcSqlstatement += StringLookup.GetString(333398);
                lcSqlstatement += StringLookup.GetString(334714);
                lcSqlstatement += StringLookup.GetString(1316565);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(332459);
                lcSqlstatement += StringLookup.GetString(332572);
                lcSqlstatement += StringLookup.GetString(332685);
                lcSqlstatement += StringLookup.GetString(332798);
                lcSqlstatement += StringLookup.GetString(332907);
                lcSqlstatement += StringLookup.GetString(333016);
                lcSqlstatement += StringLookup.GetString(333135);
                lcSqlstatement += StringLookup.GetString(333457);
                lcSqlstatement += StringLookup.GetString(333589);
                lcSqlstatement += StringLookup.GetString(334714);
                lcSqlstatement += StringLookup.GetString(333636);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(333723);
                lcSqlstatement += StringLookup.GetString(333832);
                lcSqlstatement += StringLookup.GetString(333941);
                lcSqlstatement += StringLookup.GetString(334050);
                lcSqlstatement += StringLookup.GetString(334155);
                lcSqlstatement += StringLookup.GetString(334260);
                lcSqlstatement += StringLookup.GetString(334375);
                lcSqlstatement += StringLookup.GetString(334488);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(334618);
                lcSqlstatement += StringLookup.GetString(335269);
                lcSqlstatement += StringLookup.GetString(331893);
                lcSqlstatement += StringLookup.GetString(331916);
                lcSqlstatement += StringLookup.GetString(331963);
                lcSqlstatement += StringLookup.GetString(333636);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(335334);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(332459);
                lcSqlstatement += StringLookup.GetString(332572);
                lcSqlstatement += StringLookup.GetString(332685);
                lcSqlstatement += StringLookup.GetString(332798);
                lcSqlstatement += StringLookup.GetString(332907);
                lcSqlstatement += StringLookup.GetString(333016);
                lcSqlstatement += StringLookup.GetString(333135);
                lcSqlstatement += StringLookup.GetString(335427);
                lcSqlstatement += StringLookup.GetString(333398);
                lcSqlstatement += StringLookup.GetString(331963);
                lcSqlstatement += StringLookup.GetString(332066);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(1316791);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(332459);
                lcSqlstatement += StringLookup.GetString(332572);
                lcSqlstatement += StringLookup.GetString(332685);
                lcSqlstatement += StringLookup.GetString(332798);
                lcSqlstatement += StringLookup.GetString(332907);
                lcSqlstatement += StringLookup.GetString(333016);
                lcSqlstatement += StringLookup.GetString(333135);
                lcSqlstatement += StringLookup.GetString(333457);
                lcSqlstatement += StringLookup.GetString(333589);
                lcSqlstatement += StringLookup.GetString(331963);
                lcSqlstatement += StringLookup.GetString(333636);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(335334);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(333723);
                lcSqlstatement += StringLookup.GetString(333832);
                lcSqlstatement += StringLookup.GetString(333941);
                lcSqlstatement += StringLookup.GetString(334050);
                lcSqlstatement += StringLookup.GetString(334155);
                lcSqlstatement += StringLookup.GetString(334260);
                lcSqlstatement += StringLookup.GetString(334375);
                lcSqlstatement += StringLookup.GetString(334488);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(334618);
                lcSqlstatement += StringLookup.GetString(336035);
                lcSqlstatement += StringLookup.GetString(336096);
                lcSqlstatement += StringLookup.GetString(336119);
                lcSqlstatement += StringLookup.GetString(336216);
                lcSqlstatement += StringLookup.GetString(336265);
                // Two four-key sequences follow that differ only in their third key, 336766 in one
                // and 337364 in the other. The next run repeats key 338048 as the start of two
                // parallel sequences in the same way.
                lcSqlstatement += StringLookup.GetString(336473);
                lcSqlstatement += StringLookup.GetString(336592);
                lcSqlstatement += StringLookup.GetString(336766);
                lcSqlstatement += StringLookup.GetString(336984);
                lcSqlstatement += StringLookup.GetString(337156);
                lcSqlstatement += StringLookup.GetString(336473);
                lcSqlstatement += StringLookup.GetString(336592);
                lcSqlstatement += StringLookup.GetString(337364);
                lcSqlstatement += StringLookup.GetString(336984);
                lcSqlstatement += StringLookup.GetString(337582);
                lcSqlstatement += StringLookup.GetString(337637);
                lcSqlstatement += StringLookup.GetString(337696);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(337803);
                lcSqlstatement += StringLookup.GetString(337846);
                lcSqlstatement += StringLookup.GetString(338048);
                lcSqlstatement += StringLookup.GetString(338161);
                lcSqlstatement += StringLookup.GetString(338371);
                lcSqlstatement += StringLookup.GetString(338583);
                lcSqlstatement += StringLookup.GetString(338791);
                lcSqlstatement += StringLookup.GetString(338048);
                lcSqlstatement += StringLookup.GetString(338993);
                lcSqlstatement += StringLookup.GetString(339203);
                lcSqlstatement += StringLookup.GetString(339415);
                lcSqlstatement += StringLookup.GetString(339623);
                lcSqlstatement += StringLookup.GetString(339672);
                lcSqlstatement += StringLookup.GetString(339725);
                lcSqlstatement += StringLookup.GetString(339818);
                lcSqlstatement += StringLookup.GetString(339877);
                lcSqlstatement += StringLookup.GetString(340089);
                lcSqlstatement += StringLookup.GetString(340140);
                lcSqlstatement += StringLookup.GetString(340215);
                lcSqlstatement += StringLookup.GetString(340292);
                lcSqlstatement += StringLookup.GetString(340373);
                lcSqlstatement += StringLookup.GetString(340474);
                lcSqlstatement += StringLookup.GetString(340573);
                lcSqlstatement += StringLookup.GetString(340674);
                lcSqlstatement += StringLookup.GetString(340775);
                lcSqlstatement += StringLookup.GetString(340931);
                lcSqlstatement += StringLookup.GetString(341024);
                lcSqlstatement += StringLookup.GetString(341149);
                lcSqlstatement += StringLookup.GetString(341262);
                lcSqlstatement += StringLookup.GetString(341377);
                lcSqlstatement += StringLookup.GetString(1317027);
                lcSqlstatement += StringLookup.GetString(1317211);
                lcSqlstatement += StringLookup.GetString(341934);
                lcSqlstatement += StringLookup.GetString(342110);
                lcSqlstatement += StringLookup.GetString(342282);
                // lcsetnocondition is attached directly after key 342450. When the transaction
                // type matched nothing, that fragment is followed immediately by whatever comes
                // next.
                lcSqlstatement += StringLookup.GetString(342450) + lcsetnocondition;
                // Only the first firm-level row is read. Its key 640214 column is compared as a
                // string, and a database null reads as an empty string. On a match, two fragments
                // are added, with tdStartdate in the key 90250 format before key 836050. Otherwise
                // a single alternative fragment is added and the start date is not used here.
                if (Convert.ToString(loData.Rows[0][StringLookup.GetString(640214)]) == StringLookup.GetString(78409))
                {
                    lcSqlstatement += StringLookup.GetString(1317383);
                    lcSqlstatement += StringLookup.GetString(1317567) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(836050);
                }
                else
                {
                    lcSqlstatement += StringLookup.GetString(1317692);
                }
                lcSqlstatement += StringLookup.GetString(342539);
                lcSqlstatement += StringLookup.GetString(342662);
                lcSqlstatement += StringLookup.GetString(1317868);
                lcSqlstatement += StringLookup.GetString(1317981);
                // The earlier section's filters all use the lcscripb prefix. This line carries
                // firm, exchange, book type and settlement, and the next carries date, client, FO
                // and branch, each group opened by key 6143. Empty filters add nothing, so with
                // tnEntireexchange nonzero only the firm clause remains on this line.
                lcSqlstatement += StringLookup.GetString(6143) + lcfirmfiltera2 + lcExchangefiltera2 + lcBooktypefiltera2 + lcsettlefiltera2;
                // tcFoFilter, not lctransfilter, belongs to this section. With no product or scrip
                // filter it is empty, and the branch condition follows the client filter's key
                // 6143 fragment directly.
                lcSqlstatement += StringLookup.GetString(6143) + lcdatefiltercondb + lcclientfilterb + StringLookup.GetString(6143) + tcFoFilter + lcconfiltera3 + lcextrafilterb;
                lcSqlstatement += StringLookup.GetString(313711);
                // The second section opens with key 343026 and then replays the ten keys from
                // 318501 to 319212 that followed the statement's first fragment, so both sections
                // share that fixed text.
                lcSqlstatement += StringLookup.GetString(343026);
                lcSqlstatement += StringLookup.GetString(318501);
                lcSqlstatement += StringLookup.GetString(318590);
                lcSqlstatement += StringLookup.GetString(318665);
                lcSqlstatement += StringLookup.GetString(318730);
                lcSqlstatement += StringLookup.GetString(318799);
                lcSqlstatement += StringLookup.GetString(318872);
                lcSqlstatement += StringLookup.GetString(318949);
                lcSqlstatement += StringLookup.GetString(319030);
                lcSqlstatement += StringLookup.GetString(319113);
                lcSqlstatement += StringLookup.GetString(319212);
                lcSqlstatement += StringLookup.GetString(343103);
                lcSqlstatement += StringLookup.GetString(343176);
                lcSqlstatement += StringLookup.GetString(1318088);
                lcSqlstatement += StringLookup.GetString(319608);
                lcSqlstatement += StringLookup.GetString(343261);
                lcSqlstatement += StringLookup.GetString(319766);
                lcSqlstatement += StringLookup.GetString(343332);
                lcSqlstatement += StringLookup.GetString(343407);
                lcSqlstatement += StringLookup.GetString(343470);
                lcSqlstatement += StringLookup.GetString(343541);
                lcSqlstatement += StringLookup.GetString(343592);
                lcSqlstatement += StringLookup.GetString(320230);
                lcSqlstatement += StringLookup.GetString(320307);
                lcSqlstatement += StringLookup.GetString(320386);
                lcSqlstatement += StringLookup.GetString(320463);
                lcSqlstatement += StringLookup.GetString(320576);
                lcSqlstatement += StringLookup.GetString(320673);
                lcSqlstatement += StringLookup.GetString(320766);
                lcSqlstatement += StringLookup.GetString(320867);
                lcSqlstatement += StringLookup.GetString(320976);
                lcSqlstatement += StringLookup.GetString(321085);
                lcSqlstatement += StringLookup.GetString(321202);
                lcSqlstatement += StringLookup.GetString(321283);
                lcSqlstatement += StringLookup.GetString(343659);
                lcSqlstatement += StringLookup.GetString(1318165);
                lcSqlstatement += StringLookup.GetString(321413);
                lcSqlstatement += StringLookup.GetString(343708);
                lcSqlstatement += StringLookup.GetString(343783);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(343842);
                lcSqlstatement += StringLookup.GetString(321649);
                lcSqlstatement += StringLookup.GetString(343907);
                lcSqlstatement += StringLookup.GetString(343708);
                lcSqlstatement += StringLookup.GetString(343783);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(343842);
                lcSqlstatement += StringLookup.GetString(343934);
                lcSqlstatement += StringLookup.GetString(344064);
                lcSqlstatement += StringLookup.GetString(344149);
                lcSqlstatement += StringLookup.GetString(344240);
                lcSqlstatement += StringLookup.GetString(344291);
                lcSqlstatement += StringLookup.GetString(344342);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(344393);
                lcSqlstatement += StringLookup.GetString(344476);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(330000);
                lcSqlstatement += StringLookup.GetString(330041);
                // The four keys from 344543 to 344834 recur six times through this stretch, each
                // time after a different pair of fragments and before a different closing key.
                lcSqlstatement += StringLookup.GetString(344543);
                lcSqlstatement += StringLookup.GetString(344640);
                lcSqlstatement += StringLookup.GetString(344737);
                lcSqlstatement += StringLookup.GetString(344834);
                lcSqlstatement += StringLookup.GetString(344927);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(345054);
                lcSqlstatement += StringLookup.GetString(344476);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(330000);
                lcSqlstatement += StringLookup.GetString(330041);
                lcSqlstatement += StringLookup.GetString(344543);
                lcSqlstatement += StringLookup.GetString(344640);
                lcSqlstatement += StringLookup.GetString(344737);
                lcSqlstatement += StringLookup.GetString(344834);
                lcSqlstatement += StringLookup.GetString(345137);
                lcSqlstatement += StringLookup.GetString(345267);
                lcSqlstatement += StringLookup.GetString(344543);
                lcSqlstatement += StringLookup.GetString(344640);
                lcSqlstatement += StringLookup.GetString(344737);
                lcSqlstatement += StringLookup.GetString(344834);
                lcSqlstatement += StringLookup.GetString(345330);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(344393);
                lcSqlstatement += StringLookup.GetString(344476);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(345462);
                lcSqlstatement += StringLookup.GetString(330041);
                lcSqlstatement += StringLookup.GetString(344543);
                lcSqlstatement += StringLookup.GetString(344640);
                lcSqlstatement += StringLookup.GetString(344737);
                lcSqlstatement += StringLookup.GetString(344834);
                lcSqlstatement += StringLookup.GetString(345535);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(344393);
                lcSqlstatement += StringLookup.GetString(345662);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(330000);
                lcSqlstatement += StringLookup.GetString(330041);
                lcSqlstatement += StringLookup.GetString(344543);
                lcSqlstatement += StringLookup.GetString(344640);
                lcSqlstatement += StringLookup.GetString(344737);
                lcSqlstatement += StringLookup.GetString(344834);
                lcSqlstatement += StringLookup.GetString(345755);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(345054);
                lcSqlstatement += StringLookup.GetString(345662);
                lcSqlstatement += StringLookup.GetString(329963);
                lcSqlstatement += StringLookup.GetString(330000);
                lcSqlstatement += StringLookup.GetString(330041);
                lcSqlstatement += StringLookup.GetString(344543);
                lcSqlstatement += StringLookup.GetString(344640);
                lcSqlstatement += StringLookup.GetString(344737);
                lcSqlstatement += StringLookup.GetString(344834);
                lcSqlstatement += StringLookup.GetString(345889);
                lcSqlstatement += StringLookup.GetString(331893);
                lcSqlstatement += StringLookup.GetString(331916);
                lcSqlstatement += StringLookup.GetString(346025);
                lcSqlstatement += StringLookup.GetString(346124);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                // The five keys from 346290 through 346617 are another recurring run, closed by
                // 346722 or 346845. A parallel run from 347037 to 347453 takes their place in some
                // copies.
                lcSqlstatement += StringLookup.GetString(346290);
                lcSqlstatement += StringLookup.GetString(346399);
                lcSqlstatement += StringLookup.GetString(346508);
                lcSqlstatement += StringLookup.GetString(346617);
                lcSqlstatement += StringLookup.GetString(346722);
                lcSqlstatement += StringLookup.GetString(333398);
                lcSqlstatement += StringLookup.GetString(346025);
                lcSqlstatement += StringLookup.GetString(346124);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(346290);
                lcSqlstatement += StringLookup.GetString(346399);
                lcSqlstatement += StringLookup.GetString(346508);
                lcSqlstatement += StringLookup.GetString(346617);
                lcSqlstatement += StringLookup.GetString(346845);
                lcSqlstatement += StringLookup.GetString(333589);
                lcSqlstatement += StringLookup.GetString(346025);
                lcSqlstatement += StringLookup.GetString(346954);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(347037);
                lcSqlstatement += StringLookup.GetString(347142);
                lcSqlstatement += StringLookup.GetString(347247);
                lcSqlstatement += StringLookup.GetString(347352);
                lcSqlstatement += StringLookup.GetString(347453);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(334618);
                lcSqlstatement += StringLookup.GetString(334651);
                lcSqlstatement += StringLookup.GetString(331893);
                lcSqlstatement += StringLookup.GetString(331916);
                lcSqlstatement += StringLookup.GetString(347560);
                lcSqlstatement += StringLookup.GetString(347659);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(346290);
                lcSqlstatement += StringLookup.GetString(346399);
                lcSqlstatement += StringLookup.GetString(346508);
                lcSqlstatement += StringLookup.GetString(346617);
                lcSqlstatement += StringLookup.GetString(346722);
                lcSqlstatement += StringLookup.GetString(333398);
                lcSqlstatement += StringLookup.GetString(347560);
                lcSqlstatement += StringLookup.GetString(347659);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(346290);
                lcSqlstatement += StringLookup.GetString(346399);
                lcSqlstatement += StringLookup.GetString(346508);
                lcSqlstatement += StringLookup.GetString(346617);
                lcSqlstatement += StringLookup.GetString(346845);
                lcSqlstatement += StringLookup.GetString(333589);
                lcSqlstatement += StringLookup.GetString(347560);
                lcSqlstatement += StringLookup.GetString(346954);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(332345);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(347037);
                lcSqlstatement += StringLookup.GetString(347142);
                lcSqlstatement += StringLookup.GetString(347247);
                lcSqlstatement += StringLookup.GetString(347352);
                lcSqlstatement += StringLookup.GetString(347453);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(334618);
                lcSqlstatement += StringLookup.GetString(335269);
                lcSqlstatement += StringLookup.GetString(331893);
                lcSqlstatement += StringLookup.GetString(331916);
                lcSqlstatement += StringLookup.GetString(346025);
                lcSqlstatement += StringLookup.GetString(346954);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(347825);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(346290);
                lcSqlstatement += StringLookup.GetString(346399);
                lcSqlstatement += StringLookup.GetString(346508);
                lcSqlstatement += StringLookup.GetString(346617);
                lcSqlstatement += StringLookup.GetString(347914);
                lcSqlstatement += StringLookup.GetString(333398);
                lcSqlstatement += StringLookup.GetString(346025);
                lcSqlstatement += StringLookup.GetString(346124);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(348037);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(346290);
                lcSqlstatement += StringLookup.GetString(346399);
                lcSqlstatement += StringLookup.GetString(346508);
                lcSqlstatement += StringLookup.GetString(346617);
                lcSqlstatement += StringLookup.GetString(346845);
                lcSqlstatement += StringLookup.GetString(333589);
                lcSqlstatement += StringLookup.GetString(346025);
                lcSqlstatement += StringLookup.GetString(346954);
                lcSqlstatement += StringLookup.GetString(332292);
                lcSqlstatement += StringLookup.GetString(347825);
                lcSqlstatement += StringLookup.GetString(332402);
                lcSqlstatement += StringLookup.GetString(347037);
                lcSqlstatement += StringLookup.GetString(347142);
                lcSqlstatement += StringLookup.GetString(347247);
                lcSqlstatement += StringLookup.GetString(347352);
                lcSqlstatement += StringLookup.GetString(347453);
                lcSqlstatement += StringLookup.GetString(294813);
                lcSqlstatement += StringLookup.GetString(334618);
                lcSqlstatement += StringLookup.GetString(348213);
                lcSqlstatement += StringLookup.GetString(348276);
                lcSqlstatement += StringLookup.GetString(348301);
                lcSqlstatement += StringLookup.GetString(348396);
                lcSqlstatement += StringLookup.GetString(348445);
                lcSqlstatement += StringLookup.GetString(348597);
                lcSqlstatement += StringLookup.GetString(348755);
                lcSqlstatement += StringLookup.GetString(348856);
                lcSqlstatement += StringLookup.GetString(349012);
                lcSqlstatement += StringLookup.GetString(349164);
                lcSqlstatement += StringLookup.GetString(349322);
                lcSqlstatement += StringLookup.GetString(349423);
                lcSqlstatement += StringLookup.GetString(349579);
                lcSqlstatement += StringLookup.GetString(249470);
                lcSqlstatement += StringLookup.GetString(348396);
                lcSqlstatement += StringLookup.GetString(348445);
                lcSqlstatement += StringLookup.GetString(349626);
                lcSqlstatement += StringLookup.GetString(348755);
                lcSqlstatement += StringLookup.GetString(349778);
                lcSqlstatement += StringLookup.GetString(349012);
                lcSqlstatement += StringLookup.GetString(349928);
                lcSqlstatement += StringLookup.GetString(349322);
                lcSqlstatement += StringLookup.GetString(350080);
                lcSqlstatement += StringLookup.GetString(349579);
                lcSqlstatement += StringLookup.GetString(350230);
                lcSqlstatement += StringLookup.GetString(350335);
                lcSqlstatement += StringLookup.GetString(311437);
                lcSqlstatement += StringLookup.GetString(350533);
                lcSqlstatement += StringLookup.GetString(350667);
                lcSqlstatement += StringLookup.GetString(60389);
                lcSqlstatement += StringLookup.GetString(327724);
                lcSqlstatement += StringLookup.GetString(327763);
                lcSqlstatement += StringLookup.GetString(350758);
                lcSqlstatement += StringLookup.GetString(350851);
                lcSqlstatement += StringLookup.GetString(350944);
                lcSqlstatement += StringLookup.GetString(351033);
                lcSqlstatement += StringLookup.GetString(351158);
                lcSqlstatement += StringLookup.GetString(351231);
                lcSqlstatement += StringLookup.GetString(351306);
                lcSqlstatement += StringLookup.GetString(351385);
                lcSqlstatement += StringLookup.GetString(351444);
                lcSqlstatement += StringLookup.GetString(351541);
                lcSqlstatement += StringLookup.GetString(351648);
                lcSqlstatement += StringLookup.GetString(351755);
                lcSqlstatement += StringLookup.GetString(351981);
                lcSqlstatement += StringLookup.GetString(352080);
                lcSqlstatement += StringLookup.GetString(352165);
                lcSqlstatement += StringLookup.GetString(352284);
                lcSqlstatement += StringLookup.GetString(352405);
                lcSqlstatement += StringLookup.GetString(1318232);
                lcSqlstatement += StringLookup.GetString(1318414);
                lcSqlstatement += StringLookup.GetString(352942);
                lcSqlstatement += StringLookup.GetString(353110);
                lcSqlstatement += StringLookup.GetString(353274);
                // lcsetnoconditionabcd is attached here. It is empty for the first two transaction
                // types and for an unmatched type, so only the last three restrict this section.
                lcSqlstatement += StringLookup.GetString(353434) + lcsetnoconditionabcd;
                lcSqlstatement += StringLookup.GetString(1318578);
                // The later section takes the lcscrip-prefixed filters in the same arrangement as
                // the earlier section, with product and scrip coming from lctransfilter and the
                // branch from lcconfiltera1.
                lcSqlstatement += StringLookup.GetString(6143) + lcfirmfiltera1 + lcExchangefiltera1 + lcBooktypefiltera1 + lcsettlefiltera1;
                lcSqlstatement += StringLookup.GetString(6143) + lcdatefilterconda + lcclientfilter + StringLookup.GetString(6143) + lctransfilter + lcconfiltera1 + lcextrafiltera;
                lcSqlstatement += StringLookup.GetString(353519);
                lcSqlstatement += StringLookup.GetString(353642);
                lcSqlstatement += StringLookup.GetString(1318645);
                lcSqlstatement += StringLookup.GetString(1318754);
                lcSqlstatement += StringLookup.GetString(1318857);
                lcSqlstatement += StringLookup.GetString(157049);
                lcSqlstatement += StringLookup.GetString(1318974);
                lcSqlstatement += StringLookup.GetString(354052);
                lcSqlstatement += StringLookup.GetString(1318995);
                lcSqlstatement += StringLookup.GetString(354115);
                lcSqlstatement += StringLookup.GetString(1319016);
                lcSqlstatement += StringLookup.GetString(1319037);
                lcSqlstatement += StringLookup.GetString(1319058);
                lcSqlstatement += StringLookup.GetString(1319079);

                // The finished text runs in a single Fill on the same connection. No parameters
                // are bound, so every value is already part of the string.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlstatement, loLdcommon.gcConn);

                loNew = new DataTable();

                loLdcommon.moDataadapter.Fill(loNew);
                // An empty main result returns null with the key 354216 message after both tables
                // are disposed. The caller tells this apart from a failure only through
                // gcErrormessage.
                if (loNew.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(354216);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loData?.Dispose();
                    loNew?.Dispose();
                    loData = null;
                    return loData;
                }
                // Rows are only rewritten, never removed, so walking backward visits each row
                // exactly once and the direction does not change the result.
                for (int i = loNew.Rows.Count - 1; i >= 0; i--)
                {
                    // The key 354307 code is trimmed before the tests. A database null becomes an
                    // empty string, which matches none of the literal codes E, X, M or U.
                    string lsh = Convert.ToString(loNew.Rows[i][StringLookup.GetString(354307)]).Trim();

                    if (lsh == "E" || lsh == "X" || lsh == StringLookup.GetString(314977) || lsh == StringLookup.GetString(314972) || lsh == StringLookup.GetString(354328))
                    {
                        loNew.Rows[i][StringLookup.GetString(354333)] = Qtytounitconversion(Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354333)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354352)]).Trim(), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354381)]).Trim(), Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354418)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354307)]), loLdcommon);
                        loNew.Rows[i][StringLookup.GetString(1319098)] = Qtytounitconversion(Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319098)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354352)]).Trim(), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354381)]).Trim(), Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354418)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354307)]), loLdcommon);
                        loNew.Rows[i][StringLookup.GetString(1319123)] = Qtytounitconversion(Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319123)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354352)]).Trim(), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354381)]).Trim(), Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354418)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354307)]), loLdcommon);
                        loNew.Rows[i][StringLookup.GetString(1319150)] = Qtytounitconversion(Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319150)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354352)]).Trim(), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354381)]).Trim(), Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354418)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354307)]), loLdcommon);
                        loNew.Rows[i][StringLookup.GetString(1319179)] = Qtytounitconversion(Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319179)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354352)]).Trim(), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354381)]).Trim(), Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354418)]), Convert.ToString(loNew.Rows[i][StringLookup.GetString(354307)]), loLdcommon);
                    }
                    else if (lsh == "M" || lsh == StringLookup.GetString(314982) || lsh == StringLookup.GetString(314987) || lsh == StringLookup.GetString(314992))
                    {
                        // Each quantity becomes value × key 354437 ÷ (key 354476 × key 354511).
                        // Example: value 200 with factors 50, 10 and 4 gives 200 × 50 ÷ 40 = 250.
                        // A zero divisor gives infinity or NaN under double arithmetic rather than
                        // an exception. No quantity column is also a factor column, so the changed
                        // update order in this branch has no effect.
                        loNew.Rows[i][StringLookup.GetString(354333)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354333)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]));
                        loNew.Rows[i][StringLookup.GetString(1319098)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319098)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]));
                        loNew.Rows[i][StringLookup.GetString(1319123)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319123)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]));
                        loNew.Rows[i][StringLookup.GetString(1319179)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319179)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]));
                        loNew.Rows[i][StringLookup.GetString(1319150)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319150)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]));
                    }
                    else if (lsh == "U")
                    {
                        // This group adds a second ratio: value × 354437 × 354538 ÷ (354476 ×
                        // 354511 × 354573). Example: value 100 with 20 and 3 above and 5, 2 and 4
                        // below gives 100 × 60 ÷ 40 = 150. Rows whose code fits none of the three
                        // groups keep their fetched values.
                        loNew.Rows[i][StringLookup.GetString(354333)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354333)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354538)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354573)]));
                        loNew.Rows[i][StringLookup.GetString(1319098)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319098)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354538)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354573)]));
                        loNew.Rows[i][StringLookup.GetString(1319123)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319123)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354538)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354573)]));
                        loNew.Rows[i][StringLookup.GetString(1319179)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319179)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354538)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354573)]));
                        loNew.Rows[i][StringLookup.GetString(1319150)] = Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(1319150)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354437)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354538)]) / (Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354476)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354511)]) * Convert.ToDouble(loNew.Rows[i][StringLookup.GetString(354573)]));
                    }
                }

                // AcceptChanges clears the Modified state that the conversions left on rows, so
                // every row the caller receives reports Unchanged and GetChanges returns null.
                loNew.AcceptChanges();

                // Closing here precedes the Dispose in finally. The firm-level table is then
                // disposed, and loNew is handed back through loData.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loData?.Dispose();
                loData = null;
                lcSqlstatement = null;
                loData = loNew;
                return loData;
            }

            catch (System.Exception exc)
            {
                // The line number defaults to 0. It is read only when the key 6075 pattern matches
                // after the start of the trace. The text from six characters past the key 6086
                // marker to the end of the trace is what Convert.ToInt32 parses.
                int errorLineNo = 0;
                if (Regex.IsMatch(exc.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(exc.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        errorLineNo = Convert.ToInt32(exc.StackTrace.Substring(exc.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                // The message joins the exception text, a newline, the current method name from
                // reflection and the line number, each introduced by a label read by key.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + exc.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + errorLineNo.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Unlike the book type lookup, which logs its query text, this call logs a fixed
                // looked-up text. It also passes the stack trace, the message just built, the firm
                // number and tcClientfilter.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1319204), exc.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcClientfilter);
                loData = null;
                return loData;
            }
            finally
            {
                // finally runs after every return, including the early exits and the catch. Each
                // call therefore ends with the adapter and gcConn disposed and nulled, and a later
                // call on the same loLdcommon needs a new open connection assigned first.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
  }
}
