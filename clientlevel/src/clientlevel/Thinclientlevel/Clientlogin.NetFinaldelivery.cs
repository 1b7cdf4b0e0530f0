/*
 * Builds and runs one large Oracle query and returns its rows as a DataTable. It uses the open
 * connection and the firm, year and branch values held by the Cliole argument. NetFinaldelivery
 * first runs two small queries: one bound to gcFirmnumber and gcFinancialyear, and one whose first
 * row supplies a server date. That date decides whether an extra date clause is added, and it also
 * fills a bind value. The main command text is then assembled from resource texts, with
 * quote-doubled filter clauses spliced in and alternative lines picked by the integer switches.
 * Every path ends with the adapter and connection disposed and cleared on the Cliole object, and
 * with status text left in gcErrormessage.
 */
using BLL;
using Oracle.ManagedDataAccess.Client;
using Resources;
using System;
using System.Data;
using System.Text;

namespace clientlevel.Thinclientlevel
{
	public partial class Clientlogin : BllDisposable
	{
		/// <summary>
		/// Returns the filled table on success and null on every failure; the reason for a null is
		/// left in loLdcommon.gcErrormessage or passed to loLdcommon.ExceptionError. The caller
		/// must pass a Cliole whose gcConn is already open. It must not reuse that connection
		/// afterwards, because the finally block disposes it and sets gcConn to null on every path,
		/// including success. A null tcFirmFilter throws inside the try and also ends as null.
		/// </summary>
		public DataTable NetFinaldelivery(int tnAngleselection, string tcFirmFilter, DateTime tdPoaorIlliquiddate, int tnProductgroup, string tcClientcode, string tcScripfilter, Cliole loLdcommon, int tnLoginfirm, string tcProductfilter, int tnOnlymismatch, string tcSortorder, int tnAscdesc)
		{
			// Holds the command text of the two small queries only; the main query is assembled
			// separately in a StringBuilder.
			string cmdtxt = string.Empty;
			// Only the closed-connection branch and the catch block return this variable, and both
			// leave it null; the success path returns its own table instead.
			DataTable dataTable;
			try
			{
				// A connection in any state other than Open, such as Closed, Connecting or Broken,
				// is rejected here before any query runs. Control then falls through to the return
				// after the else block, and the finally block still disposes gcConn.
				if (loLdcommon.gcConn.State != ConnectionState.Open)
				{
					// The caller learns the reason only through gcErrormessage, since the returned
					// value is just null.
					loLdcommon.gcErrormessage = ConnectionClosedMessage;
					dataTable = null;
				}
				else
				{
					// The bitness check applies only on a 64-bit operating system, where a 32-bit
					// process is refused before any query runs; on a 32-bit system the method goes
					// straight on to the queries.
					if (Environment.Is64BitOperatingSystem)
					{
						if (!Environment.Is64BitProcess)
						{
							loLdcommon.gcErrormessage = Not64BitProcessMessage;
							if (loLdcommon.gcConn.State == ConnectionState.Open)
							{
								// Closing here is followed by Dispose in the finally block, so the
								// connection is unusable after this return either way.
								loLdcommon.gcConn.Close();
							}
							// This early return still passes through the finally block, so
							// moDataadapter and gcConn are disposed and set to null as on every
							// other path.
							return null;
						}
					}
					// Left empty unless the server-date test below passes; it is appended to one
					// line of the main query, so an empty value adds nothing there.
					string dateCondition = string.Empty;
					// Receives the rows of the first query; only its first row is ever read, and
					// reading it assumes at least one row came back.
					DataTable firmYearTable = new DataTable();
					// Receives the result of the second query; its first row feeds both the
					// 12-hour test and the final server-date bind value.
					DataTable serverDateTable = new DataTable();
					// The first query text is the plain concatenation of five resource texts in
					// this order, with nothing inserted between them, so each piece must carry its
					// own spacing.
					cmdtxt = StringDecoder.ReadResourceString(1375645);
					cmdtxt += StringDecoder.ReadResourceString(1375762);
					cmdtxt += StringDecoder.ReadResourceString(1375865);
					cmdtxt += StringDecoder.ReadResourceString(1375952);
					cmdtxt += StringDecoder.ReadResourceString(1376065);
					// The adapter is stored on loLdcommon rather than in a local, so the finally
					// block can dispose whichever adapter was assigned to moDataadapter last.
					loLdcommon.moDataadapter = new OracleDataAdapter(cmdtxt, loLdcommon.gcConn);
					// With BindByName the parameters below are matched to placeholders in the
					// command text by name, not by the order in which they are added.
					loLdcommon.moDataadapter.SelectCommand.BindByName = true;
					// Created outside the command so that the same object can be bound again to
					// the main query, where it carries gcFirmnumber a second time.
					OracleParameter firmParameter = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
					// Carries gcFinancialyear for the first query only; unlike the firm parameter,
					// it is not added to the main query.
					OracleParameter yearParameter = new OracleParameter(StringDecoder.ReadResourceString(876557), OracleDbType.Char);
					// Add returns the parameter passed to it, so this sets the Value on
					// firmParameter itself; the main query later assigns the same gcFirmnumber
					// again.
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add(firmParameter).Value = loLdcommon.gcFirmnumber;
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add(yearParameter).Value = loLdcommon.gcFinancialyear;
					// Because the connection is already open, Fill leaves it open afterwards,
					// which the following server-date query relies on.
					loLdcommon.moDataadapter.Fill(firmYearTable);
					// Clearing detaches both parameters from this command before the adapter is
					// replaced, leaving firmParameter free to join the main query's parameter
					// collection at the end.
					loLdcommon.moDataadapter.SelectCommand.Parameters.Clear();
					// The server-date query has no bind values, so the adapter built from it gets
					// no parameters and BindByName is not set.
					cmdtxt = StringDecoder.ReadResourceString(1376174);
					loLdcommon.moDataadapter = new OracleDataAdapter(cmdtxt, loLdcommon.gcConn);
					loLdcommon.moDataadapter.Fill(serverDateTable);
					// An empty server-date result is a hard stop, because both the 12-hour test
					// and the final server-date bind value read Rows[0] of this table.
					if (serverDateTable.Rows.Count == 0)
					{
						// The message text is read from resources; as with the other failures, the
						// caller sees it only through gcErrormessage.
						loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1376336);
						if (loLdcommon.gcConn.State == ConnectionState.Open)
						{
							loLdcommon.gcConn.Close();
						}
						// The two tables and two parameters created so far are released before
						// returning; the adapter and connection are left to the finally block.
						serverDateTable?.Dispose();
						firmYearTable?.Dispose();
						firmParameter?.Dispose();
						yearParameter?.Dispose();
						return null;
					}
					// If the first query returned no rows, Rows[0] throws here and the catch block
					// reports it. Convert.ToString turns DBNull into an empty string, so a null
					// column fails this test and dateCondition stays empty.
					if (!string.IsNullOrEmpty(Convert.ToString(firmYearTable.Rows[0][StringDecoder.ReadResourceString(1376409)]).Trim()))
					{
						// A second column of the same row must also hold non-blank text; that is
						// the value shifted by 12 hours in the innermost test.
						if (!string.IsNullOrEmpty(Convert.ToString(firmYearTable.Rows[0][StringDecoder.ReadResourceString(1376436)]).Trim()))
						{
							// Both sides go through Convert.ToDateTime; the value from the first
							// query must not be later than the server value read from
							// serverDateTable.
							if (Convert.ToDateTime(firmYearTable.Rows[0][StringDecoder.ReadResourceString(1376459)]) <= Convert.ToDateTime(serverDateTable.Rows[0][StringDecoder.ReadResourceString(1376486)]))
							{
								// The window closes 12 hours after the second column's time. For
								// example, with that column at 08:00 and a server time of 19:30,
								// 08:00 plus 12 hours is 20:00, which is at or after 19:30, so the
								// clause is added. At a server time of 20:01 it is not added.
								if (Convert.ToDateTime(firmYearTable.Rows[0][StringDecoder.ReadResourceString(1376436)]).AddHours(12.0) >= Convert.ToDateTime(serverDateTable.Rows[0][StringDecoder.ReadResourceString(1376486)]))
								{
									// Only when all four nested tests pass does this resource text
									// reach the main query, on the line that appends
									// dateCondition.
									dateCondition = StringDecoder.ReadResourceString(1376497);
								}
							}
						}
					}
					// Each of these thirteen clauses starts empty. When the firm filter has text,
					// each one becomes a prefix, then the filter with one token swapped for
					// clause-specific text, then a shared closing text.
					string firmClause1 = string.Empty;
					string firmClause2 = string.Empty;
					string firmClause3 = string.Empty;
					string firmClause4 = string.Empty;
					string firmClause5 = string.Empty;
					string firmClause6 = string.Empty;
					string firmClause7 = string.Empty;
					string firmClause8 = string.Empty;
					string firmClause9 = string.Empty;
					string firmClause10 = string.Empty;
					string firmClause11 = string.Empty;
					string firmClause12 = string.Empty;
					string firmClause13 = string.Empty;
					// Trim makes a filter of only spaces count as empty, which takes the error
					// branch; a null filter throws on Trim and ends in the catch block instead.
					if (!(tcFirmFilter.Trim() == string.Empty))
					{
						// Quotes are doubled first, because in SQL a doubled single quote inside a
						// literal stands for one quote character; for example, A'B becomes A''B.
						// The token swap runs afterwards, so quotes inside the replacement texts
						// stay as they are.
						tcFirmFilter = tcFirmFilter.Replace("'", "''");
						// Every clause swaps the same token in the filter, but each uses a
						// different prefix and replacement text, so one filter value yields a
						// differently shaped clause for each place it is used.
						firmClause1 = firmClause1 + StringDecoder.ReadResourceString(1376614) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(421595)) + StringDecoder.ReadResourceString(233000);
						firmClause2 = firmClause2 + StringDecoder.ReadResourceString(1376667) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(419904)) + StringDecoder.ReadResourceString(233000);
						firmClause11 = firmClause11 + StringDecoder.ReadResourceString(1376716) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1376787)) + StringDecoder.ReadResourceString(233000);
						firmClause3 = firmClause3 + StringDecoder.ReadResourceString(1376852) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1376909)) + StringDecoder.ReadResourceString(233000);
						firmClause4 = firmClause4 + StringDecoder.ReadResourceString(1376964) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377013)) + StringDecoder.ReadResourceString(233000);
						firmClause5 = firmClause5 + StringDecoder.ReadResourceString(1377060) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377117)) + StringDecoder.ReadResourceString(233000);
						firmClause6 = firmClause6 + StringDecoder.ReadResourceString(1377172) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377243)) + StringDecoder.ReadResourceString(233000);
						firmClause7 = firmClause7 + StringDecoder.ReadResourceString(1377312) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377367)) + StringDecoder.ReadResourceString(233000);
						firmClause8 = firmClause8 + StringDecoder.ReadResourceString(1377420) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377471)) + StringDecoder.ReadResourceString(233000);
						firmClause10 = firmClause10 + StringDecoder.ReadResourceString(1377520) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(917782)) + StringDecoder.ReadResourceString(233000);
						firmClause12 = firmClause12 + StringDecoder.ReadResourceString(1377569) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377644)) + StringDecoder.ReadResourceString(233000);
						firmClause9 = firmClause9 + StringDecoder.ReadResourceString(1377717) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377794)) + StringDecoder.ReadResourceString(233000);
						firmClause13 = firmClause13 + StringDecoder.ReadResourceString(1377869) + tcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377916)) + StringDecoder.ReadResourceString(233000);
					}
					else
					{
						// A blank firm filter stops the method before the main query is built, so
						// the main query never runs without firm text in it.
						loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1377961);
						if (loLdcommon.gcConn.State == ConnectionState.Open)
						{
							loLdcommon.gcConn.Close();
						}
						return null;
					}
					// Both extra conditions are fixed resource texts with no caller input. The
					// first follows firmClause2 and filterClause1 on one line; the second ends a
					// later fixed line.
					string extraCondition1 = string.Empty;
					string extraCondition2 = string.Empty;
					extraCondition1 = StringDecoder.ReadResourceString(667015);
					extraCondition2 = StringDecoder.ReadResourceString(1378034);
					string emptyCondition = string.Empty;
					// The eight filter clauses start from fixed resource texts rather than empty
					// strings, so even with no scrip or product filter each one still contributes
					// its base text where it is used.
					string filterClause1 = StringDecoder.ReadResourceString(917831);
					string filterClause2 = StringDecoder.ReadResourceString(918107);
					string filterClause3 = StringDecoder.ReadResourceString(1378099);
					string filterClause4 = StringDecoder.ReadResourceString(1378237);
					string filterClause5 = StringDecoder.ReadResourceString(1378314);
					string filterClause6 = StringDecoder.ReadResourceString(1378409);
					string filterClause7 = StringDecoder.ReadResourceString(1378484);
					string filterClause8 = StringDecoder.ReadResourceString(1378553);
					// A whitespace-only scrip filter is ignored here, while the product filter
					// below skips only null or empty, so a product filter made of spaces still
					// extends its clauses.
					if (!string.IsNullOrWhiteSpace(tcScripfilter))
					{
						// As with the firm filter, quote doubling comes before the token swap.
						tcScripfilter = tcScripfilter.Replace("'", "''");
						// Each scrip clause follows the firm-clause pattern: a prefix, the
						// quote-doubled filter with the token swapped, and the shared closing
						// text.
						filterClause1 = filterClause1 + StringDecoder.ReadResourceString(424131) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(424176)) + StringDecoder.ReadResourceString(233000);
						filterClause2 = filterClause2 + StringDecoder.ReadResourceString(424035) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(424084)) + StringDecoder.ReadResourceString(233000);
						filterClause3 = filterClause3 + StringDecoder.ReadResourceString(1378644) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1378689)) + StringDecoder.ReadResourceString(233000);
						filterClause4 = filterClause4 + StringDecoder.ReadResourceString(1378732) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1378785)) + StringDecoder.ReadResourceString(233000);
						filterClause5 = filterClause5 + StringDecoder.ReadResourceString(1378836) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1378905)) + StringDecoder.ReadResourceString(233000);
						filterClause6 = filterClause6 + StringDecoder.ReadResourceString(1378972) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1379023)) + StringDecoder.ReadResourceString(233000);
						// filterClause7 is built from the same resource ids as filterClause6, so
						// after this block the two hold identical text.
						filterClause7 = filterClause7 + StringDecoder.ReadResourceString(1378972) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1379023)) + StringDecoder.ReadResourceString(233000);
						filterClause8 = filterClause8 + StringDecoder.ReadResourceString(1379072) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1379129)) + StringDecoder.ReadResourceString(233000);
					}
					// Only the first four filter clauses take the product filter, and they close
					// with a different resource text from the one used by the scrip and firm
					// clauses.
					if (!string.IsNullOrEmpty(tcProductfilter))
					{
						tcProductfilter = tcProductfilter.Replace("'", "''");
						// The product text is added after any scrip text already in the clause, so
						// with both filters set, each of these clauses carries base text, scrip
						// part and product part in that order.
						filterClause1 = filterClause1 + StringDecoder.ReadResourceString(693872) + tcProductfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(693923)) + StringDecoder.ReadResourceString(490111);
						filterClause2 = filterClause2 + StringDecoder.ReadResourceString(1068087) + tcProductfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1068142)) + StringDecoder.ReadResourceString(490111);
						filterClause3 = filterClause3 + StringDecoder.ReadResourceString(1379192) + tcProductfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1379243)) + StringDecoder.ReadResourceString(490111);
						filterClause4 = filterClause4 + StringDecoder.ReadResourceString(1379290) + tcProductfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1379349)) + StringDecoder.ReadResourceString(490111);
					}
					// The main query is assembled line by line. AppendLine ends each resource text
					// with a newline, while the few plain Append calls leave an inserted clause on
					// the same line as the text that follows it.
					StringBuilder stringBuilder = new StringBuilder();
					// This long opening run has no dynamic parts, so its SQL depends entirely on
					// the resource texts and on keeping these ids in this order.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1379404));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1379560));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1379649));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1379776));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1379893));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1379998));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380111));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380194));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380289));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380398));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380507));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380612));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380711));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380802));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380907));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1380994));
					// Ids such as this one recur several times in the sequence, and each
					// recurrence appends the same text again, so changing one resource entry
					// changes every place where it appears.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381651));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(402031));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382037));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382453));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382669));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382720));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382976));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(402031));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1383218));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1383490));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1383748));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381651));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(402031));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382037));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382453));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1383819));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1383928));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1384184));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(402031));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1383218));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1384426));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1384684));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381651));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(402031));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1384814));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382453));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1385044));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1383928));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382976));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(402031));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1383218));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1384426));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1385272));
					// The fixed sequence continues through several repeated groups of texts;
					// nothing up to the product-group test depends on the arguments.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1385520));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1385609));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1385704));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1385852));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386112));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386338));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386556));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386738));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386962));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387017));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(441722));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387102));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387147));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387381));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387597));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387831));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386556));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388013));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388231));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388276));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388458));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388640));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388691));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(441722));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388788));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388841));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386112));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386338));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386556));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386738));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386962));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387017));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(441722));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388868));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388841));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387147));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387381));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387597));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387831));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386556));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388013));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388231));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388276));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388458));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388640));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388691));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(441722));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388971));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1389080));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1389173));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1389321));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1389577));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1389686));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1389850));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1390122));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1390151));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1390385));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1390605));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1390795));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1391009));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1391223));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1391367));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1012958));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(434828));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1391535));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388841));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387147));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387381));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387597));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1387831));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1386556));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388013));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388231));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388276));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388458));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388640));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1388691));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(441722));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1391596));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1391824));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1391970));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1392228));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1392442));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(441722));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1392640));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1392685));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1392819));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(441722));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1392938));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1392993));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393161));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381481));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1392819));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(441722));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393295));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393350));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393504));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393644));
					// A non-zero tnProductgroup picks one text and zero picks the other; any
					// non-zero value, including a negative one, behaves the same. The same flag
					// adds extra lines at several later points, and those additions must stay
					// consistent with this choice.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393739));
					}
					else
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393828));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393875));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1394033));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1394233));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1394254));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1394422));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1155753));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1394634));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1394818));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1395030));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1395228));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1395418));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(431575));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1395638));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1395826));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1395861));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382037));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382453));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1395888));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(501330));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1395945));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1396159));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1396359));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1396551));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1396773));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(402031));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1384814));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382453));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1396963));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(501330));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381097));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1397084));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1396159));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1396359));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1397298));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1396773));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(402031));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(481613));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1381851));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382037));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1382267));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1397520));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(338641));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672401));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(503943));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1397736));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1397974));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398083));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398156));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398227));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398296));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398369));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398438));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398523));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1394233));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398570));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398615));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(673024));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(605418));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(604962));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398813));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398987));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399098));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399195));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399308));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(715124));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(727392));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399431));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399490));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672829));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398615));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(673024));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(605418));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(604962));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398813));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398987));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399098));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399195));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399308));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(715124));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(727392));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399431));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399555));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399600));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(434828));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399627));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399674));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1394233));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398570));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399719));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(674259));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(605418));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(604962));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398813));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398987));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399098));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399195));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399308));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(715124));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(727392));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399431));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399917));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(672829));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399719));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(674259));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(605418));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(604962));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398813));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1398987));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399098));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399195));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399308));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(715124));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(727392));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399431));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399555));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399600));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(434828));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1399980));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400025));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400068));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400113));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400152));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400199));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400244));
					// This extra line is added only for a non-zero product group; with zero, the
					// query goes straight on to the next fixed text.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400347));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400428));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400543));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400610));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400778));
					// This is the only place where firmClause2, filterClause1 and extraCondition1
					// enter the query; they are joined on one line behind a leading resource text.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(4495) + firmClause2 + filterClause1 + extraCondition1);
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1400944));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401007));
					// dateCondition is empty unless the server-date test passed, so when the test
					// fails this line carries only its fixed text.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401068) + dateCondition);
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401129));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401218));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(693970));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1017090));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401299));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401344));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401385));
					// Another product-group line, paired with the choices already made for the
					// same flag.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401424));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401473) + emptyCondition);
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(420953));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401478));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401620));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401701));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401772));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401837));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401910));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1401959));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(418679));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402044));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402240));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402363));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402589));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1237146));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(437104));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402767));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402830));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(418679));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402873));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403009));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403134));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403251));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(455500));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403471));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403699));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(998050));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(444741));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403780));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1237146));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(455500));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403827));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403957));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(444741));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(998050));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403699));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403780));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1404107));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1404168));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(418679));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402873));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403009));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403134));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1404211));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1404369));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(455500));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1404515));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1404745));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(998050));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(444741));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403780));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1237146));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(455500));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1404832));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1404986));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1405128));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1405262));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1405490));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1405587));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(998050));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(510163));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1405674));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(797319));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(971149));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1405914));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1324709));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1403780));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406017));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(418679));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406076));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402240));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406210));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406384));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406499));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1237146));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(437104));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406592));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406653));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406694));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(418679));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406076));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1402240));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406743));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406858));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406499));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1237146));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(437104));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1406973));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1407034));
					// The product-group flag again adds one line, here just before the angle line.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1407139));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1407220));
					// The angle line always appears; tnAngleselection only decides whether a
					// suffix is attached to it.
					string angleLine = StringDecoder.ReadResourceString(1407352);
					string angleSuffix;
					// Values 2 and 3 add the suffix; 0, 1 and any other value leave the line
					// without it.
					if (tnAngleselection == 2 || tnAngleselection == 3)
					{
						angleSuffix = StringDecoder.ReadResourceString(1407473);
					}
					else
					{
						angleSuffix = "";
					}
					stringBuilder.AppendLine(angleLine + angleSuffix);
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1407504));
					// firmClause4 is placed on one line between a leading resource text and a
					// fixed trailer.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(4495) + firmClause4 + StringDecoder.ReadResourceString(1407660));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1407721));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1407830));
					// extraCondition2 closes this line; it is fixed text, not caller input.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1407929) + extraCondition2);
					// tnLoginfirm acts as a flag: zero selects one pair of lines and any non-zero
					// value selects the other. The same choice recurs in several later blocks,
					// each with its own texts.
					if (tnLoginfirm == 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408020));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408107));
					}
					else
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408186));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408273));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408358));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408425));
					// Append, not AppendLine, puts filterClause3 on the same line as the next
					// resource text, so the clause's base text must join cleanly onto what follows
					// it.
					stringBuilder.Append(filterClause3);
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408522));
					// A product-group line that belongs to the same block as the filterClause3
					// insertion.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408573));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408622));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(420953));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408665));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408750));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661184));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661251));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661326));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408831));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408918));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408969));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409016));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1246811));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409065));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409110));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409159));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409266));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409406));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409453));
					// A product-group line inside the block that ends with the filterClause4 and
					// firmClause5 insertion.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409560));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409649));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409783));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409866));
					// In this second login-firm switch, each branch again swaps two lines and
					// leaves the rest of the block shared.
					if (tnLoginfirm == 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409989));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410086));
					}
					else
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410175));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410264));
					}
					// filterClause4 runs straight into the next line, which wraps firmClause5
					// between two separator texts.
					stringBuilder.Append(filterClause4);
					// Both the firm clause and the scrip or product text reach the query at this
					// point, so removing either insertion changes the filtering of this block
					// only.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(4495) + firmClause5 + StringDecoder.ReadResourceString(4495));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410359));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410412));
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410463));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(420953));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410520));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410623));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661184));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661251));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661326));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408831));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408918));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408969));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409016));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1246811));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409065));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409110));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410720));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410839));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409406));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409453));
					// A product-group line inside the block that ends with the filterClause5 and
					// firmClause6 insertion.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410890));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409649));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410991));
					// Here each login-firm branch adds three lines instead of two.
					if (tnLoginfirm == 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411070));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411131));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411248));
					}
					else
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411359));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411430));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411517));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411626));
					// filterClause5 and firmClause6, each followed by the separator text, run
					// straight into the next resource line because this is a plain Append.
					stringBuilder.Append(filterClause5 + StringDecoder.ReadResourceString(4495) + firmClause6 + StringDecoder.ReadResourceString(4495));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411764));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411835));
					// A product-group line following the filterClause5 and firmClause6 block.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411902));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(420953));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411971));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1411996));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412115));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(933295));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412182));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412247));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412302));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661184));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661251));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(661326));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(880634));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408918));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1408969));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(468856));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412381));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412430));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(444741));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(998050));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412572));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412663));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412726));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412430));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(444741));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(998050));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412572));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412775));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(933295));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(469438));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412824));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1246811));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(468856));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412381));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412877));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(444741));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(998050));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413021));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413122));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412726));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412877));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(444741));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(998050));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413021));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1412775));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(933295));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(469438));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413185));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409110));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413236));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1410839));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413279));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409453));
					// A product-group line inside the block where firmClause7 is inserted.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393828));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1409649));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413328));
					// firmClause7 is attached to the first line of whichever branch runs, so the
					// firm filter applies for both settings of tnLoginfirm.
					if (tnLoginfirm == 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413407) + firmClause7);
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413504));
					}
					else
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413593) + firmClause7);
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413684));
					}
					// Both clauses start from resource text, so whether this line is added depends
					// on those base texts and not only on the scrip filter. When it is added, the
					// two clauses are joined by a connector text and wrapped in separators.
					if (!string.IsNullOrEmpty(filterClause6))
					{
						if (!string.IsNullOrEmpty(filterClause7))
						{
							stringBuilder.AppendLine(StringDecoder.ReadResourceString(4495) + filterClause6 + StringDecoder.ReadResourceString(1413779) + filterClause7 + StringDecoder.ReadResourceString(4495));
						}
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(438997));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413788));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413905));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(934739));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1413970));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414033));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414056));
					// The last login-firm switch chooses between two longer blocks; both end with
					// the same two lines and differ in whether firmClause11 is used and how
					// filterClause8 is attached.
					if (tnLoginfirm == 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414129));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414230));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414327));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414444));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414487));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414667));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(353073));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(429521));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414772));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414847));
						// firmClause11 is always written on this path. The connector text goes
						// between it and filterClause8 only when filterClause8 has non-blank text;
						// otherwise the separator text is used. For example, a filterClause8 of
						// spaces trims to empty and gets the separator.
						stringBuilder.Append(firmClause11 + ((filterClause8.Trim() != string.Empty) ? StringDecoder.ReadResourceString(393874) : StringDecoder.ReadResourceString(4495)));
						// filterClause8 is appended on both arms of the test above; when it is
						// empty, only the separator reaches the builder.
						stringBuilder.Append(filterClause8 + StringDecoder.ReadResourceString(4495));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414914));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414981));
					}
					else
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414129));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414230));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414327));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414444));
						// The non-zero branch uses its own texts from here on and never includes
						// firmClause11.
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415080));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415268));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(446727));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(446776));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415381));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414847));
						// Both arms append the same line; the only difference is that
						// filterClause8 and a separator follow it when filterClause8 is not empty.
						if (!string.IsNullOrEmpty(filterClause8))
						{
							stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415472));
							stringBuilder.Append(filterClause8 + StringDecoder.ReadResourceString(4495));
						}
						else
						{
							stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415472));
						}
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414914));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1414981));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415575));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415670));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415779));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1415880));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416003));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416048));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416380));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(353595));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(508102));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416435));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416512));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416563));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416632));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416737));
					// firmClause3 lands inside this line, followed by the separator text.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416834) + firmClause3 + StringDecoder.ReadResourceString(4495));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416913));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1416998));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417105));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417232));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417357));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417444));
					// firmClause9 and a separator run onto the next line through a plain Append.
					stringBuilder.Append(firmClause9 + StringDecoder.ReadResourceString(4495));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(420820));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417602));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417703));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417780));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417863));
					// firmClause13 is appended with no separator after it, so the next text starts
					// on a new line.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417898) + firmClause13);
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1417971));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418060));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418085));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418152));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418211));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418286));
					// firmClause8 is wrapped between a leading text and the separator on one line.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418325) + firmClause8 + StringDecoder.ReadResourceString(4495));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(420820));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418388));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418441));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418530));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418653));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418772));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1418889));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419002));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(480061));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419107));
					// A product-group line placed before the mismatch switch.
					if (tnProductgroup != 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419166));
					}
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419223));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419280));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419440));
					// tnOnlymismatch chooses between two nine-line blocks: zero takes the first
					// block and any other value takes the second.
					if (tnOnlymismatch == 0)
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419495));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419576));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419653));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419732));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419807));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419884));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419957));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420038));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420117));
					}
					else
					{
						// One text in this block appears twice, and both copies are appended.
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(694322));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393350));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420192));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1393350));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420305));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420418));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420489));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420568));
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420645));
					}
					// After the mismatch block, a fixed closing line is followed by a line that
					// also appears just before the mismatch switch.
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(195353));
					stringBuilder.AppendLine(StringDecoder.ReadResourceString(1419107));
					// tcSortorder is compared with two resource texts using ordinal,
					// case-sensitive string equality; any other value, including null or a
					// different casing, falls to the last branch.
					if (tcSortorder == StringDecoder.ReadResourceString(712278))
					{
						// A tnAscdesc of zero adds an ordering suffix text and any other value
						// leaves the sort text without it; the same suffix rule applies in all
						// three sort branches.
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420718) + ((tnAscdesc == 0) ? StringDecoder.ReadResourceString(712398) : ""));
					}
					else if (tcSortorder == StringDecoder.ReadResourceString(712346))
					{
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(712492) + ((tnAscdesc == 0) ? StringDecoder.ReadResourceString(712398) : ""));
					}
					else
					{
						// This default sort line is used for every tcSortorder that matches
						// neither resource text.
						stringBuilder.AppendLine(StringDecoder.ReadResourceString(1420753) + ((tnAscdesc == 0) ? StringDecoder.ReadResourceString(712398) : ""));
					}
					// The finished builder text becomes the select command of a new adapter on the
					// same connection; moDataadapter now refers to this adapter, which the finally
					// block disposes.
					loLdcommon.moDataadapter = new OracleDataAdapter(stringBuilder.ToString(), loLdcommon.gcConn);
					// Name binding lets the five values below match their placeholders by name,
					// whatever order they are added in.
					loLdcommon.moDataadapter.SelectCommand.BindByName = true;
					// The client, date and server-date values are bound as Char parameters of size
					// 10 and the branch as Char of size 4, all as text rather than as date or
					// number types.
					OracleParameter clientParameter = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
					OracleParameter branchParameter = new OracleParameter(StringDecoder.ReadResourceString(498401), OracleDbType.Char, 4);
					OracleParameter dateParameter = new OracleParameter(StringDecoder.ReadResourceString(1420808), OracleDbType.Char, 10);
					OracleParameter serverDateParameter = new OracleParameter(StringDecoder.ReadResourceString(1420827), OracleDbType.Char, 10);
					// tcClientcode is bound as given, with no trimming or checks in this method.
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add(clientParameter).Value = tcClientcode;
					// gcBranchcode comes from the Cliole object, like the firm number, rather than
					// from an argument.
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add(branchParameter).Value = loLdcommon.gcBranchcode;
					// The caller's date is sent as text produced with a format read from
					// resources; the server date uses the same format, so both bind values have
					// the same shape.
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add(dateParameter).Value = tdPoaorIlliquiddate.ToString(StringDecoder.ReadResourceString(116866));
					// The firm parameter from the first query is reused with the same
					// gcFirmnumber; it can join this collection because the earlier command's
					// parameters were cleared.
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add(firmParameter).Value = loLdcommon.gcFirmnumber;
					// The server date comes from Rows[0] of serverDateTable, which has a row here
					// because the empty case returned earlier.
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add(serverDateParameter).Value = Convert.ToDateTime(serverDateTable.Rows[0][StringDecoder.ReadResourceString(1420852)]).ToString(StringDecoder.ReadResourceString(116866));
					DataTable resultTable = new DataTable();
					// Fill runs the whole query and copies all rows into resultTable; an Oracle
					// error here goes to the catch block, and the method returns null.
					loLdcommon.moDataadapter.Fill(resultTable);
					// The connection is closed right after the fill; the finally block disposes it
					// as well.
					if (loLdcommon.gcConn.State == ConnectionState.Open)
					{
						loLdcommon.gcConn.Close();
					}
					// The builder can hold the whole query text, so it is cleared and dropped
					// before the result is returned.
					stringBuilder.Clear();
					stringBuilder = null;
					// Both tables were filled on this path, so they are disposed directly.
					serverDateTable.Dispose();
					firmYearTable.Dispose();
					// All six parameters created in this call are released before the result is
					// returned.
					firmParameter?.Dispose();
					yearParameter?.Dispose();
					clientParameter?.Dispose();
					branchParameter?.Dispose();
					dateParameter?.Dispose();
					serverDateParameter?.Dispose();
					// On success gcErrormessage is set to a resource text rather than cleared, so
					// callers read the same field after both success and failure.
					loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998);
					// The table is returned to the caller only after the finally block has
					// disposed the adapter and connection.
					return resultTable;
				}
				// Reached only from the closed-connection branch, where dataTable was set to null.
				return dataTable;
			}
			catch (Exception ex)
			{
				// Any exception in the try block, such as a failed Oracle call, a missing first
				// row or a null firm filter, is passed to ExceptionError along with two resource
				// texts.
				loLdcommon.ExceptionError(ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1420875));
				// A failure here also yields null, so the caller can tell it from the other null
				// results only through what loLdcommon records.
				dataTable = null;
			}
			finally
			{
				// Runs on every path, including the early returns, disposing whichever adapter was
				// last stored in moDataadapter and clearing the field.
				loLdcommon.moDataadapter?.Dispose();
				loLdcommon.moDataadapter = null;
				// The connection is disposed and gcConn set to null on every path, so the Cliole
				// instance needs a new open connection before another call.
				loLdcommon.gcConn?.Dispose();
				loLdcommon.gcConn = null;
			}
			// Reached only after the catch block, with dataTable null.
			return dataTable;
		}
	}
}
