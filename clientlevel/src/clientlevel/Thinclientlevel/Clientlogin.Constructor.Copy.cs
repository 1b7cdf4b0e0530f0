/*
 * Declares Clientlogin, a BLL.BllDisposable subclass whose parameterless constructor does nothing.
 */
using Oracle.ManagedDataAccess;
using System.Security;

namespace clientlevel.Thinclientlevel
{
    public class Clientlogin:BLL.BllDisposable
    {
        public Clientlogin()
        {

        }

    }



}
