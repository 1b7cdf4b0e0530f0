// Stand-in support for ldNSDLDLL (the NSDL DP back-office library, not in this repository): the
// connection to the NSDL DP database and the client selection the report classes share.
using System;
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;

namespace ldNSDLDLL.Class
{
    internal static class NsdlData
    {
        internal static OracleConnection Connect(string tcUserName, string tcPassword, string tcDataString)
        {
            OracleConnection loConn = new OracleConnection("Data Source=" + tcDataString + ";User Id=" + tcUserName + ";Password=" + tcPassword);
            loConn.Open();
            return loConn;
        }

        internal static DataTable Fill(OracleCommand loCmd, string tcTableName)
        {
            DataTable ldtResult = new DataTable(tcTableName);
            using (OracleDataAdapter loAdapter = new OracleDataAdapter(loCmd))
            {
                loAdapter.Fill(ldtResult);
            }
            return ldtResult;
        }

        /// <summary>
        /// Clients of tblclmast (alias c) for the firm: every client when tlEntireClient, else the
        /// BO id range; branch, family range and a comma-separated client list narrow it when given.
        /// </summary>
        internal static string ClientFilter(OracleCommand loCmd, int tnFirm, bool tlEntireClient, string tcBranch, string tcFromFamily,
            string tcToFamily, string tcClientList, string tcFromClient, string tcToClient)
        {
            StringBuilder lsbWhere = new StringBuilder("c.nfirmnumber = :nfirmnumber ");
            loCmd.Parameters.Add(new OracleParameter("nfirmnumber", tnFirm));
            if (!tlEntireClient)
            {
                lsbWhere.Append("and c.cclientboid >= :cfromclient and c.cclientboid <= :ctoclient ");
                loCmd.Parameters.Add(new OracleParameter("cfromclient", (tcFromClient ?? "").Trim()));
                loCmd.Parameters.Add(new OracleParameter("ctoclient", string.IsNullOrWhiteSpace(tcToClient) ? (tcFromClient ?? "").Trim() : tcToClient.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(tcBranch))
            {
                lsbWhere.Append("and c.cbranchcode = :cbranchcode ");
                loCmd.Parameters.Add(new OracleParameter("cbranchcode", tcBranch.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(tcFromFamily))
            {
                lsbWhere.Append("and c.cfamilycode >= :cfromfamily ");
                loCmd.Parameters.Add(new OracleParameter("cfromfamily", tcFromFamily.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(tcToFamily))
            {
                lsbWhere.Append("and c.cfamilycode <= :ctofamily ");
                loCmd.Parameters.Add(new OracleParameter("ctofamily", tcToFamily.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(tcClientList))
            {
                string[] laClients = tcClientList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                StringBuilder lsbIn = new StringBuilder();
                for (int i = 0; i < laClients.Length; i++)
                {
                    lsbIn.Append(i == 0 ? ":cuds" + i : ", :cuds" + i);
                    loCmd.Parameters.Add(new OracleParameter("cuds" + i, laClients[i].Trim()));
                }
                if (laClients.Length > 0) lsbWhere.Append("and c.cclientboid in (" + lsbIn + ") ");
            }
            return lsbWhere.ToString();
        }

        /// <summary>Sort order 1 is by client name, anything else by BO id.</summary>
        internal static string ClientOrder(long tnSortOrder)
        {
            return tnSortOrder == 1 ? "c.cclientname, c.cclientboid" : "c.cclientboid";
        }

        internal const string ClientColumns =
            "c.cclientboid as CCLIENTBOID, c.cclientname as CCLIENTNAME, c.cbranchcode as CBRANCHCODE, c.cfamilycode as CFAMILYCODE ";
    }
}
