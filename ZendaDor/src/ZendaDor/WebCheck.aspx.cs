/*
 * When the selected option is "Bill Summary", sends a pipe-delimited login string built from the
 * username and password boxes through UserCreationClient.Login and writes the HTML-encoded reply
 * to the page, or the exception message on failure.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ZendaDor
{
    public partial class WebCheck : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        private void SrvCall()
        {
            FTApiCall.UserCreationClient Client = null;
            try
            {
                Client = new FTApiCall.UserCreationClient();
                // Each field is a key=value pair joined by "|"; the typed text is inserted as
                // entered.
                string input = "63=FT1.0|64=101|67=" + Username.Text + "|68=" + Password.Text + "|51=4|391=DEMOUSER-10012020140303|395=203.0.113.21";
                string res = Client.Login(input);
                Client.Close();
                Response.Write(HttpUtility.HtmlEncode(res));
            }
            catch(Exception exp)
            {
                // Client stays null if the constructor threw, so there is nothing to abort.
                if (Client != null)
                {
                    Client.Abort();
                }
                Response.Write(exp.Message);
            }
        }

        protected void Submit_Click(object sender, EventArgs e)
        {
            // Any other option text falls through without a call.
            switch(OptName.Text)
            {
                case "Bill Summary":
                    SrvCall();
                    break;
            }     
           
        }
    }
}
