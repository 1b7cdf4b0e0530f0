using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using EncodedStrings;


#if ! CODE_ANALYSIS
using System.Data.Common;
#endif


namespace NewEkyc
{
    public class EkycData : BLL.BllDisposable
    {
        public string ImageComparewithAPI(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcFilepath, string tcImageFile1, string tcImageFile2)
        {
            Image img1 = null;
            Image img2 = null;
            try
            {
                DataTable ldt_EkycDatatable = new DataTable();
                string lcSql = string.Empty;
                string lcUrl = string.Empty;
                string lcerrorMessage = string.Empty;
                string lcEkycKey = string.Empty;


                lcSql= StringLookup.GetString(79049);


                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldt_EkycDatatable);

                if (ldt_EkycDatatable.Rows.Count > 0)
                {
                    lcUrl = Convert.ToString(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79166)]);
                    lcEkycKey = Convert.ToString(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79193)]);
                }

                if (string.IsNullOrWhiteSpace(lcUrl))
                {
                    if (string.IsNullOrWhiteSpace(lcEkycKey))
                    {
                        lcerrorMessage += StringLookup.GetString(79220);
                    }
                }

                string InputFilepath1 = tcFilepath + StringLookup.GetString(79269) + tcImageFile1;
                string InputFilepath2 = tcFilepath + StringLookup.GetString(79269) + tcImageFile2;



                FileInfo fileInfo = new FileInfo(InputFilepath1);
                double fileSizeKB1 = fileInfo.Length / 1024;
                FileInfo fileInfo1 = new FileInfo(InputFilepath2);
                double fileSizeKB2 = fileInfo1.Length / 1024;
                if (fileSizeKB1 < 10)
                {
                    lcerrorMessage += StringLookup.GetString(79274);
                }
                if (fileSizeKB2 < 10)
                {
                    lcerrorMessage += StringLookup.GetString(79363);
                }
                img1 = Image.FromFile(InputFilepath1);
                img2 = Image.FromFile(InputFilepath2);
                if (img1.Height < 200)
                {
                    if (img1.Width < 200)
                    {
                        lcerrorMessage += StringLookup.GetString(79452);
                    }
                }
                if (img2.Height < 200)
                {
                    if (img2.Width < 200)
                    {
                        lcerrorMessage += StringLookup.GetString(79563);
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcerrorMessage))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(2802) + lcerrorMessage.TrimStart('~');

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    img1?.Dispose();
                    img2?.Dispose();
                    ldt_EkycDatatable?.Dispose();
                    ldt_EkycDatatable = null;

                    return null;

                }
                byte[] imageArray1 = System.IO.File.ReadAllBytes(InputFilepath1);
                byte[] imageArray2 = System.IO.File.ReadAllBytes(InputFilepath2);
                var content = new ByteArrayContent(imageArray1);
                var content1 = new ByteArrayContent(imageArray2);

                using (HttpClient client = new HttpClient())
                {
                    using (var formData = new MultipartFormDataContent())
                    {
                        client.DefaultRequestHeaders.Add(StringLookup.GetString(79674), lcEkycKey);
                        client.DefaultRequestHeaders.Add(StringLookup.GetString(79719), StringLookup.GetString(79734));
                        client.DefaultRequestHeaders.Add(StringLookup.GetString(79767), StringLookup.GetString(79734));

                        formData.Add(content, StringLookup.GetString(79780), tcImageFile1);
                        formData.Add(content1, StringLookup.GetString(79793), tcImageFile2);

                        var res = client.PostAsync(lcUrl, formData).Result.Content.ReadAsStringAsync().Result;

                        ldt_EkycDatatable = new DataTable();
                        ldt_EkycDatatable = JsonStringToDataTable(res);


                        string message = string.Empty;

                        if (ldt_EkycDatatable.Columns.Contains(StringLookup.GetString(79806)))
                        {

                            double avg = Math.Round((Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79827)].ToString().Replace(StringLookup.GetString(79844), "")) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79861)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79878)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79895)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79914)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79931)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79960)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79969)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79986)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79997)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(80004)]) +
                               Convert.ToDouble(ldt_EkycDatatable.Rows[0][StringLookup.GetString(80023)])) / 12);

                            message = StringLookup.GetString(80044) +
                             Convert.ToString(ldt_EkycDatatable.Rows[0][StringLookup.GetString(79806)]) +
                             StringLookup.GetString(28532) + Convert.ToString(avg);


                        }
                        else if (ldt_EkycDatatable.Columns.Contains(StringLookup.GetString(80053)))
                        {
                            loLdcommon.gcErrormessage = StringLookup.GetString(80070) + Convert.ToString(ldt_EkycDatatable.Rows[0][StringLookup.GetString(80053)]);
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            img1?.Dispose();
                            img2?.Dispose();
                            ldt_EkycDatatable?.Dispose();
                            ldt_EkycDatatable = null;
                            content?.Dispose();
                            content1?.Dispose();

                            return null;
                        }
                        else
                        {
                            loLdcommon.gcErrormessage = StringLookup.GetString(80079) + res;
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            img1?.Dispose();
                            img2?.Dispose();
                            ldt_EkycDatatable?.Dispose();
                            ldt_EkycDatatable = null;
                            content?.Dispose();
                            content1?.Dispose();

                            return null;
                        }
                        loLdcommon.gcErrormessage = StringLookup.GetString(6065);

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                           loLdcommon.gcConn.Close();
                        }

                        content?.Dispose();
                        content1?.Dispose();
                        img1?.Dispose();
                        img2?.Dispose();
                        ldt_EkycDatatable?.Dispose();
                        ldt_EkycDatatable = null;

                        return message; 
                    }
                }
               

            }
            catch (Exception loErr)
            {

                int lnLine = 0;
                if (Regex.IsMatch(loErr.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(loErr.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        int.TryParse(Regex.Match(loErr.StackTrace.Substring(loErr.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out lnLine);
                    }
                }

                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + loErr.Message + Environment.NewLine + StringLookup.GetString(42321) + 
                    MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnLine.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                img1?.Dispose();
                img2?.Dispose();

                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose(); loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }

        public DataTable JsonStringToDataTable(string jsonString, bool datawithseparater = false)
        {
            DataTable dt = new DataTable();
            string[] jsonStringArray = Regex.Split(jsonString.Replace(StringLookup.GetString(80102), "").Replace(StringLookup.GetString(80105), ""), StringLookup.GetString(80108));
            List<string> ColumnsName = new List<string>();

            foreach (string jSA in jsonStringArray)
            {
                string[] jsonStringData;
                if (datawithseparater)
                {
                    jsonStringData = Regex.Split(jSA.Replace(StringLookup.GetString(80115), "").Replace(StringLookup.GetString(80118), ""), StringLookup.GetString(80121));
                }
                else
                {
                    jsonStringData = Regex.Split(jSA.Replace(StringLookup.GetString(80115), "").Replace(StringLookup.GetString(80118), ""), StringLookup.GetString(31565));
                }
                foreach (string ColumnsNameData in jsonStringData)
                {
                    try
                    {
                        int idx = ColumnsNameData.IndexOf(StringLookup.GetString(77838));
                        string ColumnsNameString = ColumnsNameData.Substring(0, idx - 1).Replace(StringLookup.GetString(80126), "");
                        if (!ColumnsName.Contains(ColumnsNameString))
                        {
                            ColumnsName.Add(ColumnsNameString);
                        }
                    }
                    catch (Exception)
                    {
                        throw new Exception(string.Format(StringLookup.GetString(80129), ColumnsNameData));
                    }
                }
                break;
            }

            foreach (string AddColumnName in ColumnsName)
            {
                DataColumn dc = dt.Columns.Add(AddColumnName.Trim());
            }

            foreach (string jSA in jsonStringArray)
            {
                string[] RowData;
                if (datawithseparater)
                {
                    RowData = Regex.Split(jSA.Replace(StringLookup.GetString(80115), "").Replace(StringLookup.GetString(80118), ""), StringLookup.GetString(80121));
                }
                else
                {
                    RowData = Regex.Split(jSA.Replace(StringLookup.GetString(80115), "").Replace(StringLookup.GetString(80118), ""), StringLookup.GetString(31565));
                }
                DataRow nr = dt.NewRow();
                foreach (string rowData in RowData)
                {
                    try
                    {
                        int idx = rowData.IndexOf(StringLookup.GetString(77838));

                        string RowColumns = rowData.Substring(0, idx - 1).Replace(StringLookup.GetString(80126), "");
                        string RowDataString = rowData.Substring(idx + 1).Replace(StringLookup.GetString(80126), "");

                        nr[RowColumns.Trim()] = RowDataString;
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                }
                dt.Rows.Add(nr);
            }
            ColumnsName?.Clear();

            return dt;
        }

        public DataTable getEmailMobileFamily(clientlevel.Cliole loLdcommon,bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24); return null;
            }
            else if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            string lcSql= String.Empty;

            DataTable ldt_tabledata = new DataTable();

            try
            {

              

                #region SQL 

                lcSql = StringLookup.GetString(80192);

                lcSql += StringLookup.GetString(80289);

                lcSql += StringLookup.GetString(80412);

                lcSql += StringLookup.GetString(80560);

                #endregion
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                int x = (loLdcommon.moDataadapter.Fill(ldt_tabledata));
                if (ldt_tabledata.Rows.Count == 0) //No Data
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                   

                    loLdcommon.gcErrormessage = StringLookup.GetString(71760);

                    ldt_tabledata?.Dispose();
                    ldt_tabledata = null;
                    
                    return null;
                }

                //Full load successfull 

                
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + ldt_tabledata.Rows.Count.ToString();

                if (!tlCalledfromccm&& loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return ldt_tabledata;
            }
            catch (Exception loErr)
            {
                int lnLine = 0;
                if (Regex.IsMatch(loErr.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(loErr.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        int.TryParse(Regex.Match(loErr.StackTrace.Substring(loErr.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out lnLine);
                    }
                }

                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + loErr.Message + Environment.NewLine +
                    StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name +
                    StringLookup.GetString(42340) + lnLine.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loErr.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose(); loLdcommon.moDataadapter = null;
                if(!tlCalledfromccm)
                {
                    loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
                }
            }
        }

    }
}
