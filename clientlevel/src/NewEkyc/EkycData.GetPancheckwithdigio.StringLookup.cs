/*
 * Checks a PAN number, client name and date of birth against a web service and returns the parsed
 * JSON reply as a DataTable. getPancheckwithdigio first checks the open connection on loLdcommon,
 * the process bitness and its three inputs. It then reads the endpoint and two header parts from
 * the first row of getDigiodetails, builds a JSON body with EscapeJsonValue and sends it. Every
 * failure sets loLdcommon.gcErrormessage and returns null. Any exit from the try block disposes
 * loLdcommon's adapter and connection, so loLdcommon must be given a fresh connection before it is
 * used again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using BLL;
using clientlevel;
using EncodedStrings;

namespace NewEkyc
{
	public partial class EkycData : BllDisposable
	{
		public DataTable getPancheckwithdigio(Cliole loLdcommon, string tcPannumber, string tcClientname, string tcDOB, bool tlCalledfromccm = false)
		{
			string _Stack = string.Empty;
			// These checks sit before the try block, so on these early returns the finally block
			// does not run and the connection and adapter are left undisposed.
			if (((IDbConnection)loLdcommon.gcConn).State != ConnectionState.Open)
			{
				loLdcommon.gcErrormessage = StringLookup.GetString(24);
				return null;
			}
			// On a 64-bit OS, a 32-bit process is rejected unless the caller passes
			// tlCalledfromccm; a 32-bit OS always goes on.
			if (Environment.Is64BitOperatingSystem)
			{
				if (!Environment.Is64BitProcess && !tlCalledfromccm)
				{
					loLdcommon.gcErrormessage = StringLookup.GetString(228);
					if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
					{
						((IDbConnection)loLdcommon.gcConn).Close();
					}
					return null;
				}
			}
			try
			{
				// Each empty-input exit closes the connection here and is then disposed by the
				// finally block.
				if (string.IsNullOrEmpty(tcPannumber))
				{
					loLdcommon.gcErrormessage = StringLookup.GetString(104087);
					if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
					{
						((IDbConnection)loLdcommon.gcConn).Close();
					}
					return null;
				}
				if (string.IsNullOrEmpty(tcClientname))
				{
					loLdcommon.gcErrormessage = StringLookup.GetString(104146);
					if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
					{
						((IDbConnection)loLdcommon.gcConn).Close();
					}
					return null;
				}
				if (string.IsNullOrEmpty(tcDOB))
				{
					loLdcommon.gcErrormessage = StringLookup.GetString(104209);
					if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
					{
						((IDbConnection)loLdcommon.gcConn).Close();
					}
					return null;
				}
				DataTable dataTable = new DataTable();
				string text2 = string.Empty;
				string text3 = string.Empty;
				string text4 = string.Empty;
				// Only row 0 is read; extra rows are ignored, and a null or empty table fails
				// through the else branch.
				dataTable = new Ekyc.EkycData().getDigiodetails(loLdcommon, true, false);
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					text2 = Convert.ToString(dataTable.Rows[0][StringLookup.GetString(104276)]);
					text3 = Convert.ToString(dataTable.Rows[0][StringLookup.GetString(101118)]);
					text4 = Convert.ToString(dataTable.Rows[0][StringLookup.GetString(101137)]);
					if (string.IsNullOrEmpty(text2))
					{
						loLdcommon.gcErrormessage = StringLookup.GetString(104315);
						if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
						{
							((IDbConnection)loLdcommon.gcConn).Close();
						}
						dataTable?.Dispose();
						dataTable = null;
						return null;
					}
					if (string.IsNullOrEmpty(text3))
					{
						loLdcommon.gcErrormessage = StringLookup.GetString(104370);
						if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
						{
							((IDbConnection)loLdcommon.gcConn).Close();
						}
						dataTable?.Dispose();
						dataTable = null;
						return null;
					}
					if (string.IsNullOrEmpty(text4))
					{
						loLdcommon.gcErrormessage = StringLookup.GetString(104459);
						if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
						{
							((IDbConnection)loLdcommon.gcConn).Close();
						}
						dataTable?.Dispose();
						dataTable = null;
						return null;
					}
				}
				else
				{
					loLdcommon.gcErrormessage = StringLookup.GetString(104564);
					if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
					{
						((IDbConnection)loLdcommon.gcConn).Close();
					}
					dataTable?.Dispose();
					dataTable = null;
					return null;
				}
				// The header credential is the Base64 of the UTF-8 bytes of text3, a looked-up
				// separator and text4, in that order.
				string s = Convert.ToBase64String(Encoding.UTF8.GetBytes(text3 + StringLookup.GetString(77838) + text4));
				// Each user value is escaped before being joined into the fixed JSON fragments, so
				// a quote in a client name cannot end the string early.
				string s2 = StringLookup.GetString(104639) + EscapeJsonValue(tcPannumber) + StringLookup.GetString(104662) + EscapeJsonValue(tcClientname) + StringLookup.GetString(104693) + EscapeJsonValue(tcDOB) + StringLookup.GetString(103733);
				byte[] bytes = Encoding.UTF8.GetBytes(s2);
				// These ServicePointManager settings are process-wide and stay in force for every
				// later request in the process.
				ServicePointManager.Expect100Continue = true;
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(text2);
				httpWebRequest.ContentType = StringLookup.GetString(79734);
				httpWebRequest.Headers.Add(StringLookup.GetString(101770), StringLookup.GetString(101797) + s);
				httpWebRequest.Method = StringLookup.GetString(78291);
				httpWebRequest.Accept = StringLookup.GetString(79734);
				// The body must be fully written and the stream closed before GetResponse sends
				// the request.
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
				httpWebRequest.KeepAlive = true;
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				StreamReader cg = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
				string text5 = cg.ReadToEnd().ToString();
				// The raw response text is passed on unchanged; its parsed table is what the
				// caller gets.
				DataTable result = JsonStringToDataTable(text5, false);
				if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
				{
					((IDbConnection)loLdcommon.gcConn).Close();
				}
				httpWebResponse?.Dispose();
				cg?.Close();
				cg?.Dispose();
				requestStream?.Dispose();
				dataTable?.Rows?.Clear();
				dataTable?.Dispose();
				httpWebResponse = null;
				requestStream = null;
				dataTable = null;
				return result;
			}
			catch (Exception ex)
			{
				int num = 0;
				// Finds the looked-up marker in the stack trace and reads the digits that start
				// six characters past its first occurrence; num stays 0 if there is no match or
				// the parse fails.
				if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)) && Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
				{
					int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), "^\\s*\\d+").Value, out num);
				}
				if (((IDbConnection)loLdcommon.gcConn).State == ConnectionState.Open)
				{
					((IDbConnection)loLdcommon.gcConn).Close();
				}
				loLdcommon.gcErrormessage = StringLookup.GetString(2802) + ex.Message + StringLookup.GetString(6099) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(6120) + num;
				loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, _Stack);
				return null;
			}
			finally
			{
				((Component)loLdcommon.moDataadapter).Dispose();
				loLdcommon.moDataadapter = null;
				((Component)loLdcommon.gcConn).Dispose();
				loLdcommon.gcConn = null;
			}
		}

		/// <summary>
		/// Escapes a string for use inside a JSON string literal. value must not be null, and the
		/// caller has already rejected null and empty inputs. For example, the input a"b becomes
		/// a\"b.
		/// </summary>
		private static string EscapeJsonValue(string value)
		{
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					case '"':
						sb.Append("\\\"");
						break;
					case '\\':
						sb.Append("\\\\");
						break;
					default:
						if (c < ' ')
						{
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						}
						else
						{
							// All other characters, non-ASCII ones included, are copied unchanged
							// because the body is sent as UTF-8.
							sb.Append(c);
						}
						break;
				}
			}
			return sb.ToString();
		}
	}
}
