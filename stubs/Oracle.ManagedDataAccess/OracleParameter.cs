// Stand-in for ODP.NET's OracleParameter and OracleParameterCollection (see OracleConnection.cs for
// why the Oracle client is stood in). A parameter holds its name, OracleDbType and value; the command
// hands the value on to MariaDB (OracleCommand.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleParameter : DbParameter, IDisposable
    {
        private OracleDbType mnOracleDbType = OracleDbType.Varchar2;

        public OracleParameter()
        {
        }

        public OracleParameter(string parameterName, object obj)
        {
            ParameterName = parameterName;
            // The OracleDbType stays Varchar2 here whatever the value's type, unlike ODP.NET,
            // which infers it from the value's .NET type, such as Int32 for an int.
            Value = obj;
        }

        public OracleParameter(string parameterName, OracleDbType oraType)
        {
            ParameterName = parameterName;
            OracleDbType = oraType;
        }

        public OracleParameter(string parameterName, OracleDbType oraType, int size)
            : this(parameterName, oraType)
        {
            Size = size;
        }

        public OracleParameter(string parameterName, OracleDbType oraType, ParameterDirection direction)
            : this(parameterName, oraType)
        {
            Direction = direction;
        }

        public OracleParameter(string parameterName, OracleDbType type, object obj, ParameterDirection direction)
            : this(parameterName, type, direction)
        {
            Value = obj;
        }

        public OracleDbType OracleDbType
        {
            get { return mnOracleDbType; }
            set { mnOracleDbType = value; }
        }

        public override DbType DbType
        {
            get
            {
                switch (mnOracleDbType)
                {
                    case OracleDbType.Blob: return DbType.Binary;
                    case OracleDbType.Char: return DbType.AnsiStringFixedLength;
                    case OracleDbType.NChar: return DbType.StringFixedLength;
                    case OracleDbType.Date: return DbType.Date;
                    case OracleDbType.Double: return DbType.Double;
                    case OracleDbType.Int32: return DbType.Int32;
                    case OracleDbType.Int64: return DbType.Int64;
                    // Any other OracleDbType, such as Decimal or NVarchar2, reads back as
                    // DbType.AnsiString in this stub, whereas ODP.NET gives each its matching
                    // DbType.
                    default: return DbType.AnsiString;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.Binary: mnOracleDbType = OracleDbType.Blob; break;
                    case DbType.AnsiStringFixedLength: mnOracleDbType = OracleDbType.Char; break;
                    case DbType.StringFixedLength: mnOracleDbType = OracleDbType.NChar; break;
                    case DbType.Date:
                    case DbType.DateTime: mnOracleDbType = OracleDbType.Date; break;
                    case DbType.Double: mnOracleDbType = OracleDbType.Double; break;
                    case DbType.Int32: mnOracleDbType = OracleDbType.Int32; break;
                    case DbType.Int64: mnOracleDbType = OracleDbType.Int64; break;
                    // Any other DbType, such as Decimal or String, is stored as Varchar2 in this
                    // stub, whereas ODP.NET maps them to Decimal and NVarchar2.
                    default: mnOracleDbType = OracleDbType.Varchar2; break;
                }
            }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            mnOracleDbType = OracleDbType.Varchar2;
        }

        /// <summary>
        /// Dispose does nothing in this stub, while ODP.NET releases the parameter's resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> moItems = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter paramObj)
        {
            moItems.Add(paramObj);
            return paramObj;
        }

        public OracleParameter Add(string name, object val)
        {
            return Add(new OracleParameter(name, val));
        }

        public OracleParameter Add(string name, OracleDbType dbType)
        {
            return Add(new OracleParameter(name, dbType));
        }

        public OracleParameter Add(string name, OracleDbType dbType, int size)
        {
            return Add(new OracleParameter(name, dbType, size));
        }

        public OracleParameter Add(string name, OracleDbType dbType, object val, ParameterDirection dir)
        {
            return Add(new OracleParameter(name, dbType, val, dir));
        }

        public override int Add(object value)
        {
            Add((OracleParameter)value);
            return moItems.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object loValue in values)
            {
                Add(loValue);
            }
        }

        public new OracleParameter this[int index]
        {
            get { return moItems[index]; }
            set { moItems[index] = value; }
        }

        public new OracleParameter this[string parameterName]
        {
            get { return moItems[IndexOf(parameterName)]; }
            set { moItems[IndexOf(parameterName)] = value; }
        }

        public override int Count => moItems.Count;
        public override object SyncRoot => ((ICollection)moItems).SyncRoot;
        public override void Clear() => moItems.Clear();
        public override bool Contains(object value) => moItems.Contains(value as OracleParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)moItems).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => moItems.GetEnumerator();
        public override int IndexOf(object value) => moItems.IndexOf(value as OracleParameter);
        public override void Insert(int index, object value) => moItems.Insert(index, (OracleParameter)value);
        public override void Remove(object value) => moItems.Remove(value as OracleParameter);
        public override void RemoveAt(int index) => moItems.RemoveAt(index);
        public override void RemoveAt(string parameterName) => moItems.RemoveAt(IndexOf(parameterName));

        public override int IndexOf(string parameterName)
        {
            string lcName = NameKey(parameterName);
            return moItems.FindIndex(loItem => NameKey(loItem.ParameterName) == lcName);
        }

        protected override DbParameter GetParameter(int index) => moItems[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) => moItems[index] = (OracleParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => this[parameterName] = (OracleParameter)value;

        // Oracle bind names are case-insensitive and may be given with their leading colon.
        internal static string NameKey(string tcName)
        {
            return (tcName ?? string.Empty).Trim().TrimStart(':').ToUpperInvariant();
        }
    }
}
