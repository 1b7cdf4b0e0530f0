// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data.Database (Enterprise Library Data is not
// served for this build). Only the members the code calls: stored procedure commands, in/out
// parameters, ExecuteNonQuery with or without a transaction, and reading a parameter back.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string connectionString;

        protected Database(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentException("The connection string is empty.", "connectionString");
            this.connectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return connectionString; }
        }

        /// <summary>A new, closed connection to this database.</summary>
        public abstract DbConnection CreateConnection();

        protected abstract DbCommand CreateCommand();

        public virtual DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            if (string.IsNullOrEmpty(storedProcedureName)) throw new ArgumentException("The procedure name is empty.", "storedProcedureName");
            DbCommand command = CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = storedProcedureName;
            return command;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, 0, ParameterDirection.Input, value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, size, ParameterDirection.Output, DBNull.Value);
        }

        protected virtual void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction, object value)
        {
            if (command == null) throw new ArgumentNullException("command");
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            if (size > 0) parameter.Size = size;
            parameter.Direction = direction;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public virtual object GetParameterValue(DbCommand command, string name)
        {
            if (command == null) throw new ArgumentNullException("command");
            return command.Parameters[name].Value;
        }

        /// <summary>Runs the command on a connection of its own, opened and closed here.</summary>
        public virtual int ExecuteNonQuery(DbCommand command)
        {
            if (command == null) throw new ArgumentNullException("command");
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                try
                {
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    command.Connection = null;
                }
            }
        }

        /// <summary>Runs the command inside the caller's transaction, on the transaction's connection.</summary>
        public virtual int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            if (command == null) throw new ArgumentNullException("command");
            if (transaction == null) throw new ArgumentNullException("transaction");
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteNonQuery();
        }
    }
}
