using System;
using System.Data;
using System.IO;
using System.Reflection;

namespace TelteZa
{
    /// <summary>
    /// Calls a method of the LDRakshak program (dll\LDRakshakDll.dll under the application base) by
    /// reflection and hands back its result as a DataSet.
    /// </summary>
    public static class DALHelper
    {
        /// <summary>
        /// Creates lcTypeName from the Rakshak assembly and invokes lcMethodName with laArgs. A
        /// DataTable result is handed back inside a DataSet. lcMessage is the value the method
        /// leaves in its ref string argument ("99" on success); a missing assembly, type or method
        /// gives an "01~" message and a null result.
        /// </summary>
        public static DataSet GetRakshakMethodDataSet(string lcTypeName, string lcMethodName, object[] laArgs, out string lcMessage)
        {
            lcMessage = string.Empty;
            string lcFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dll", "LDRakshakDll.dll");
            if (!File.Exists(lcFilePath))
            {
                lcMessage = "01~Assembly File is missing for generating this report.";
                return null;
            }
            Assembly loAssembly = Assembly.LoadFile(lcFilePath);
            object loInstance = loAssembly.CreateInstance(lcTypeName, true);
            if (loInstance == null)
            {
                lcMessage = "01~Type " + lcTypeName + " not found in " + lcFilePath;
                return null;
            }
            MethodInfo loMethod = loInstance.GetType().GetMethod(lcMethodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (loMethod == null)
            {
                lcMessage = "01~Method " + lcMethodName + " not found in " + lcTypeName;
                return null;
            }
            object loResult;
            try
            {
                loResult = loMethod.Invoke(loInstance, laArgs);
            }
            catch (TargetInvocationException ex)
            {
                lcMessage = "01~" + (ex.InnerException ?? ex).Message;
                return null;
            }
            ParameterInfo[] laParams = loMethod.GetParameters();
            for (int i = laParams.Length - 1; i >= 0; i--)
            {
                if (laParams[i].ParameterType.IsByRef && i < laArgs.Length)
                {
                    lcMessage = Convert.ToString(laArgs[i]);
                    break;
                }
            }
            DataSet ldsResult = loResult as DataSet;
            if (ldsResult == null && loResult is DataTable)
            {
                DataTable ldtResult = (DataTable)loResult;
                ldsResult = new DataSet();
                ldsResult.Tables.Add(ldtResult.DataSet == null ? ldtResult : ldtResult.Copy());
            }
            return ldsResult;
        }
    }
}
