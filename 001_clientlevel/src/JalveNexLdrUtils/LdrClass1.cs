using BLL;
using Oracle.ManagedDataAccess.Client;
using clsJapp;
using JalveNexLdrUtils;
using JALVENEX_COMMONFUNCTIONS;
namespace JalveNexLdrUtils
{
    public partial class LdrClass1: BllDisposable
    {
        #region Methods

      

        #endregion
    }
}
