/*
 * Builds one long Oracle SQL text by joining strings fetched by integer key from StringLookup with
 * caller values: branch code, firm number, client filter, exchange operation and a date range. It
 * runs that text through an OracleDataAdapter on the connection held by the Cliole argument and
 * returns the rows as a new DataTable. The Cliole object is shared state: its connection must
 * already be open, its gcErrormessage field receives status text, and its adapter and connection
 * are disposed and set to null on every exit. Each call therefore uses up the connection it was
 * given. On any failure or an empty result the method returns null.
 */
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using EncodedStrings;

using BLL;
using System;


namespace clientlevel.Thinclientlevel
{
	public class Clientlogin : BllDisposable
	{
		/// <summary>
		/// Each element is a key passed to StringLookup.GetString by AppendParts, and the results
		/// are joined in array order, so reordering elements changes the SQL; a key that appears
		/// twice adds the same fragment twice.
		/// </summary>
		private static readonly int[] maQueryparts1 = {
			1640036, 1640099, 1640178, 1640269, 1640364, 1640447, 1640526, 1640605, 1640700, 405169,
			1640827, 1640940, 1641053, 1641166, 1641279, 1641392, 348396, 1641507, 1641669, 402037,
			1641786, 1641978, 1642059, 1642215, 1642369, 1642503, 1642689, 1642827, 1643033, 910824,
			1642215, 1643239, 1643358, 1643530, 1642827, 1643651, 1643857, 883574, 717336, 1221489,
			916316, 402037, 1643936, 1644025, 1644171, 437389, 496641, 1644296, 1644407, 1644575,
			1644723, 1644840, 1644961, 1641978, 1642059, 1645091, 1645309, 1645418, 1645525, 1645689,
			1645833, 1645946, 1646063, 1646193, 1646379, 1646545, 1646681, 1646821, 910824, 1645091,
			1646951, 1645418, 1645525, 1645689, 1645833, 1645946, 1646063, 1646193, 1646379, 1646545,
			1646681, 1647062, 1647194, 889441, 646832, 1221489, 1299180, 862805, 348396, 1647275,
			402037, 1647451, 1647591, 1647793, 889441, 1647591, 1647989, 1221489, 916316, 337637,
			1299180, 1648185, 405169, 1648252, 1640940, 1641053, 1641166, 1641279, 1641392, 348396,
			1641507, 1648363, 402037, 1648482, 1641978, 1642059, 1642215, 1648674, 1643358, 1648795,
			1648920, 1649128, 910824, 1642215, 1649334, 1643358, 1649457, 1649580, 1649774, 1647194,
			889441, 646832, 1221489, 916316, 402037, 1643936, 1649978, 1644171, 730130, 496641,
			1644296, 1650124, 1644575, 1644723, 1644840, 1644961, 1641978, 1642059, 1645091, 1650292,
			1650417, 1650522, 1650684, 685187, 1650826, 1650941, 1651068, 1651252, 1651416, 1651550,
			1646821, 910824, 1651688, 1651904, 1652017, 1652126, 1652292, 1652438, 1652553, 1652672,
			1652804, 1652992, 701266, 701404, 1653160, 1647194, 889441, 646832, 1221489, 1299180,
			862805, 348396, 1653294, 402037, 1647451, 1647591, 1653470, 889441, 1647591, 1653668,
			1221489, 916316, 337637, 1299180, 1653868, 405169, 1653935, 1654052, 1654169, 1654286,
			1654403, 1654520, 1654637, 1654754, 1654904, 607333, 1655009, 1655136, 1655326, 1655433,
			1655651, 1655875, 1656089, 1656200, 1656414, 1064537, 1655136, 1656519, 1656628, 1656848,
			1657074, 1657290, 1657403, 1657619, 397849, 862805, 603821, 1657726, 902172, 1657795,
			1657914, 1658052, 1658198, 1658309, 1658441, 1658577, 1658700, 1658787, 1658906, 1659017,
			1659104, 1659223, 1659338, 1659421, 1659538
		};

		/// <summary>
		/// Appended after the first start/end date pair, ahead of the first exchange-operation
		/// fragment.
		/// </summary>
		private static readonly int[] maQueryparts2 = {
			1659925, 1659998, 1660063, 1660138, 1660213, 1660322
		};

		/// <summary>
		/// Appended after the first exchange-operation value, before the second firm-number
		/// section.
		/// </summary>
		private static readonly int[] maQueryparts3 = {
			1660464, 1660555, 1660646, 1660737, 1660828, 1660919, 1661010, 1661101, 1661192, 1661283,
			1661374, 1661429, 1661484, 1661551, 1661626, 1661551, 1661689, 1661744, 1661807, 1661886,
			1661937, 1662000, 1662067, 1662136, 1662153, 1662198, 1662311, 1662420, 1662533, 1662634,
			1662743, 1662866, 1662977, 1663133, 1663172, 1663416, 556215, 1663529, 1663580, 1663133,
			1663641, 1663416, 556215, 1663529, 1663891, 1663950
		};

		/// <summary>
		/// Appended after the second date pair, before the third firm-number section.
		/// </summary>
		private static readonly int[] maQueryparts4 = {
			1664313, 1664406, 1106606, 1664652, 1664737, 1664822, 1664903, 1664984, 1665069, 1665162,
			1665245, 857500, 1665352, 1665391, 820450, 1665448, 1665557, 329963, 327724, 1665660,
			820450, 1665719, 1665557, 329963, 327724, 1666011, 1666070, 1666179, 1666260, 1666351,
			1666495, 1666635, 1666777, 1666907, 1667045, 1667185, 1667339, 1667529, 1667544, 1667587,
			1667690, 1667815, 1667940, 1668061, 1668174, 1668287, 1668392, 1668469, 1668556, 1668593,
			1668654, 1668737, 1668824, 1668907, 1669004, 1669097, 1669231, 1669314, 1669403, 1669496,
			1669591, 1669690, 1669777, 1669860, 1669959, 1670091, 1670132, 1670292, 1670399, 339623,
			1670516, 1670575, 1670091, 1670132, 1670658, 1670824, 1670933, 1043992, 1671048, 1671105,
			1670091, 1671188, 1670933, 1043992, 1671048, 1671295, 1670091, 1671188, 1671364, 1043992,
			1671048, 1671534, 1671609, 1671676, 762942, 1671765, 1671884, 1672001, 1672145, 1672297,
			1672390, 1672515, 1672636, 1672753, 1672895, 1673041, 1673175, 1673276, 1673408, 1673546,
			1673639, 1673769
		};

		/// <summary>
		/// Appended after the third section's client filters, before the second exchange-operation
		/// value.
		/// </summary>
		private static readonly int[] maQueryparts5 = {
			1673959, 1674044, 1674121
		};

		private static readonly int[] maQueryparts6 = {
			1674307, 1674392, 1674495, 1674572, 1674643, 1674720, 1674803, 1674884, 1674961, 1675066,
			1675145, 1675226, 1675315, 1675412, 982877, 1675497, 1675582, 1675685, 1662198, 1662311,
			1662420, 1662533, 1662634, 1662743, 1662866, 1675734, 1675857, 1662977, 1663133, 1675976,
			1663416, 556215, 1663529, 1676204, 1663133, 1676263, 1663416, 556215, 1663529, 1676595,
			1663133, 1676656, 1663416, 556215, 1663529, 1676804, 1663950
		};

		/// <summary>
		/// Closes the query, appended after the last date pair.
		/// </summary>
		private static readonly int[] maQueryparts7 = {
			1676990, 1677081, 1677255, 1664652, 1664737, 1664822, 1664903, 1664984, 1665069, 1665162,
			1677288, 1677395, 1677488, 1677577, 1677608, 1677643, 1677696, 1677807, 1677922, 1678031,
			1678082, 1678179, 1678323, 1678463, 1678605, 1678735, 1678873, 1679013, 1679167, 1679317,
			1679471, 1667529, 1679661, 1679712, 1679811, 1679945, 1680079, 1680192, 1680285, 1680382,
			1680475, 1680520, 1680605, 1680791, 1680916, 1681041, 1681162, 1681275, 1681388, 1681497,
			1681641, 1681857, 1681974, 1682158, 1682205, 1682290, 632355, 1682438
		};

		/// <summary>
		/// Starts from tcSqlcmd and appends the looked-up string for each key in array order, using
		/// one StringBuilder instead of a new string per fragment; an empty array returns the input
		/// text unchanged.
		/// </summary>
		private static string AppendParts(string tcSqlcmd, int[] taParts)
		{
			StringBuilder loBuilder = new StringBuilder(tcSqlcmd);
			foreach (int lnPart in taParts)
			{
				loBuilder.Append(StringLookup.GetString(lnPart));
			}
			return loBuilder.ToString();
		}

		/// <summary>
		/// Doubles every single quote, so O'Brien becomes O''Brien; null passes through as null,
		/// and concatenating that null later adds empty text.
		/// </summary>
		private static string EscapeSqlValue(string tcValue)
		{
			if (tcValue == null)
			{
				return null;
			}
			return tcValue.Replace("'", "''");
		}

		public DataTable Sttcalculation(int tnAngleselection, string tcClientfilter, DateTime tdStartdate, DateTime tdEnddate, Cliole loLdcommon, string tcExchangeOperation, DateTime tdFoStartdate, DateTime tdFoEnddate)
		{
			string lcSqlcmd = null;
			try
			{
				// Precondition: the caller opens gcConn first. The finally block still disposes it
				// on this early return.
				if (loLdcommon.gcConn.State != ConnectionState.Open) {
					
					loLdcommon.gcErrormessage = StringLookup.GetString(24);
					return null;
				}

				// Only a 32-bit process on a 64-bit OS is refused; on a 32-bit OS the check is
				// skipped.
				if (Environment.Is64BitOperatingSystem) {
					if (!Environment.Is64BitProcess) {
						loLdcommon.gcErrormessage = StringLookup.GetString(228);
						if (loLdcommon.gcConn.State == ConnectionState.Open) {
							loLdcommon.gcConn.Close();
						}
						return null;
					}
				}

				// All four text inputs go through EscapeSqlValue before they are joined into the
				// SQL text.
				string lcBranchcode = EscapeSqlValue(loLdcommon.gcBranchcode);
				string lcFirmnumber = EscapeSqlValue(loLdcommon.gcFirmnumber);
				string lcClientfilter = EscapeSqlValue(tcClientfilter);
				string lcExchangeOperation = EscapeSqlValue(tcExchangeOperation);
				// Quote, separator and date format are looked up once and reused in every section
				// below.
				string lcQuote = StringLookup.GetString(893);
				string lcSeparator = StringLookup.GetString(6143);
				string lcDateformat = StringLookup.GetString(90250);

				string lcOnclientfilter = "";
				string lcFromclientfilter = "";
				string lcOnmyserver = "";
				// These three branch-code fragments are reused in several sections of the query.
				lcOnclientfilter = StringLookup.GetString(318050) + lcBranchcode + lcQuote;
				lcFromclientfilter = StringLookup.GetString(318089) + lcBranchcode + lcQuote;
				lcOnmyserver = StringLookup.GetString(587824) + lcBranchcode + lcQuote;

				string lcMyserverfilter = string.Empty;
				string lcVarfilter = string.Empty;
				string lcBeginvarfilter = string.Empty;
				// Three client-filter fragments, each closed with lcQuote and used in different
				// sections.
				lcMyserverfilter = StringLookup.GetString(836820) + lcClientfilter + lcQuote;
				lcVarfilter = StringLookup.GetString(837000) + lcClientfilter + lcQuote;
				lcBeginvarfilter = StringLookup.GetString(837368) + lcClientfilter + lcQuote;

				DataTable dt = new DataTable();
				// The order is fixed: fragments from the key arrays alternate with value
				// fragments, and each value lands between the lookup text before it and the
				// lcQuote after it.
				lcSqlcmd = StringLookup.GetString(1639987);
				lcSqlcmd = AppendParts(lcSqlcmd, maQueryparts1);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1659647) + lcFirmnumber + lcQuote;
				lcSqlcmd = lcSqlcmd + lcOnclientfilter + lcSeparator + lcMyserverfilter;
				// Both dates go through the same lcDateformat. The two lookup keys around each
				// date repeat in every section that has a date pair.
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1659714) + tdStartdate.ToString(lcDateformat) + StringLookup.GetString(1659803);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1659846) + tdEnddate.ToString(lcDateformat) + StringLookup.GetString(433164);
				lcSqlcmd = AppendParts(lcSqlcmd, maQueryparts2);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1660399) + lcExchangeOperation + lcQuote;
				lcSqlcmd = AppendParts(lcSqlcmd, maQueryparts3);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1664021) + lcFirmnumber + lcQuote;
				// The Replace swaps one looked-up substring for another inside the branch filter.
				// The same variant is built again for the last section.
				lcSqlcmd = lcSqlcmd + lcOnclientfilter.Replace(StringLookup.GetString(1664114), StringLookup.GetString(1664139)) + lcSeparator + lcBeginvarfilter + lcSeparator + lcOnmyserver;
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1664194) + tdStartdate.ToString(lcDateformat) + StringLookup.GetString(1659803);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1659846) + tdEnddate.ToString(lcDateformat) + StringLookup.GetString(433164);
				lcSqlcmd = AppendParts(lcSqlcmd, maQueryparts4);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1673890) + lcFirmnumber + lcQuote;
				lcSqlcmd = lcSqlcmd + lcFromclientfilter + lcSeparator + lcVarfilter;
				lcSqlcmd = AppendParts(lcSqlcmd, maQueryparts5);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1674234) + lcExchangeOperation + lcQuote;
				lcSqlcmd = AppendParts(lcSqlcmd, maQueryparts6);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1676889) + lcFirmnumber + lcQuote;
				lcSqlcmd = lcSqlcmd + lcOnclientfilter.Replace(StringLookup.GetString(1664114), StringLookup.GetString(1664139)) + lcSeparator + lcBeginvarfilter + lcSeparator + lcOnmyserver;
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1664194) + tdStartdate.ToString(lcDateformat) + StringLookup.GetString(1659803);
				lcSqlcmd = lcSqlcmd + StringLookup.GetString(1659846) + tdEnddate.ToString(lcDateformat) + StringLookup.GetString(433164);
				lcSqlcmd = AppendParts(lcSqlcmd, maQueryparts7);

				// The adapter is stored on loLdcommon so the finally block can dispose it.
				loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
				int lnResult = loLdcommon.moDataadapter.Fill(dt);

				// No rows counts as failure: a looked-up message is set, the table is disposed and
				// null is returned.
				if (dt.Rows.Count == 0)
				{
					loLdcommon.gcErrormessage = StringLookup.GetString(1351135);
					if (loLdcommon.gcConn.State == ConnectionState.Open)
					{
						loLdcommon.gcConn.Close();
					}
					dt?.Dispose();

					return null;
				}
				// Cleared after a successful fill, so an exception after this point logs null as
				// the SQL text.
				lcSqlcmd = null;
				if (loLdcommon.gcConn.State == ConnectionState.Open)
				{
					loLdcommon.gcConn.Close();
				}
				// DefaultView.ToTable builds a new DataTable from the view. No sort or filter is
				// set here, so it holds the same rows in the same order.
				return dt.DefaultView.ToTable();
			}
			catch (Exception loError)
			{
				// Stays 0 unless the stack trace matches the looked-up pattern at an index above
				// 0. In that case the text starting six characters after a second looked-up marker
				// is converted to an int.
				int lnLinenumber = 0;
				if (System.Text.RegularExpressions.Regex.IsMatch(loError.StackTrace, StringLookup.GetString(6075)))
				{
					if (System.Text.RegularExpressions.Regex.Match(loError.StackTrace, StringLookup.GetString(6075)).Index > 0)
					{
						lnLinenumber = Convert.ToInt32(loError.StackTrace.Substring(loError.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
					}
				}
				// Joins a prefix, the exception message, a newline, a label, this method's name,
				// another label and the line number into gcErrormessage.
				loLdcommon.gcErrormessage = StringLookup.GetString(42274) + loError.Message + Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnLinenumber.ToString();

				if (loLdcommon.gcConn.State == ConnectionState.Open)
				{
					loLdcommon.gcConn.Close();
				}
				// Logs the stack trace, the composed message, the firm number and the SQL built so
				// far. The SQL is null if the failure came before the first assignment or after
				// the success path cleared it.
				loLdcommon.WriteToErrorLog(
				   StringLookup.GetString(1682594),
				   loError.StackTrace,
				   loLdcommon.gcErrormessage,
				   loLdcommon.gcFirmnumber,
				   lcSqlcmd
			   );

				return null;
			}
			finally
			{
				// Runs on every exit, including early returns and the catch path, so both the
				// adapter and the connection are always released and nulled; a later call needs a
				// new open connection on loLdcommon.
				if (loLdcommon.moDataadapter != null)
				{
					loLdcommon.moDataadapter.Dispose();
					loLdcommon.moDataadapter = null;
				}
				if (loLdcommon.gcConn != null)
				{
					loLdcommon.gcConn.Dispose();
					loLdcommon.gcConn = null;
				}
			}
		}


	}
}
