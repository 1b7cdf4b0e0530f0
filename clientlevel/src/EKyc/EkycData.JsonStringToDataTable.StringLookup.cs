/*
 * Turns a delimited text into a DataTable by splitting strings rather than parsing. Looked-up
 * separator strings split the input into items. The keys in the first item define the columns, and
 * every item then fills one row. Names and values are cut on either side of a looked-up marker in
 * each piece.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;

using System.Security.Cryptography.X509Certificates;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;
using BLL;
using Chilkat;
using EncodedStrings;





namespace Ekyc
{
    public class EkycData : BllDisposable
    {
        public DataTable JsonStringToDataTable(string jsonString)//json to table
        {

            DataTable dt = new DataTable();

            string[] items = Regex.Split(jsonString.Replace(StringLookup.GetString(80102), "").Replace(StringLookup.GetString(80105), ""), StringLookup.GetString(80108));
            List<string> coloums = new List<string>();    
            // Columns come only from the first item, and a repeated key is added once.
            foreach (string col in Regex.Split(items[0].Replace(StringLookup.GetString(80115), "").Replace(StringLookup.GetString(80118), ""), StringLookup.GetString(31565)))
            {
                try
                {
                    int k = col.IndexOf(StringLookup.GetString(77838));
                    // The key ends one character before the marker. A piece without the marker
                    // gives k = -1, so Substring throws and the piece is named in the rethrown
                    // exception.
                    string key = col.Substring(0, k-1).Replace(StringLookup.GetString(80126), "");
                    if (!coloums.Contains(key))
                    {
                        coloums.Add(key);
                    }
                }
                catch (Exception)
                {
                    throw new Exception(string.Format(StringLookup.GetString(80129), col));
                }
            }
            //deal key
            foreach (string column in coloums)
            {                
                // Names are trimmed here, and row keys are trimmed the same way before lookup.
                DataColumn dc = dt.Columns.Add((column.Trim()));
            }
            // Every item becomes a row, the first one included.
            foreach (string item in items)
            {
                string[] r = Regex.Split(item.Replace(StringLookup.GetString(80115), "").Replace(StringLookup.GetString(80118), ""), StringLookup.GetString(31565));
                DataRow dr = dt.NewRow();
                foreach (string row in r)
                {
                    try
                    {
                        int i = row.IndexOf(StringLookup.GetString(77838));
                        string key = row.Substring(0, i-1).Replace(StringLookup.GetString(80126), "");
                        // The value is everything after the marker, with the same looked-up string
                        // removed.
                        string value = row.Substring(i + 1).Replace(StringLookup.GetString(80126), "");
                        // A key that is not a column throws here. The empty catch skips that cell
                        // and leaves it empty.
                        dr[key.Trim()] = value;
                    }
                    catch (Exception)
                    {
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
