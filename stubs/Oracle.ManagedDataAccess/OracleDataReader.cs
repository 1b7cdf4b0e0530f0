// Part of the ODP.NET stand-in (see OracleConnection.cs): the rows of a MariaDB result as ODP.NET
// gives them. Integer and floating columns read as decimal (Oracle NUMBER), SMALLINT as Int16 (ODP.NET's
// type for NUMBER(4)), and column names are
// upper case unless the statement wrote them in double quotes (Oracle folds unquoted names).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Oracle.ManagedDataAccess.Client
{
    internal sealed class OracleDataReader : DbDataReader
    {
        private readonly MySqlDataReader moInner;
        private readonly OracleSqlText moSql;

        internal OracleDataReader(MySqlDataReader toInner, OracleSqlText toSql)
        {
            moInner = toInner;
            moSql = toSql;
        }

        private static bool IsNumber(Type toType)
        {
            return toType == typeof(sbyte) || toType == typeof(byte) || toType == typeof(ushort)
                || toType == typeof(int) || toType == typeof(uint) || toType == typeof(long) || toType == typeof(ulong)
                || toType == typeof(float) || toType == typeof(double);
        }

        public override Type GetFieldType(int ordinal)
        {
            Type loType = moInner.GetFieldType(ordinal);
            return IsNumber(loType) ? typeof(decimal) : loType;
        }

        public override object GetValue(int ordinal)
        {
            object loValue = moInner.GetValue(ordinal);
            return loValue != null && !(loValue is DBNull) && IsNumber(loValue.GetType()) ? Convert.ToDecimal(loValue) : loValue;
        }

        public override int GetValues(object[] values)
        {
            int lnCount = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < lnCount; i++)
            {
                values[i] = GetValue(i);
            }
            return lnCount;
        }

        public override string GetName(int ordinal)
        {
            string lcName = moInner.GetName(ordinal);
            return moSql.gaQuoted.Contains(lcName) ? lcName : lcName.ToUpperInvariant();
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
            {
                if (GetName(i) == name)
                {
                    return i;
                }
            }
            for (int i = 0; i < FieldCount; i++)
            {
                if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            throw new IndexOutOfRangeException("Column " + name + " not found");
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => moInner.Depth;
        public override int FieldCount => moInner.FieldCount;
        public override bool HasRows => moInner.HasRows;
        public override bool IsClosed => moInner.IsClosed;
        public override int RecordsAffected => moInner.RecordsAffected;
        public override bool Read() => moInner.Read();
        public override bool NextResult() => moInner.NextResult();
        public override void Close() => moInner.Close();
        /// <summary>
        /// GetSchemaTable passes on MariaDB's schema table unchanged, so its column names and data
        /// types are not folded to upper case or turned into decimal as GetName and GetFieldType
        /// turn them. With ODP.NET, the schema matches what the reader reports.
        /// </summary>
        public override DataTable GetSchemaTable() => moInner.GetSchemaTable();
        public override bool IsDBNull(int ordinal) => moInner.IsDBNull(ordinal);
        /// <summary>
        /// This gives MariaDB's type name, such as BIGINT or VARCHAR. ODP.NET gives Oracle's type
        /// name, such as NUMBER or Varchar2.
        /// </summary>
        public override string GetDataTypeName(int ordinal) => moInner.GetDataTypeName(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => moInner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => moInner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal));
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));
        public override Guid GetGuid(int ordinal) => moInner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal));

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                moInner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
