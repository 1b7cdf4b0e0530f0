using System;
using System.Data;
using System.Text;
using Model;
using Model.Authentication;
using Oracle.ManagedDataAccess.Client;

namespace TelteZa.DAL.Reports
{
    /// <summary>
    /// What the CDSL DP report classes share: the connection to the CDSL DP database made from the
    /// caller's UserSC (its password comes encrypted by EncryptionUtility), the company header, the
    /// report notes and the client columns every report prints.
    /// Errors while reading are raised as Model.CustomException.
    /// </summary>
    public abstract class ReportBaseDAL
    {
        /// <summary>Connection to the CDSL DP database (closed; opened for each read).</summary>
        public OracleConnection currentDatabase;

        protected ReportBaseDAL(UserSC loUser)
        {
            currentDatabase = new OracleConnection("Data Source=" + loUser.DataString + ";User Id=" + loUser.LoginName
                + ";Password=" + EncryptionUtility.Decrypt(loUser.Password));
        }

        /// <summary>The client columns of tblclmast (alias c) with branch (b) and family (f) names.</summary>
        protected const string ClientColumns =
            "c.cclientboid as CCLIENTBOID, c.cclientname as CCLIENTNAME, c.cclientshname as CCLIENTSHNAME, c.cclientthname as CCLIENTTHNAME, " +
            "c.cldclientcode as CLDCLIENTCODE, c.cclientaddress1 as CCLIENTADDRESS1, c.cclientaddress2 as CCLIENTADDRESS2, c.cclientaddress3 as CCLIENTADDRESS3, " +
            "c.ccity as CCITY, c.cstate as CSTATE, c.ccountry as CCOUNTRY, c.cclientpincode as CCLIENTPINCODE, c.cclientphonefaxno as CCLIENTPHONEFAXNO, " +
            "c.citpannumber as CITPANNUMBER, c.cbranchcode as CBRANCHCODE, b.cbranchname as CBRANCHNAME, c.cfamilycode as CFAMILYCODE, f.cfamilyname as CFAMILYNAME, " +
            "c.ccustomercategory as CCUSTOMERCATEGORY, c.ccustomerstatus as CCUSTOMERSTATUS, c.ccustomersubstatus as CCUSTOMERSUBSTATUS, " +
            "c.cdpstatusdescription as CDPSTATUSDESCRIPTION ";

        /// <summary>tblclmast c with its branch and family, for firm :nfirmnumber.</summary>
        protected const string ClientTables =
            "from tblclmast c " +
            "left join tblbranch b on b.nfirmnumber = c.nfirmnumber and b.cbranchcode = c.cbranchcode " +
            "left join tblfamily f on f.nfirmnumber = c.nfirmnumber and f.cfamilycode = c.cfamilycode ";

        /// <summary>The selection of clients: firm, client range, and branch, family range or client list when given.</summary>
        protected static string ClientFilter(OracleCommand loCmd, int lnFirm, string lcFromClient, string lcToClient, string lcBranch,
            string lcFromFamily, string lcToFamily, string lcClientList)
        {
            StringBuilder lsbWhere = new StringBuilder("c.nfirmnumber = :nfirmnumber ");
            loCmd.Parameters.Add(new OracleParameter("nfirmnumber", lnFirm));
            if (!string.IsNullOrWhiteSpace(lcFromClient))
            {
                lsbWhere.Append("and c.cclientboid >= :cfromclient ");
                loCmd.Parameters.Add(new OracleParameter("cfromclient", lcFromClient.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(lcToClient))
            {
                lsbWhere.Append("and c.cclientboid <= :ctoclient ");
                loCmd.Parameters.Add(new OracleParameter("ctoclient", lcToClient.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(lcBranch))
            {
                lsbWhere.Append("and c.cbranchcode = :cbranchcode ");
                loCmd.Parameters.Add(new OracleParameter("cbranchcode", lcBranch.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(lcFromFamily))
            {
                lsbWhere.Append("and c.cfamilycode >= :cfromfamily ");
                loCmd.Parameters.Add(new OracleParameter("cfromfamily", lcFromFamily.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(lcToFamily))
            {
                lsbWhere.Append("and c.cfamilycode <= :ctofamily ");
                loCmd.Parameters.Add(new OracleParameter("ctofamily", lcToFamily.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(lcClientList))
            {
                // UDSClients: a comma-separated list of BO ids.
                string[] laClients = lcClientList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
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

        /// <summary>Order of the clients: ALPHA by name, CODE by BO id, NONE as read.</summary>
        protected static string ClientOrder(bool llAlpha, bool llCode)
        {
            if (llAlpha) return "c.cclientname, c.cclientboid";
            if (llCode) return "c.cclientboid";
            return "";
        }

        protected OracleCommand NewCommand()
        {
            OracleCommand loCmd = new OracleCommand("", currentDatabase);
            loCmd.BindByName = true;
            return loCmd;
        }

        /// <summary>Fills a table named lcTableName from the command; errors come back as CustomException.</summary>
        protected DataTable Fill(OracleCommand loCmd, string lcTableName)
        {
            DataTable ldtResult = new DataTable(lcTableName);
            try
            {
                currentDatabase.Open();
                using (OracleDataAdapter loAdapter = new OracleDataAdapter(loCmd))
                {
                    loAdapter.Fill(ldtResult);
                }
            }
            catch (Exception ex)
            {
                throw new CustomException(ex);
            }
            finally
            {
                currentDatabase.Close();
            }
            return ldtResult;
        }

        /// <summary>The notes printed under report lcReportName (table TblReportNote, column CNOTE, in line order).</summary>
        protected DataTable ReportNotes(int lnFirm, string lcReportName)
        {
            OracleCommand loCmd = NewCommand();
            loCmd.CommandText = "select n.cnote as CNOTE from tblreportnote n where n.nfirmnumber = :nfirmnumber and n.creportname = :creportname order by n.nlineno";
            loCmd.Parameters.Add(new OracleParameter("nfirmnumber", lnFirm));
            loCmd.Parameters.Add(new OracleParameter("creportname", lcReportName));
            return Fill(loCmd, "TblReportNote");
        }

        /// <summary>The company header of a firm: name, address, registration numbers and logo (pcompanylogo).</summary>
        public DataTable MobCompanyDet(int lnFirmNumber)
        {
            OracleCommand loCmd = NewCommand();
            loCmd.CommandText = "select t.ccompanyname, t.caddress1, t.caddress2, t.caddress3, t.ccity, t.cstate, t.cpin, t.citpannumber, t.ccin, " +
                                "t.ctelephone, t.cfax, t.cemail, t.cwebsite, t.bcompanylogo as pcompanylogo " +
                                "from tblcompany t where t.nfirmnumber = :nfirmnumber";
            loCmd.Parameters.Add(new OracleParameter("nfirmnumber", lnFirmNumber));
            return Fill(loCmd, "TblCompany");
        }

        /// <summary>The notes of a report as one text, one note a line; lcSeparator replaces the line break when given.</summary>
        public string GetReportsNotes(DataTable ldtNotes, string lcSeparator)
        {
            if (ldtNotes == null || !ldtNotes.Columns.Contains("CNOTE")) return "";
            string lcJoin = string.IsNullOrEmpty(lcSeparator) ? Environment.NewLine : lcSeparator;
            StringBuilder lsbNotes = new StringBuilder();
            foreach (DataRow loRow in ldtNotes.Rows)
            {
                string lcNote = Convert.ToString(loRow["CNOTE"]).TrimEnd();
                if (lcNote.Length == 0) continue;
                if (lsbNotes.Length > 0) lsbNotes.Append(lcJoin);
                lsbNotes.Append(lcNote);
            }
            return lsbNotes.ToString();
        }
    }
}
