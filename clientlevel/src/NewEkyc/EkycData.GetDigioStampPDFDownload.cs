/*
 * Downloads a signed PDF for one client and eKYC document number from a remote HTTP document
 * service, saves it to disk and records it in Oracle. getDigioStampPDFDownload reads the service
 * address and key from Systemparameters, calls the download endpoint, and turns the JSON reply
 * into a table. It then merges the PDF bytes into EKYCDOCUMENTS_REQUEST and marks the
 * EKYCDETAILS_RESPONSE row SUCCESS, both in one transaction. The caller's open connection and data
 * adapter are shared state: they are closed, disposed and nulled on every path that enters the try
 * block. GetChar is an unrelated static character-substitution helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Net;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using clientlevel;
namespace NewEkyc
{
	public partial class EkycData : BLL.BllDisposable
	{
		/// <summary>
		/// Returns "OK" on success and null on failure, with the reason usually left in
		/// gcErrormessage. The connection must already be open. The two early returns before the
		/// try block do not reach the finally block, so there the connection is only closed, not
		/// disposed.
		/// </summary>
		public string getDigioStampPDFDownload(Cliole loLdcommon,int tnAngleselection,string tcClientcode, string tcDocumentID, Int64 tnEkycDocumentno,string tcFilepath,bool tlCalledfromccm=false)
		{
			string lcSqlstr=string.Empty;
			OracleTransaction transaction=null;
			OracleCommand loDBBodycommand=loLdcommon.gcConn.CreateCommand();
			OracleTransaction oTransaction1=null;

			if(loLdcommon.gcConn.State != ConnectionState.Open)
			{
				loLdcommon.gcErrormessage=ConnectionNotOpenMessage;
				return null;
			}

			// A 32-bit process on a 64-bit OS is rejected before any database or network work
			// starts.
			if(Environment.Is64BitOperatingSystem)
			{
				if(!Environment.Is64BitProcess)
				{
					loLdcommon.gcErrormessage=Not64BitProcessMessage;

					if(loLdcommon.gcConn.State == ConnectionState.Open)
					{
						loLdcommon.gcConn.Close();
					}
					return null;
				}
			}
			try
			{
				string lcServiceURl=string.Empty;
				string lcAccessKey=string.Empty;

				lcSqlstr+="Select Cparamname, Cparamvalue from Systemparameters ";
				lcSqlstr+="where Cparamname IN ";
				lcSqlstr+="( 'DIGIO_SERVICENAME', ";
				lcSqlstr+="'DIGIO_ACCESSKEY') and CFIRMNO=0 ";
				lcSqlstr+="order by Cparamname desc ";
				
				loLdcommon.moDataadapter=new OracleDataAdapter(lcSqlstr,loLdcommon.gcConn);
				DataTable loParamvaluedt=new DataTable();
				loLdcommon.moDataadapter.Fill(loParamvaluedt);

				// Continues only when the caller's status message starts with the success marker;
				// the else branch returns null and leaves that message unchanged.
				if(loLdcommon.gcErrormessage.Substring(0,2)==LsConstant.CsSuccessChar)
				{
					if(loParamvaluedt.Rows.Count > 0)
					{
						lcServiceURl=Convert.ToString(loParamvaluedt.Rows[0]["Cparamvalue"]);
						lcAccessKey=Convert.ToString(loParamvaluedt.Rows[1]["Cparamvalue"]);
						

					}
					else
					{
						loLdcommon.gcErrormessage="Digio Parameters not maintained";

						if(loLdcommon.gcConn.State == ConnectionState.Open)
						{
							loLdcommon.gcConn.Close();
						}
						loParamvaluedt?.Dispose();
						loParamvaluedt=null;
						return null;
					}
				}
				else
				{
					if(loLdcommon.gcConn.State == ConnectionState.Open)
					{
						loLdcommon.gcConn.Close();
					}
					loParamvaluedt?.Dispose();
					loParamvaluedt=null;
					return null;
				}


				// This sets the allowed protocols for the whole process, not just this request.
				ServicePointManager.SecurityProtocol=(SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13);
				HttpWebRequest Req1 = (HttpWebRequest)System.Net.WebRequest.Create(lcServiceURl+"/v16/client/document/download?document_id="+tcDocumentID);
				Req1.ContentType="application/octet-stream";
				Req1.Headers.Add("Authorization",lcAccessKey);
				Req1.Method="GET";
				Req1.Accept="application/octet-stream";
				Req1.KeepAlive=true;
				HttpWebResponse response = (HttpWebResponse)Req1.GetResponse();
				StreamReader rdr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
				string jsonResponse = rdr.ReadToEnd();


				// Only the first row of the converted reply is read. A "status" column marks a
				// successful download and a "message" column marks a service error; if neither
				// column is present, nothing is written here and ImageBytes stays null.
				DataTable dtNew = JsonStringToDataTable(jsonResponse,false);
				
				// Each list holds at most one entry, and only index 0 is read later.
				List<string> loPersoncode=new List<string>();

				List<Int64>loEkycno=new List<Int64>();
				
				List<string>loDocid=new List<string>();
				
				List<string>loAadharno=new List<string>();

				List<string>loMobileno=new List<string>();

				List<string>loEmailid=new List<string>();

				List<string>loFirmno=new List<string>();
				List<string>loImagepath=new List<string>();

				List<string>loFileToSend=new List<string>();

				byte[] ImageBytes=null;

				loPersoncode.Add(tcClientcode);
				loEkycno.Add(tnEkycDocumentno);

				if(dtNew.Rows.Count>0)
				{
					if(dtNew.Columns.Contains("status"))
					{
						
						loDocid.Add(Convert.ToString(dtNew.Rows[0]["status"]).Trim());
						loAadharno.Add(Convert.ToString(dtNew.Rows[0]["updated_client_id"]).Trim());
						loMobileno.Add(Convert.ToString(dtNew.Rows[0]["client_mobile"]).Trim());
						loEmailid.Add(Convert.ToString(dtNew.Rows[0]["client_email"]).Replace(@"\u0027","").Trim());
								
						// The file name joins the client code and document number, e.g. "C001" and
						// 57 give C001_57.pdf under tcFilepath. File.Create overwrites any
						// existing file, and only the bare name is kept for the database.
						using (FileStream fs = File.Create(Path.Combine(tcFilepath, tcClientcode+"_"+tnEkycDocumentno.ToString()+".pdf")))
						{
						    ImageBytes = Convert.FromBase64String(Convert.ToString(dtNew.Rows[0]["file_data"]));
						    fs.Write(ImageBytes, 0, ImageBytes.Length);
						}
						loImagepath.Add(tcClientcode+"_"+tnEkycDocumentno.ToString()+".pdf");
					}
					else if(dtNew.Columns.Contains("message"))
					{
						if(loLdcommon.gcConn.State == ConnectionState.Open)
						{
							loLdcommon.gcConn.Close();
						}
						loLdcommon.gcErrormessage="Error - "+ dtNew.Rows[0]["message"]?.ToString();
						loParamvaluedt?.Dispose();
						loParamvaluedt=null;
						dtNew?.Dispose();
						dtNew=null;
						rdr?.Dispose();
						response?.Dispose();
						return null;
					}

				}

				response?.Dispose();
				// Writes the same bytes to the same path again, replacing the file created above.
				File.WriteAllBytes(Path.Combine(tcFilepath, tcClientcode+"_"+tnEkycDocumentno.ToString()+".pdf"), ImageBytes);
				loFileToSend.Add(Convert.ToBase64String(ImageBytes,0,ImageBytes.Length));
				DataTable dtTemp=new DataTable();

				// The caller's firm number is preferred; an empty one is looked up from the
				// response row for this client and document.
				if(loLdcommon.gcFirmnumber==string.Empty)
				{
					lcSqlstr=	"Select cfirmno " + 
								" From ekycdetails_response " +
								" where cpersoncode=:CPERSONCODE AND NEKYCDOCUMENTNO=:NEKYCDOCUMENTNO ";
					loLdcommon.moDataadapter=new OracleDataAdapter(lcSqlstr,loLdcommon.gcConn);
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add("CPERSONCODE",tcClientcode);
					loLdcommon.moDataadapter.SelectCommand.Parameters.Add("NEKYCDOCUMENTNO",tnEkycDocumentno);
					loLdcommon.moDataadapter.Fill(dtTemp);
					if(dtTemp.Rows.Count>0)
					{
						loFirmno.Add(Convert.ToString(dtTemp.Rows[0]["CFIRMNO"]));
					}
				}
				else
				{
					loFirmno.Add(loLdcommon.gcFirmnumber);
				}
				
				OracleParameter oparamitem=new OracleParameter("IFILE",OracleDbType.Blob,ParameterDirection.Input);
																	
				// Both statements below run in this transaction, so the document row and the
				// SUCCESS status are committed together or rolled back together.
				transaction=loLdcommon.gcConn.BeginTransaction();
				loDBBodycommand.Transaction=transaction;

				lcSqlstr=string.Empty;
				// The source row comes from EKYCDETAILS_RESPONSE. If no response row matches the
				// firm, client and number, the MERGE neither updates nor inserts anything.
				lcSqlstr=	"MERGE INTO EKYCDOCUMENTS_REQUEST A "+
								"USING "+
								"(SELECT CPERSONCODE, NEKYCDOCUMENTNO, CFIRMNO "+
								"FROM EKYCDETAILS_RESPONSE "+
								"WHERE CFIRMNO = :CFIRMNO AND CPERSONCODE = :CPERSONCODE AND NEKYCDOCUMENTNO = :NEKYCDOCUMENTNO "+
								")B "+
								"ON(A.CPERSONCODE = B.CPERSONCODE AND A.CFIRMNO = B.CFIRMNO AND A.NEKYCDOCUMENTNO = B.NEKYCDOCUMENTNO) "+
								"WHEN MATCHED THEN "+
								"UPDATE SET  A.CDOCIMAGEPATH = :CDOCIMAGEPATH , IFILE=:IFILE , ";
				// In the CASE expressions, A.CLOCKTAG reads the row's value from before this
				// update, so the audit columns change only when the row already held the default
				// lock tag.
				lcSqlstr+=	"A.CLOCKTAG ='"+LsConstant.CsLockTagDefault+"'," +
							"A.DMODIFIED = CASE WHEN A.CLOCKTAG ='"+LsConstant.CsLockTagDefault+"' THEN SYSDATE ELSE A.DMODIFIED END,"+
							"A.CMODIPROG = CASE WHEN A.CLOCKTAG ='"+LsConstant.CsLockTagDefault+"' THEN '"+LsConstant.CsProgramName+"' ELSE A.CMODIPROG END,"+
							"A.CMODIUSER = CASE WHEN A.CLOCKTAG ='"+LsConstant.CsLockTagDefault+"' THEN '"+LsConstant.CsUserId+"' ELSE A.CMODIUSER END";

				lcSqlstr+=	" WHEN NOT MATCHED THEN INSERT (A.CFIRMNO,A.CPERSONCODE, A.NEKYCDOCUMENTNO,A.CDOCIMAGEPATH,A.IFILE,";
				lcSqlstr+=	"A.CLOCKTAG,A.CCONTYPE,A.CMODIPROG,A.CMODIUSER,A.DMODIFIED) "+
								"VALUES (B.CFIRMNO,B.CPERSONCODE,B.NEKYCDOCUMENTNO,:CDOCIMAGEPATH,:IFILE, ";
				lcSqlstr+=	"'"+LsConstant.CsLockTagDefault+"',";
				lcSqlstr+= "'"+LsConstant.CsContypePDFDoc+ "','"+LsConstant.CsProgramName+"','"+LsConstant.CsUserId+"',SYSDATE "+
								") ";

				loDBBodycommand.CommandType=CommandType.Text;
				loDBBodycommand.CommandText=lcSqlstr;
				// Binding by name lets CDOCIMAGEPATH and IFILE each appear twice in the SQL and be
				// added in any order.
				loDBBodycommand.BindByName=true;
				loDBBodycommand.ArrayBindCount = 0;
				loDBBodycommand.Parameters.Clear();
				// When no firm was found, NULL is bound; the equality test against NULL never
				// matches, so the MERGE changes zero rows, and the count in i is not checked.
				loDBBodycommand.Parameters.Add("CFIRMNO",loFirmno.Count>0?(object)loFirmno[0]:DBNull.Value);
				loDBBodycommand.Parameters.Add("CPERSONCODE",loPersoncode[0]);
				loDBBodycommand.Parameters.Add("NEKYCDOCUMENTNO",loEkycno[0]);
				oparamitem.Value=(ImageBytes);
				loDBBodycommand.Parameters.Add(oparamitem);
				OracleParameter loParam1=loDBBodycommand.Parameters.Add("CDOCIMAGEPATH",loImagepath[0]);
				int i=loDBBodycommand.ExecuteNonQuery();

				// Stores the values read from the reply and stamps the response date on the
				// client's response row.
				lcSqlstr="UPDATE EKYCDETAILS_RESPONSE ";
				lcSqlstr+="SET DDResponsedate = SYSDATE , CEkycstatus ='SUCCESS', ";
				lcSqlstr+="CDOCUMENTID= :CDOCUMENTID , CAADHARID = :CAADHARID , ";
				lcSqlstr+="CMOBILENO= :CMOBILENO , CEMAILID = :CEMAILID ";
				lcSqlstr+="WHERE CPERSONCODE = :CPERSONCODE AND NEKYCDOCUMENTNO = :NEKYCDOCUMENTNO ";

				loDBBodycommand.Parameters.Clear();
				loDBBodycommand.CommandText=lcSqlstr;
				loDBBodycommand.CommandType=CommandType.Text;
				loDBBodycommand.BindByName=true;
				loDBBodycommand.ArrayBindCount = 0;
				loDBBodycommand.Parameters.Clear();
				loDBBodycommand.Parameters.Add("CPERSONCODE",loPersoncode[0]);
				loDBBodycommand.Parameters.Add("NEKYCDOCUMENTNO",loEkycno[0]);
				loDBBodycommand.Parameters.Add("CDOCUMENTID",loDocid[0]);
				loDBBodycommand.Parameters.Add("CAADHARID",loAadharno[0]);
				loDBBodycommand.Parameters.Add("CMOBILENO",loMobileno[0]);
				loDBBodycommand.Parameters.Add("CEMAILID",loEmailid[0]);

				int i1=loDBBodycommand.ExecuteNonQuery();
				
				// Commit Transaction here...
				transaction.Commit();

				if(loLdcommon.gcConn.State == ConnectionState.Open)
				{
					loLdcommon.gcConn.Close();
				}

				transaction?.Dispose();
				transaction=null;
				loDBBodycommand?.Parameters.Clear();
				loDBBodycommand?.Dispose();
				loDBBodycommand=null;
				lcSqlstr=null;
				oparamitem?.Dispose();
				dtTemp?.Dispose();
				dtTemp=null;
				loParamvaluedt?.Dispose();
				loParamvaluedt = null;
				dtNew?.Dispose();
				dtNew=null;
				rdr?.Dispose();
				ImageBytes=null;
				return "OK";				
			}
			catch(Exception loEx)
			{
				int lnError=0;
				if(System.Text.RegularExpressions.Regex.IsMatch(loEx.StackTrace,@":line(.+?)"))
				{
					var lnMatchindex= System.Text.RegularExpressions.Regex.Match(loEx.StackTrace, @":line(.+?)").Index;

					if(lnMatchindex>0)
					{
						lnError=Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loEx.StackTrace, @":line\s+(\d+)").Groups[1].Value);
					}

				}

				loLdcommon.gcErrormessage="Error :"+loEx.Message + Environment.NewLine
					+"Method Name :"+MethodBase.GetCurrentMethod().Name+" Error Line :"+ lnError.ToString();
				loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name,loEx.StackTrace,loLdcommon.gcErrormessage,loLdcommon.gcFirmnumber,lcSqlstr);


				// The rollback undoes both statements if either statement or the commit throws
				// after the transaction began.
				if(transaction!=null)
				{
					transaction.Rollback();
				}

				if(tnAngleselection==2 && oTransaction1!=null)
				{
					oTransaction1.Commit();
				}

				if(loLdcommon.gcConn.State == ConnectionState.Open)
				{
					loLdcommon.gcConn.Close();
				}

				return null;

			}
			finally
			{
				// Runs after every return inside try, including success. The caller's connection
				// is disposed and set to null, so the caller must supply a new one before the next
				// call.
				loLdcommon.moDataadapter.Dispose();
				loLdcommon.moDataadapter=null;
				loLdcommon.gcConn.Dispose();
				loLdcommon.gcConn=null;
			}
		}

		/// <summary>
		/// Replaces '#' with 'a', '@' with 's' and '$' with 'b', e.g. "#@$" becomes "asb"; all
		/// other characters pass through unchanged.
		/// </summary>
		public static string GetChar (string cString )
		{
			return Convert.ToString ( cString.ToString().Replace ( '#', 'a' ).Replace ( '@', 's' ).Replace ( "$","b" ) );
		}
	}

}
