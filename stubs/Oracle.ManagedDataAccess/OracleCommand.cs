// Stand-in for ODP.NET's OracleCommand (see OracleConnection.cs for why the Oracle client is stood
// in). The statement text is handed to MariaDB as OracleSqlText.cs rewrites it. Bind markers take
// their parameters by name when BindByName is set, else by position in order of appearance.
// With ArrayBindCount > 0, ExecuteNonQuery runs the statement once per array element (each array
// value gives its element for that run) and returns the rows affected by all runs.
// CommandType.StoredProcedure: CommandText names the procedure (db.proc or db.package.proc) and is
// run as CALL name(...) with the parameters in the caller's order (MariaDB keeps no argument
// names for package procedures, so names are not matched); Output/InputOutput parameters pass
// through session variables and get their values back after the call; a ReturnValue parameter
// makes it a function call (SET @var = name(...)).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using MySqlConnector;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleCommand : DbCommand
    {
        private OracleConnection moConnection;
        private OracleTransaction moTransaction;
        private readonly OracleParameterCollection moParameters = new OracleParameterCollection();

        public OracleCommand()
        {
        }

        public OracleCommand(string cmdText, OracleConnection conn)
        {
            CommandText = cmdText;
            moConnection = conn;
        }

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public bool BindByName { get; set; }
        public int ArrayBindCount { get; set; }

        public new OracleConnection Connection
        {
            get { return moConnection; }
            set { moConnection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return moConnection; }
            set { moConnection = (OracleConnection)value; }
        }

        public new OracleParameterCollection Parameters => moParameters;

        protected override DbParameterCollection DbParameterCollection => moParameters;

        // The command runs in the connection's open transaction whether or not this is set, as with Oracle.
        public new OracleTransaction Transaction
        {
            get { return moTransaction; }
            set { moTransaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return moTransaction; }
            set { moTransaction = (OracleTransaction)value; }
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OracleParameter();
        }

        public override int ExecuteNonQuery()
        {
            if (ArrayBindCount <= 0)
            {
                return Run((loCommand, loSql) => loCommand.ExecuteNonQuery(), -1);
            }
            int lnRows = 0;
            for (int lnRow = 0; lnRow < ArrayBindCount; lnRow++)
            {
                lnRows += Run((loCommand, loSql) => loCommand.ExecuteNonQuery(), lnRow);
            }
            return lnRows;
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader loReader = ExecuteDbDataReader(CommandBehavior.Default))
            {
                return loReader.Read() && loReader.FieldCount > 0 ? loReader.GetValue(0) : null;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Run((loCommand, loSql) => new OracleDataReader(loCommand.ExecuteReader(behavior), loSql), -1);
        }

        // Builds the MariaDB command for one run (tnRow: the array element, or -1) and runs it.
        private T Run<T>(Func<MySqlCommand, OracleSqlText, T> toRun, int tnRow)
        {
            if (moConnection == null || moConnection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Connection must be open for this operation");
            }
            if (CommandType == CommandType.StoredProcedure)
            {
                return RunProcedure(toRun, tnRow);
            }
            if (CommandType != CommandType.Text)
            {
                throw new NotSupportedException("The database stand-in runs CommandType.Text and StoredProcedure only");
            }
            OracleSqlText loSql = OracleSqlText.Rewrite(CommandText, moConnection.gcOracleUser);
            // CommandTimeout 0 waits without limit, as with Oracle.
            var loCommand = new MySqlCommand(loSql.gcText, moConnection.moInner) { CommandTimeout = CommandTimeout };
            for (int lnMarker = 0; lnMarker < loSql.gaNames.Count; lnMarker++)
            {
                OracleParameter loParameter = null;
                if (BindByName)
                {
                    int lnIndex = moParameters.IndexOf(loSql.gaNames[lnMarker]);
                    loParameter = lnIndex >= 0 ? moParameters[lnIndex] : null;
                }
                else if (lnMarker < moParameters.Count)
                {
                    loParameter = moParameters[lnMarker];
                }
                if (loParameter == null)
                {
                    throw new OracleException(1008, "not all variables bound", null);
                }
                loCommand.Parameters.AddWithValue("@p" + lnMarker, BindValue(loParameter, tnRow, loSql.gaSubscripts[lnMarker]));
            }
            try
            {
                return toRun(loCommand, loSql);
            }
            catch (MySqlException ex)
            {
                throw OracleException.FromMariaDb(ex, false);
            }
        }

        // A stored procedure call: inputs bound as @pN, outputs through the session variables @oN.
        private T RunProcedure<T>(Func<MySqlCommand, OracleSqlText, T> toRun, int tnRow)
        {
            var loArgs = new List<string>();
            var loOutputs = new List<int>();
            string lcReturn = null;
            var loCommand = new MySqlCommand { Connection = moConnection.moInner, CommandTimeout = CommandTimeout };
            var loSet = new List<string>();
            for (int i = 0; i < moParameters.Count; i++)
            {
                OracleParameter loParameter = moParameters[i];
                if (loParameter.Direction != ParameterDirection.Input)
                {
                    loOutputs.Add(i);
                }
                if (loParameter.Direction == ParameterDirection.ReturnValue)
                {
                    lcReturn = "@o" + i;
                    continue;
                }
                if (loParameter.Direction != ParameterDirection.Output)
                {
                    loCommand.Parameters.AddWithValue("@p" + i, BindValue(loParameter, tnRow, 0));
                }
                if (loParameter.Direction == ParameterDirection.Input)
                {
                    loArgs.Add("@p" + i);
                    continue;
                }
                loSet.Add("@o" + i + " = " + (loParameter.Direction == ParameterDirection.InputOutput ? "@p" + i : "NULL"));
                loArgs.Add("@o" + i);
            }
            string lcCall = CommandText.Trim() + "(" + string.Join(", ", loArgs) + ")";
            loCommand.CommandText = (loSet.Count > 0 ? "SET " + string.Join(", ", loSet) + "; " : "")
                + (lcReturn != null ? "SET " + lcReturn + " = " + lcCall : "CALL " + lcCall);
            OracleSqlText loSql = OracleSqlText.Rewrite(string.Empty, moConnection.gcOracleUser);
            try
            {
                T loResult = toRun(loCommand, loSql);
                if (loOutputs.Count > 0 && !(loResult is DbDataReader))
                {
                    var loRead = new MySqlCommand("SELECT " + string.Join(", ", loOutputs.ConvertAll(i => "@o" + i)), moConnection.moInner);
                    using (MySqlDataReader loReader = loRead.ExecuteReader())
                    {
                        loReader.Read();
                        for (int j = 0; j < loOutputs.Count; j++)
                        {
                            object loValue = loReader.GetValue(j);
                            moParameters[loOutputs[j]].Value = loValue is long || loValue is ulong || loValue is int || loValue is double
                                ? Convert.ToDecimal(loValue) : loValue;
                        }
                    }
                }
                return loResult;
            }
            catch (MySqlException ex)
            {
                throw OracleException.FromMariaDb(ex, false);
            }
        }

        private static object BindValue(OracleParameter toParameter, int tnRow, int tnSubscript)
        {
            object loValue = toParameter.Value;
            if (loValue is Array loArray && !(loValue is byte[]))
            {
                if (tnRow >= 0)
                {
                    loValue = loArray.GetValue(tnRow);
                }
                else if (tnSubscript > 0)
                {
                    loValue = loArray.GetValue(tnSubscript - 1);
                }
            }
            if (loValue == null || (loValue is string lcText && lcText.Length == 0))
            {
                // Oracle holds an empty string as NULL.
                return DBNull.Value;
            }
            bool llCharacter = toParameter.OracleDbType == OracleDbType.Char || toParameter.OracleDbType == OracleDbType.NChar
                || toParameter.OracleDbType == OracleDbType.Varchar2 || toParameter.OracleDbType == OracleDbType.Long;
            if (llCharacter && (loValue is int || loValue is long || loValue is short || loValue is decimal || loValue is double || loValue is float))
            {
                // A number bound as a character type is compared as text, as Oracle does.
                return Convert.ToString(loValue, CultureInfo.InvariantCulture);
            }
            return loValue;
        }
    }
}
