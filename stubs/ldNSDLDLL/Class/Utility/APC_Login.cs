// Stand-in for ldNSDLDLL.Class.Utility.APC_Login of the NSDL DP back-office library (not in this
// repository): checks that the login opens the NSDL DP database. Status "99" when it does, else
// "01~<error>".
using System;

namespace ldNSDLDLL.Class.Utility
{
    public class APC_Login
    {
        public void Login(string tcUserName, string tcPassword, string tcDataString, string tcApplication, int tnLoginType, ref string tcStatus)
        {
            try
            {
                using (NsdlData.Connect(tcUserName, tcPassword, tcDataString))
                {
                }
                tcStatus = "99";
            }
            catch (Exception ex)
            {
                tcStatus = "01~" + ex.Message;
            }
        }
    }
}
