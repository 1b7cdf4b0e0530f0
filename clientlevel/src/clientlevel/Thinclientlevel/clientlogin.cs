/*
 * Declares the partial class Clientlogin, derived from BllDisposable, with an empty constructor
 * and three static string fields loaded from resources.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using BLL;
using System.Drawing.Imaging;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
 public Clientlogin()
 {
 }
        /// <summary>
        /// Each field is read once, during type initialization, by passing a numeric key to
        /// Resources.StringDecoder.ReadResourceString.
        /// </summary>
        internal static readonly string Not64BitProcessMessage = Resources.StringDecoder.ReadResourceString(219557);
        internal static readonly string ConnectionClosedMessage = Resources.StringDecoder.ReadResourceString(219678);
        internal static readonly string CallerMethodNameToKeepOpen = Resources.StringDecoder.ReadResourceString(2208399);
    }
}
