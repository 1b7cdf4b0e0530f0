/*
 * For the "Bill Summary" choice in the OptName dropdown, Submit_Click calls Netoutstandingposition
 * and writes the result straight into the HTTP response. Any other choice writes nothing.
 */
using LdMobileBOService;
using PelriZa;
using static PelriZa.Model;
using System;
using static ZendaDor.ZendaDor;

namespace ZendaDor
{
    /// <summary>
    /// Check Method methdod is only  build  for  local testing  purpose  through  browser .
    /// </summary>
    public partial class CheckMethod : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Submit_Click(object sender, EventArgs e)
        {
            string OperationName = OptName.Text;
            switch (OperationName)
            {
                    case "Bill Summary":
                    // Every argument here is a fixed literal. None of the page's text boxes are
                    // read.
                    Response.Write(new ZendaDor().Netoutstandingposition(1, "", 1, "", 1, 999999999, "01/04/2019", "31/03/2021", 0, 1, 0, "", "", "KA800", "", 1, "", "ALL", false, "NBS-000001", "2019-2020","181", "192.168.0.201:1525/nbs19c", "Notional"));
                    break;
            }
        }
    }
}
