using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace CCMMobile
{
    /// <summary>
    /// CKYC reconciliation in the client master (CCM) database: the fields where the client's
    /// back-office record and the CKYC record differ (tblckycreconcile, one row a field, pending
    /// while cstatus is 'P'), and the client's choice of value for them.
    /// </summary>
    public class clskycdata
    {
        private static OracleConnection Connect(string lcDataString, string lcUserName, string lcPassword)
        {
            OracleConnection loConn = new OracleConnection("Data Source=" + lcDataString + ";User Id=" + lcUserName + ";Password=" + lcPassword);
            loConn.Open();
            return loConn;
        }

        /// <summary>
        /// The pending fields of the client (and of the CDSL/NSDL BO id when given): CRECORDID, CCLIENTCODE,
        /// CCDSLBOID, CNSDLBOID, CFIELDNAME, CLDVALUE (back office), CCKYCVALUE (CKYC), CSTATUS.
        /// </summary>
        public DataTable getckycreconciledata(string lcDataString, string lcUserName, string lcPassword, string lcClientCode,
            string lcCdslBoId, string lcNsdlBoId)
        {
            DataTable ldtResult = new DataTable("ckycreconcile");
            using (OracleConnection loConn = Connect(lcDataString, lcUserName, lcPassword))
            using (OracleCommand loCmd = new OracleCommand("", loConn))
            {
                loCmd.BindByName = true;
                string lcSql = "select r.crecordid as CRECORDID, r.cclientcode as CCLIENTCODE, r.ccdslboid as CCDSLBOID, r.cnsdlboid as CNSDLBOID, " +
                               "r.cfieldname as CFIELDNAME, r.cldvalue as CLDVALUE, r.cckycvalue as CCKYCVALUE, r.cstatus as CSTATUS " +
                               "from tblckycreconcile r where r.cclientcode = :cclientcode and r.cstatus = 'P' ";
                loCmd.Parameters.Add(new OracleParameter("cclientcode", (lcClientCode ?? "").Trim()));
                if (!string.IsNullOrWhiteSpace(lcCdslBoId))
                {
                    lcSql += "and r.ccdslboid = :ccdslboid ";
                    loCmd.Parameters.Add(new OracleParameter("ccdslboid", lcCdslBoId.Trim()));
                }
                if (!string.IsNullOrWhiteSpace(lcNsdlBoId))
                {
                    lcSql += "and r.cnsdlboid = :cnsdlboid ";
                    loCmd.Parameters.Add(new OracleParameter("cnsdlboid", lcNsdlBoId.Trim()));
                }
                loCmd.CommandText = lcSql + "order by r.crecordid, r.cfieldname";
                using (OracleDataAdapter loAdapter = new OracleDataAdapter(loCmd))
                {
                    loAdapter.Fill(ldtResult);
                }
            }
            return ldtResult;
        }

        /// <summary>
        /// Stores the client's chosen value (cChangedValue) for each field (cChangedColumn) of reconciliation
        /// record lcRecordId, and marks those fields done ('U'). All in one transaction: "99~<n> field(s) updated",
        /// or "01~" and the reason (a field that is not pending in the record rolls everything back).
        /// </summary>
        public string updateckycreconciledata(string lcDataString, string lcUserName, string lcPassword, string lcRecordId, DataTable loFields)
        {
            if (loFields == null || loFields.Rows.Count == 0) return "01~No field to update";
            try
            {
                using (OracleConnection loConn = Connect(lcDataString, lcUserName, lcPassword))
                using (OracleTransaction loTran = loConn.BeginTransaction())
                {
                    int lnUpdated = 0;
                    foreach (DataRow loRow in loFields.Rows)
                    {
                        string lcField = Convert.ToString(loRow["cChangedColumn"]).Trim();
                        using (OracleCommand loCmd = new OracleCommand(
                            "update tblckycreconcile set cacceptedvalue = :cacceptedvalue, cstatus = 'U', dupdatedate = sysdate " +
                            "where crecordid = :crecordid and cfieldname = :cfieldname and cstatus = 'P'", loConn))
                        {
                            loCmd.BindByName = true;
                            loCmd.Parameters.Add(new OracleParameter("cacceptedvalue", Convert.ToString(loRow["cChangedValue"])));
                            loCmd.Parameters.Add(new OracleParameter("crecordid", (lcRecordId ?? "").Trim()));
                            loCmd.Parameters.Add(new OracleParameter("cfieldname", lcField));
                            if (loCmd.ExecuteNonQuery() == 0)
                            {
                                loTran.Rollback();
                                return "01~Field " + lcField + " is not pending in record " + lcRecordId;
                            }
                        }
                        lnUpdated++;
                    }
                    loTran.Commit();
                    return "99~" + lnUpdated + " field(s) updated";
                }
            }
            catch (Exception ex)
            {
                return "01~" + ex.Message;
            }
        }
    }
}
