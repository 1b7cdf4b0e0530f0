/*
 * Assembles one query text from integer-keyed StringLookup fragments, mixed with the caller's
 * filters, the branch code, the firm number and transaction-type codes. It runs that text through
 * an OracleDataAdapter on the connection held by the Cliole object and returns the filled
 * DataTable after rescaling ITradeRate on each row. cashplusfotransaction first checks the
 * connection, the process bitness and the settlement filters, then derives filter clauses and type
 * codes, then appends fragments in a fixed order through AppendLookupParts. Every failure or empty
 * result sets loLdcommon.gcErrormessage and returns null. Whether the connection and adapter are
 * closed and disposed depends on whether the immediate caller is a method named ExecutionEngine,
 * and #define DEBUG turns on the DEBUG symbol for this file only.
 */
#define DEBUG
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using BLL;
using EncodedStrings;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Returns the filled and rescaled table, or null with loLdcommon.gcErrormessage set. A
        /// tnAngleselection of 2 picks one set of type fragments and any other value picks the
        /// second set. A tcOrdertype of "T" picks the short ending of the query. tcClientfilter,
        /// tcFoTransactiontype and tcOrdertype are used without a null check, so a null in any of
        /// them throws and ends in the catch block.
        /// </summary>
        public DataTable cashplusfotransaction(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter,
     Cliole loLdcommon, double tnStrikeprice, string tcOptiontype, string tcOrdertype)
        {
            try
            {
                // The connection must already be open, because this method never opens it. The
                // finally block still runs after this return, so unless the caller is
                // ExecutionEngine the connection is also disposed and cleared on this path.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "@BLL-Connection Error....";
                    return null;
                }
                // On a 64-bit operating system a 32-bit process is refused and the connection is
                // closed. On a 32-bit operating system this check is skipped.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = " Please execute in 64 bit Process.";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();

                        }
                        return null;
                    }


                }
                // The call is rejected only when both settlement filters are empty. If just one is
                // empty, it is given a default fragment further down, so this check must stay
                // ahead of those defaults.
                if (string.IsNullOrEmpty(tcFosettlementfilter))
                {
                    if (string.IsNullOrEmpty(tcCashsettlementfilter))
                    {
                        loLdcommon.gcErrormessage = "@BLL-Settelment filter is empty";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();

                        }
                        return null;
                    }
                }
                // These two single-letter codes are used twice: to classify tcFoTransactiontype
                // below, and as literal text spliced between query fragments.
                string lcCashtheciontype = "U";
                string lcMarktype = "M";

                // The like form of the client filter goes into the segment built with
                // tcFosettlementfilter, and the equal form below goes into the
                // tcCashsettlementfilter segment. Each single quote in the input is replaced with
                // a looked-up string before it is embedded.
                string lcClientLikefilter = StringLookup.GetString(316747) + tcClientfilter.Replace("'", StringLookup.GetString(316796)) + StringLookup.GetString(26490);


                string lcClientEqualfilter = StringLookup.GetString(316843) + tcClientfilter.Replace("'", StringLookup.GetString(316888)) + StringLookup.GetString(26490);

                string lcScripfilter = string.Empty;
                string lcScripEqualfilter = string.Empty;
                // With no scrip filter, both scrip clauses stay empty strings and add nothing to
                // the query.
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    lcScripfilter += StringLookup.GetString(316931) + tcScripfilter.Replace("'", StringLookup.GetString(316980)) + StringLookup.GetString(26490);
                    lcScripEqualfilter += StringLookup.GetString(317027) + tcScripfilter.Replace("'", StringLookup.GetString(317072)) + StringLookup.GetString(26490);
                }
                DataTable loCashplusFotransaction = new DataTable();
                string lccashtranstype = string.Empty;
                string lcFotranstype = string.Empty;
                // The code is trimmed, so a padded "M " still matches. If it matches none of the
                // five branches, both type strings stay empty and are appended as empty text.
                string lcTransactiontype = tcFoTransactiontype.Trim();
                // Each branch sets lccashtranstype. Only the three looked-up codes also set
                // lcFotranstype, so for M and U lcFotranstype stays empty.
                if (tnAngleselection == 2)
                {
                    if (lcTransactiontype == lcMarktype)
                    {
                        lccashtranstype = StringLookup.GetString(317154);
                    }
                    else if (lcTransactiontype == lcCashtheciontype)
                    {
                        lccashtranstype = StringLookup.GetString(317213);
                    }
                    else if (lcTransactiontype == StringLookup.GetString(317115))
                    {
                        lccashtranstype = StringLookup.GetString(317272);
                        lcFotranstype = StringLookup.GetString(317331);
                    }
                    else if (lcTransactiontype == StringLookup.GetString(317134))
                    {
                        lccashtranstype = StringLookup.GetString(317386);
                        lcFotranstype = StringLookup.GetString(317445);
                    }
                    else if (lcTransactiontype == StringLookup.GetString(317141))
                    {
                        lccashtranstype = StringLookup.GetString(317500);
                        lcFotranstype = StringLookup.GetString(317561);
                    }
                }
                else
                {
                    if (lcTransactiontype == lcMarktype)
                    {
                        lccashtranstype = StringLookup.GetString(317618);
                    }
                    else if (lcTransactiontype == lcCashtheciontype)
                    {
                        lccashtranstype = StringLookup.GetString(317673);
                    }
                    else if (lcTransactiontype == StringLookup.GetString(317115))
                    {
                        lccashtranstype = StringLookup.GetString(317728);
                        lcFotranstype = StringLookup.GetString(317783);
                    }
                    else if (lcTransactiontype == StringLookup.GetString(317134))
                    {
                        lccashtranstype = StringLookup.GetString(317834);
                        lcFotranstype = StringLookup.GetString(317889);
                    }
                    else if (lcTransactiontype == StringLookup.GetString(317141))
                    {
                        lccashtranstype = StringLookup.GetString(317940);
                        lcFotranstype = StringLookup.GetString(317997);
                    }
                }
                // Both having clauses wrap loLdcommon.gcBranchcode in the same closing fragment.
                // The fo clause goes with the tcFosettlementfilter segment and the cash clause
                // with the tcCashsettlementfilter segment.
                string lccashHavinglikefilter = StringLookup.GetString(318050) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                string lcfoHavinglikefilter = StringLookup.GetString(318089) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

             
                // Because both filters being empty was already rejected above, at most one of
                // these two defaults is ever applied.
                if (string.IsNullOrEmpty(tcCashsettlementfilter))
                {
                    tcCashsettlementfilter = StringLookup.GetString(318132);
                }
                if (string.IsNullOrEmpty(tcFosettlementfilter))
                {
                    tcFosettlementfilter = StringLookup.GetString(318270);
                }

                // The text is built strictly in append order, so moving, dropping or swapping any
                // key or AppendFormat call below changes the statement sent to Oracle.
                StringBuilder loBuilder = new StringBuilder();

                // Keys may repeat, as 319608 does here, when the same fragment is needed in more
                // than one place.
                AppendLookupParts(loBuilder, 318420, 318501, 318590, 318665, 318730, 318799, 318872, 318949, 319030, 319113, 319212, 319319, 319396, 319485, 319608, 319691,
                    319766, 319841, 319920, 319987, 320062, 320149, 320230, 319608, 320307, 320386, 320463, 320576, 320673, 320766, 320867, 320976, 321085, 321202, 321283,
                    321364, 321413, 321438, 321517, 294813, 321580, 321649, 321698);
                // AppendFormat with an empty argument array still parses its text as a format
                // string. Any unescaped brace in the joined text, including brace characters in
                // caller filters, throws FormatException and leads to a null return through the
                // catch.
                loBuilder.AppendFormat(StringLookup.GetString(321727) + lcCashtheciontype + StringLookup.GetString(321846), new object[] { });
                AppendLookupParts(loBuilder, 321919);
                // The pairs that follow alternate the U and M codes between recurring prefix and
                // suffix keys. Each pair must keep its own code, because both codes flow into the
                // same kind of fragment pair.
                loBuilder.AppendFormat(StringLookup.GetString(321727) + lcMarktype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 321919, 322059, 321919);
                loBuilder.AppendFormat(StringLookup.GetString(322225) + lcMarktype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 321919);
                loBuilder.AppendFormat(StringLookup.GetString(322225) + lcCashtheciontype + StringLookup.GetString(322344), new object[] { });
                AppendLookupParts(loBuilder, 321919, 250039, 322417, 322454, 322485, 322520, 322623);
                loBuilder.AppendFormat(StringLookup.GetString(322674) + lcCashtheciontype + StringLookup.GetString(321846), new object[] { });
                AppendLookupParts(loBuilder, 322818, 322885, 323010, 323158, 323231, 323387);
                loBuilder.AppendFormat(StringLookup.GetString(322674) + lcMarktype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 322818, 322885, 323010, 323158, 323231, 323387, 323452, 322818, 322885, 323642, 323158, 323745, 323387);
                loBuilder.AppendFormat(StringLookup.GetString(323856) + lcMarktype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 322818, 322885, 324000, 323158, 324148, 323387);
                loBuilder.AppendFormat(StringLookup.GetString(323856) + lcCashtheciontype + StringLookup.GetString(322344), new object[] { });
                AppendLookupParts(loBuilder, 322818, 322885, 324000, 323158, 324148, 323387, 324304, 324361, 324422, 324471, 322623);
                loBuilder.AppendFormat(StringLookup.GetString(322674) + lcCashtheciontype + StringLookup.GetString(321846), new object[] { });
                AppendLookupParts(loBuilder, 324514);
                loBuilder.AppendFormat(StringLookup.GetString(322674) + lcMarktype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 324514, 324650, 324894, 324985, 324894);
                loBuilder.AppendFormat(StringLookup.GetString(323856) + lcMarktype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 325145);
                loBuilder.AppendFormat(StringLookup.GetString(323856) + lcCashtheciontype + StringLookup.GetString(322344), new object[] { });
                AppendLookupParts(loBuilder, 325145, 324304, 324361, 324422, 325281);
                loBuilder.AppendFormat(StringLookup.GetString(325615) + lcMarktype + StringLookup.GetString(321846), new object[] { });
                AppendLookupParts(loBuilder, 325745);
                loBuilder.AppendFormat(StringLookup.GetString(325615) + lcCashtheciontype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 325745, 325822, 325745);
                loBuilder.AppendFormat(StringLookup.GetString(325998) + lcCashtheciontype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 325745);
                loBuilder.AppendFormat(StringLookup.GetString(325998) + lcMarktype + StringLookup.GetString(322344), new object[] { });
                AppendLookupParts(loBuilder, 325745, 324471, 326128, 326175, 322485, 322520, 322623);
                loBuilder.AppendFormat(StringLookup.GetString(323856) + lcMarktype + StringLookup.GetString(321846), new object[] { });
                AppendLookupParts(loBuilder, 322818, 322885, 324000, 323158, 324148, 323387);
                loBuilder.AppendFormat(StringLookup.GetString(323856) + lcCashtheciontype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 322818, 322885, 323010, 323158, 323231, 323387, 326216, 322818, 322885, 323642, 323158, 323745, 323387);
                loBuilder.AppendFormat(StringLookup.GetString(322674) + lcCashtheciontype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 322818, 322885, 324000, 323158, 324148, 323387);
                loBuilder.AppendFormat(StringLookup.GetString(322674) + lcMarktype + StringLookup.GetString(322344), new object[] { });
                AppendLookupParts(loBuilder, 322818, 322885, 323010, 323158, 323231, 323387, 324304, 324361, 324422, 326406, 322623);
                loBuilder.AppendFormat(StringLookup.GetString(323856) + lcMarktype + StringLookup.GetString(321846), new object[] { });
                AppendLookupParts(loBuilder, 325145);
                loBuilder.AppendFormat(StringLookup.GetString(323856) + lcCashtheciontype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 325145, 326447, 324894, 326691, 324894);
                loBuilder.AppendFormat(StringLookup.GetString(322674) + lcCashtheciontype + StringLookup.GetString(321986), new object[] { });
                AppendLookupParts(loBuilder, 324514);
                loBuilder.AppendFormat(StringLookup.GetString(322674) + lcMarktype + StringLookup.GetString(322344), new object[] { });
                AppendLookupParts(loBuilder, 324514, 324304, 324361, 324422, 326851, 327169, 327222, 327309, 327402, 327431, 327625, 60389, 327724, 327763, 327802, 327899,
                    327996, 328089, 327402, 328216, 327625, 60389, 327724, 327763, 327802, 327899, 327996, 328412, 327402, 328539, 327625, 60389, 327724, 327763, 327802,
                    327899, 327996, 328681, 327402, 328808, 328893, 60389, 327724, 327763, 328962, 329061, 329160, 329259, 329354, 329449, 329554, 329657,
                    311437, 329805, 329892, 329963, 330000, 330041, 330082, 330183, 330284, 330385, 330482, 330579, 330686, 330791, 330943, 330082, 330183, 330284, 330385,
                    330482, 330579, 330686, 331010, 311437, 331164, 329892, 329963, 331251, 330041, 330082, 330183, 330284, 330385, 330482, 330579, 330686, 331328,
                    311437, 331164, 331478, 329963, 330000, 330041, 330082, 330183, 330284, 330385, 330482, 330579, 330686, 331579,
                    311437, 329805, 331478, 329963, 330000, 330041, 330082, 330183, 330284, 330385, 330482, 330579, 330686, 331735,
                    331893, 331916, 331963, 332066, 332292, 332345, 332402, 332459, 332572, 332685, 332798, 332907, 333016, 333135, 333252, 333398,
                    331963, 332066, 332292, 332345, 332402, 332459, 332572, 332685, 332798, 332907, 333016, 333135, 333457, 333589,
                    331963, 333636, 332292, 332345, 332402, 333723, 333832, 333941, 334050, 334155, 334260, 334375, 334488, 294813, 334618, 334651,
                    331893, 331916, 334714, 334817, 332292, 332345, 332402, 332459, 332572, 332685, 332798, 332907, 333016, 333135, 333252, 333398,
                    334714, 335043, 332292, 332345, 332402, 332459, 332572, 332685, 332798, 332907, 333016, 333135, 333457, 333589,
                    334714, 333636, 332292, 332345, 332402, 333723, 333832, 333941, 334050, 334155, 334260, 334375, 334488, 294813, 334618, 335269,
                    331893, 331916, 331963, 333636, 332292, 335334, 332402, 332459, 332572, 332685, 332798, 332907, 333016, 333135, 335427, 333398,
                    331963, 335573, 332292, 335799, 332402, 332459, 332572, 332685, 332798, 332907, 333016, 333135, 333457, 333589,
                    331963, 333636, 332292, 335334, 332402, 333723, 333832, 333941, 334050, 334155, 334260, 334375, 334488, 294813, 334618, 336035,
                    336096, 336119, 336216, 336265, 336473, 336592, 336766, 336984, 337156, 336473, 336592, 337364, 336984, 337582, 337637, 337696, 329963, 337803,
                    337846, 338048, 338161, 338371, 338583, 338791, 338048, 338993, 339203, 339415, 339623, 339672, 339725, 339818, 339877, 340089, 340140, 340215,
                    340292, 340373, 340474, 340573, 340674, 340775, 340868, 340931, 341024, 341149, 341262, 341377, 341519);
                // The firm number from loLdcommon is inserted as is between two fragments.
                loBuilder.AppendFormat(StringLookup.GetString(341699) + loLdcommon.gcFirmnumber + StringLookup.GetString(25558), new object[] { });
                AppendLookupParts(loBuilder, 341762, 341934, 342110, 342282);
                // lccashtranstype comes from the branching above and is empty when the transaction
                // type matched no branch.
                loBuilder.AppendFormat(StringLookup.GetString(342450) + lccashtranstype, new object[] { });
                AppendLookupParts(loBuilder, 342539, 342662, 342794, 342907);
                // This segment joins the possibly defaulted tcFosettlementfilter, the like client
                // filter, the scrip like filter, the fo branch having clause and tcFohavingfilter,
                // with the 6143 fragment before, between and after them.
                loBuilder.AppendFormat(StringLookup.GetString(6143) + tcFosettlementfilter + StringLookup.GetString(6143) + lcClientLikefilter + StringLookup.GetString(6143) + lcScripfilter + lcfoHavinglikefilter + tcFohavingfilter + StringLookup.GetString(6143), new object[] { });
                // This reuses much of the opening key sequence with some keys substituted, and it
                // forms the second half of the query.
                AppendLookupParts(loBuilder, 313711, 343026, 318501, 318590, 318665, 318730, 318799, 318872, 318949, 319030, 319113, 319212, 343103, 343176, 319485, 319608,
                    343261, 319766, 343332, 343407, 343470, 343541, 343592, 320230, 319608, 320307, 320386, 320463, 320576, 320673, 320766, 320867, 320976, 321085,
                    321202, 321283, 343659, 321413, 343708, 343783, 294813, 343842, 321649, 343907, 343708, 343783, 294813, 343842, 343934, 344064, 344149, 344240,
                    344291, 344342,
                    311437, 344393, 344476, 329963, 330000, 330041, 344543, 344640, 344737, 344834, 344927,
                    311437, 345054, 344476, 329963, 330000, 330041, 344543, 344640, 344737, 344834, 345137,
                    345267, 344543, 344640, 344737, 344834, 345330,
                    311437, 344393, 344476, 329963, 345462, 330041, 344543, 344640, 344737, 344834, 345535,
                    311437, 344393, 345662, 329963, 330000, 330041, 344543, 344640, 344737, 344834, 345755,
                    311437, 345054, 345662, 329963, 330000, 330041, 344543, 344640, 344737, 344834, 345889,
                    331893, 331916, 346025, 346124, 332292, 332345, 332402, 346290, 346399, 346508, 346617, 346722, 333398,
                    346025, 346124, 332292, 332345, 332402, 346290, 346399, 346508, 346617, 346845, 333589,
                    346025, 346954, 332292, 332345, 332402, 347037, 347142, 347247, 347352, 347453, 294813, 334618, 334651,
                    331893, 331916, 347560, 347659, 332292, 332345, 332402, 346290, 346399, 346508, 346617, 346722, 333398,
                    347560, 347659, 332292, 332345, 332402, 346290, 346399, 346508, 346617, 346845, 333589,
                    347560, 346954, 332292, 332345, 332402, 347037, 347142, 347247, 347352, 347453, 294813, 334618, 335269,
                    331893, 331916, 346025, 346954, 332292, 347825, 332402, 346290, 346399, 346508, 346617, 347914, 333398,
                    346025, 346124, 332292, 348037, 332402, 346290, 346399, 346508, 346617, 346845, 333589,
                    346025, 346954, 332292, 347825, 332402, 347037, 347142, 347247, 347352, 347453, 294813, 334618, 348213,
                    348276, 348301, 348396, 348445, 348597, 348755, 348856, 349012, 349164, 349322, 349423, 349579, 249470, 348396, 348445, 349626, 348755, 349778,
                    349012, 349928, 349322, 350080, 349579, 350230, 350335, 311437, 350533, 350667, 60389, 327724, 327763, 350758, 350851, 350944, 351033, 351158,
                    351231, 351306, 351385, 351444, 351541, 351648, 351755, 351854, 351981, 352080, 352165, 352284, 352405, 352539);
                // The firm number is inserted a second time, for the second half of the query.
                loBuilder.AppendFormat(StringLookup.GetString(352719) + loLdcommon.gcFirmnumber + StringLookup.GetString(25558), new object[] { });
                AppendLookupParts(loBuilder, 352778, 352942, 353110, 353274);
                // lcFotranstype is empty for codes M and U and for an unmatched code, so nothing
                // appears after the fragment in those cases.
                loBuilder.AppendFormat(StringLookup.GetString(353434) + lcFotranstype, new object[] { });
                // The cash segment uses the equal forms of the client and scrip filters, unlike
                // the like forms used in the fo segment.
                loBuilder.AppendFormat(StringLookup.GetString(6143) + tcCashsettlementfilter + StringLookup.GetString(6143) + lcClientEqualfilter + StringLookup.GetString(6143) + lcScripEqualfilter, new object[] { });
                AppendLookupParts(loBuilder, 353519, 353642, 353774);
                loBuilder.AppendFormat(StringLookup.GetString(353883) + lccashHavinglikefilter, new object[] { });
                // tcCashhavingfilter is appended directly, so it must already be valid query text.
                // An empty value leaves only the trailing 6143 fragment.
                loBuilder.AppendFormat(tcCashhavingfilter + StringLookup.GetString(6143), new object[] { });

                // Only an exact "T" after trimming picks the two-fragment ending. Any other value,
                // including an empty one, picks the longer ending.
                if (tcOrdertype.Trim() == "T")
                {
                    AppendLookupParts(loBuilder, 157049, 354007);

                }
                else
                {
                    AppendLookupParts(loBuilder, 157049, 354052, 354073, 354094, 354115, 354134, 354155, 354176, 354197);

                }
                // The adapter is stored on loLdcommon rather than in a local, so the finally block
                // can dispose it, or it stays there for an ExecutionEngine caller.
                loLdcommon.moDataadapter = new OracleDataAdapter(loBuilder.ToString(), loLdcommon.gcConn);
                // The connection is already open, so Fill leaves it open. For this fresh table the
                // returned count equals the Rows.Count checked next.
                int i = loLdcommon.moDataadapter.Fill(loCashplusFotransaction);
                // An empty result counts as a failure. The connection is closed whoever the caller
                // is, the table is disposed and null is returned.
                if (loCashplusFotransaction.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No transactions are present";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();


                    }
                    loCashplusFotransaction?.Dispose();
                    loBuilder?.Clear();

                    return null;
                }
                String Mstrtypetf;
                // Rows are walked from last to first and ITradeRate is rewritten in place. No rows
                // are removed, so the direction does not change the result.
                for (int i1 = loCashplusFotransaction.Rows.Count - 1; i1 >= 0; i1--)
                {
                    // The type is trimmed before comparison. A DBNull becomes an empty string,
                    // matches no branch, and leaves the rate unchanged.
                    Mstrtypetf = Convert.ToString(loCashplusFotransaction.Rows[i1]["ptransactiontype"]).Trim();
                    // For E, X and three looked-up codes, the new rate comes from
                    // Qtytounitconversion. It receives the current rate, the trimmed Strike_price
                    // and option_type text, Quantity, the untrimmed ptransactiontype and
                    // loLdcommon.
                    if (Mstrtypetf == "E" || Mstrtypetf == "X" || Mstrtypetf == StringLookup.GetString(314977) || Mstrtypetf == StringLookup.GetString(314972) || Mstrtypetf == StringLookup.GetString(354328))
                    {
                        double tmpVal = Qtytounitconversion(Convert.ToDouble(loCashplusFotransaction.Rows[i1]["ITradeRate"]), Convert.ToString(loCashplusFotransaction.Rows[i1]["Strike_price"]).Trim(), Convert.ToString(loCashplusFotransaction.Rows[i1]["option_type"]).Trim(),
                                        Convert.ToDouble(loCashplusFotransaction.Rows[i1]["Quantity"]), Convert.ToString(loCashplusFotransaction.Rows[i1]["ptransactiontype"]), loLdcommon);
                        loCashplusFotransaction.Rows[i1]["ITradeRate"] = tmpVal;
                    }
                    else if (Mstrtypetf == "M" || Mstrtypetf == StringLookup.GetString(314982) || Mstrtypetf == StringLookup.GetString(314987) || Mstrtypetf == StringLookup.GetString(314992))
                    {
                        // The rate becomes rate times Quantity divided by MarketLot times band.
                        // For example, rate 100, Quantity 50, MarketLot 25 and band 2 give 100 ×
                        // 50 / 50 = 100. This is double arithmetic, so a zero divisor gives
                        // infinity or NaN instead of throwing.
                        loCashplusFotransaction.Rows[i1]["ITradeRate"] = Convert.ToDouble(loCashplusFotransaction.Rows[i1]["ITradeRate"]) * Convert.ToDouble(loCashplusFotransaction.Rows[i1]["Quantity"]) / (Convert.ToDouble(loCashplusFotransaction.Rows[i1]["MarketLot"]) * Convert.ToDouble(loCashplusFotransaction.Rows[i1]["band"]));
                    }
                    else if (Mstrtypetf == "U")
                    {
                        // Market_Lot multiplies both the numerator and the denominator, so for a
                        // nonzero Market_Lot the result equals the M formula. For example, rate
                        // 100, Quantity 50, Market_Lot 10, MarketLot 25 and band 2 give 50000 /
                        // 500 = 100. A zero Market_Lot makes it 0/0, which is NaN.
                        loCashplusFotransaction.Rows[i1]["ITradeRate"] = Convert.ToDouble(loCashplusFotransaction.Rows[i1]["ITradeRate"]) * Convert.ToDouble(loCashplusFotransaction.Rows[i1]["Quantity"]) * Convert.ToDouble(loCashplusFotransaction.Rows[i1]["Market_Lot"]) / (Convert.ToDouble(loCashplusFotransaction.Rows[i1]["MarketLot"]) * Convert.ToDouble(loCashplusFotransaction.Rows[i1]["band"]) * Convert.ToDouble(loCashplusFotransaction.Rows[i1]["Market_Lot"]));
                    }
                }
                // AcceptChanges marks the rewritten rows as Unchanged, so the caller gets a table
                // with no pending modifications.
                loCashplusFotransaction.AcceptChanges();
                // Frame 1 is the immediate caller. When its upper-cased name is EXECUTIONENGINE
                // the connection stays open, so that caller can keep issuing commands on it.
                if (new StackTrace().GetFrame(1).GetMethod().Name.ToString().ToUpper().Trim() != "EXECUTIONENGINE")
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();


                    }
                }
                // The builder is cleared and dropped once its text has been handed to the adapter.
                loBuilder.Clear();
                loBuilder = null;
                return loCashplusFotransaction;
            }
            catch (Exception ex)
            {
                // The line number stays 0 when the stack trace has no "line" text, or when that
                // text sits at index 0.
                int lnlineno = 0;
                if (Regex.IsMatch(ex.StackTrace, "line"))
                {
                    if (Regex.Match(ex.StackTrace, "line").Index > 0)
                    {
                        // This takes the text starting six characters past the looked-up marker
                        // and converts it to an integer.
                        lnlineno = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                // The message records the exception text, this method's name and the parsed line
                // number, and it stays on loLdcommon for the caller to read after the null return.
                loLdcommon.gcErrormessage = "Reason   :" + ex.Message + Environment.NewLine + "Method Name :" + MethodBase.GetCurrentMethod().Name + "   Error In :" + lnlineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The error is logged under the class name with the stack trace, the message just
                // built, the firm number and the client filter text.
                loLdcommon.WriteToErrorLog("Clientlogin", ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcClientfilter);
                return null;

            }
            finally
            {
                // This runs on every exit, including the early validation returns. For any caller
                // except ExecutionEngine, the adapter and connection are disposed and both fields
                // on loLdcommon are set to null, so the Cliole object needs a new open connection
                // before this method can succeed again.
                if (new StackTrace().GetFrame(1).GetMethod().Name.ToString().ToUpper().Trim() != "EXECUTIONENGINE")
                {
                    loLdcommon.moDataadapter?.Dispose();

                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn?.Dispose();
                    loLdcommon.gcConn = null;
                }
            }

        }

        /// <summary>
        /// Appends the looked-up text for each key in the order given, and an empty key list
        /// appends nothing. Each text passes through AppendFormat with no arguments, so it must
        /// contain no unescaped braces or FormatException is thrown.
        /// </summary>
        private static void AppendLookupParts(StringBuilder toBuilder, params int[] taParts)
        {
            foreach (int lnPart in taParts)
            {
                toBuilder.AppendFormat(StringLookup.GetString(lnPart), new object[] { });
            }
        }
    }
}
