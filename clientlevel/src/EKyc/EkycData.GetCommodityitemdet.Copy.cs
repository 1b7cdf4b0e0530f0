/*
 * Reads approved, tradeable commodities joined to their approved, non-deleted subcategories from
 * Oracle and returns a DataSet holding the filled "COMMODITY_DATA" table and an empty "data"
 * table. The caller's shared object supplies an already-open connection and gets back status or
 * error text in gcErrormessage. A closed connection, or a 32-bit process on a 64-bit OS, returns
 * null before any query runs. Once the query is attempted, the connection and adapter are disposed
 * and cleared on the shared object.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Net.Http;
using Oracle.ManagedDataAccess.Client;
using System.Security.Cryptography;
using BLL;
using System.Net.Security;
using System.Web;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic;
using clientlevel;

namespace Ekyc
{
	public partial class EkycData : BLL.BllDisposable
	{
		public System.Data.DataSet getCommodityitemdet(Cliole loLdcommon, string tcFirmnumber, string tcEntitycode, string tcSubcategory, string tcExchange)
		{
			string loQuery = string.Empty;
			// The caller must open gcConn first; a null result with the message set signals
			// failure.
			if ( loLdcommon.gcConn.State != ConnectionState.Open)
			{
				loLdcommon.gcErrormessage = "Oracle Connection Not Working";
				return null;
			}
			// This check runs before the try, so the connection is closed here but not disposed.
			if (Environment.Is64BitOperatingSystem)
			{
				if (!Environment.Is64BitProcess)
				{
					loLdcommon.gcErrormessage = "Please Run in 64 Bit Mode";
					if (loLdcommon.gcConn.State == ConnectionState.Open)
					{
						loLdcommon.gcConn.Close();
					}
					return null;
				}
			}

			try
			{
				// A missing derivative name becomes 'OTHER CROPS' when crop_code is 1 and 'SPOT'
				// otherwise.
				loQuery = "select case when crop_code=1 then decode(DERIVNAME,null,'OTHER CROPS',DERIVNAME) else decode(DERIVNAME,null,'SPOT',DERIVNAME) end DERIVNAME,";
				// A null expiry date gives 'BLANK' only when the exchange is exactly 'nmce', and
				// 'blank' otherwise.
				loQuery = loQuery + "DECODE(c.expirydate,NULL,decode(:tcExchange,'nmce','BLANK','blank'),INITCAP(TO_CHAR(c.EXPIRYDATE,'Mon-Yyyy'))) derivation,SYMBOL,CONTENT_CODE, ";
				loQuery += "COMMODITY_NAME COMMODITYNAME from ralvavex.COMMODITY_MASTER c INNER JOIN ralvavex.sub_category_master d on c.subcategory=d.subcategory where c.approved=1 and d.isdeleted=0 and d.approved=1 and tradeable=1";
				OracleCommand loCommand = new OracleCommand(loQuery, loLdcommon.gcConn);
				// Binding by name matches :tcExchange to its parameter; a null exchange is sent as
				// DBNull.
				loCommand.BindByName = true;
				loCommand.Parameters.Add(new OracleParameter("tcExchange", (object)tcExchange ?? DBNull.Value));
				loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable loDt = new DataTable();
				int i = loLdcommon.moDataadapter.Fill(loDt);
				loDt.TableName = "COMMODITY_DATA";
				DataTable loDt2 = new DataTable();
				loDt2.TableName = "data";
				DataSet loDs = new DataSet();
				loDs.Tables.Add(loDt);
				loDs.Tables.Add(loDt2);
				// On success the message holds the row count, e.g. "No of Records:0" for an empty
				// result.
				loLdcommon.gcErrormessage = "No of Records:" + loDt.Rows.Count.ToString();
				if ( loLdcommon.gcConn.State == ConnectionState.Open) 
				{
					loLdcommon.gcConn.Close();
				}
				loQuery = null;
				return loDs;
			}
			catch (Exception e)
			{
				int liErrorLine = 0; 
				// Takes the line number from the stack trace when one is present; otherwise 0 is
				// reported.
				if (System.Text.RegularExpressions.Regex.IsMatch( e.StackTrace , @":line\s\d"))
				{
					if ( System.Text.RegularExpressions.Regex.Match(e.StackTrace,@":line\s\d").Index > 0)
					{
						liErrorLine = Convert.ToInt32( System.Text.RegularExpressions.Regex.Match(e.StackTrace,@":line\s(\d+)").Groups[1].Value);
					}
				}
				loLdcommon.gcErrormessage = "Got Exception: " + e.Message + Environment.NewLine + "Method Name : " + MethodBase.GetCurrentMethod().Name + " " + liErrorLine.ToString();
				if ( loLdcommon.gcConn.State == ConnectionState.Open) 
				{
					loLdcommon.gcConn.Close();
				}
				loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber,loQuery);
				return  null;
			}
            finally
            {
				// This runs on every exit from the try and leaves both shared fields null, so the
				// next call needs a new, open connection.
				loLdcommon.moDataadapter.Dispose();
				loLdcommon.moDataadapter=null;
				loLdcommon.gcConn.Dispose();
				loLdcommon.gcConn=null;
            }
		}

	}

}
