using BLL;
using Oracle.ManagedDataAccess.Client;
using JalveNexLdrUtils;
namespace JalveNexLdrUtils
{
    public partial class LdrClass1: BllDisposable
    {
        #region Methods

      

        #endregion
    }
}
