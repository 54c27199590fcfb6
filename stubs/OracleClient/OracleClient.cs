// Stand-in for System.Data.OracleClient: that assembly needs Oracle's native OCI client (libclntsh),
// which no registry serves. Only the types and members that the libraries call, each handing the
// work to MariaDB through MySqlConnector with sql_mode=ORACLE. The connection string is a
// MySqlConnector one (Data Source, Port, User Id, Password, Database).
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public enum OracleType
    {
        Char = 3,
        DateTime = 6,
        Number = 13,
        NVarChar = 14,
        VarChar = 22,
        Int32 = 28,
    }

    /// <summary>
    /// Unlike the real OracleConnection, this class implements neither IDbConnection nor
    /// IDisposable, so it cannot be used in a using statement.
    /// </summary>
    public sealed class OracleConnection
    {
        internal readonly MySqlConnection Inner;

        public OracleConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
            new MySqlCommand("SET SESSION sql_mode='ORACLE'", Inner).ExecuteNonQuery();
        }

        public void Close()
        {
            Inner.Close();
        }
    }

    public sealed class OracleParameter : IDataParameter
    {
        internal readonly MySqlParameter Inner;

        public OracleParameter(string name, OracleType oracleType, int size)
        {
            Inner = new MySqlParameter(name, ToMySqlType(oracleType), size);
        }

        private static MySqlDbType ToMySqlType(OracleType type)
        {
            switch (type)
            {
                case OracleType.DateTime: return MySqlDbType.DateTime;
                case OracleType.Number: return MySqlDbType.Decimal;
                case OracleType.Int32: return MySqlDbType.Int32;
                default: return MySqlDbType.VarChar;
            }
        }

        public object Value
        {
            get { return Inner.Value; }
            // SqlTypes nulls (DBHelper passes SqlDateTime.Null for a null date) go to the server as NULL.
            set { Inner.Value = value is INullable && ((INullable)value).IsNull ? DBNull.Value : value; }
        }

        public ParameterDirection Direction
        {
            get { return Inner.Direction; }
            set { Inner.Direction = value; }
        }

        public string ParameterName
        {
            get { return Inner.ParameterName; }
            set { Inner.ParameterName = value; }
        }

        public DbType DbType { get { return Inner.DbType; } set { Inner.DbType = value; } }
        public bool IsNullable { get { return Inner.IsNullable; } }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
    }

    public sealed class OracleCommand
    {
        internal readonly MySqlCommand Inner;
        private readonly List<OracleParameter> _parameters = new List<OracleParameter>();

        public OracleCommand(string commandText, OracleConnection connection)
        {
            Inner = new MySqlCommand(commandText, connection.Inner);
        }

        public CommandType CommandType
        {
            get { return Inner.CommandType; }
            set { Inner.CommandType = value; }
        }

        /// <summary>
        /// A plain List takes the place of OracleParameterCollection, so Add returns nothing here
        /// instead of the added parameter, and there is no lookup by parameter name.
        /// </summary>
        public List<OracleParameter> Parameters
        {
            get { return _parameters; }
        }

        internal MySqlCommand Prepared()
        {
            Inner.Parameters.Clear();
            foreach (OracleParameter p in _parameters)
                Inner.Parameters.Add(p.Inner);
            return Inner;
        }

        public int ExecuteNonQuery()
        {
            return Prepared().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Prepared().ExecuteScalar();
        }

        public OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OracleDataReader(Prepared().ExecuteReader(behavior));
        }
    }

    /// <summary>Reads the rows of a MySqlDataReader.</summary>
    public sealed class OracleDataReader : System.Data.Common.DbDataReader
    {
        private readonly MySqlDataReader _inner;

        internal OracleDataReader(MySqlDataReader inner)
        {
            _inner = inner;
        }

        public override int Depth => _inner.Depth;
        public override int FieldCount => _inner.FieldCount;
        public override bool HasRows => _inner.HasRows;
        public override bool IsClosed => _inner.IsClosed;
        public override int RecordsAffected => _inner.RecordsAffected;
        public override object this[int ordinal] => _inner[ordinal];
        public override object this[string name] => _inner[name];
        public override bool Read() => _inner.Read();
        public override bool NextResult() => _inner.NextResult();
        public override void Close() => _inner.Close();
        public override string GetName(int ordinal) => _inner.GetName(ordinal);
        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);
        public override Type GetFieldType(int ordinal) => _inner.GetFieldType(ordinal);
        public override object GetValue(int ordinal) => _inner.GetValue(ordinal);
        public override int GetValues(object[] values) => _inner.GetValues(values);
        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);
        public override bool GetBoolean(int ordinal) => _inner.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => _inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _inner.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override DateTime GetDateTime(int ordinal) => _inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => _inner.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => _inner.GetDouble(ordinal);
        public override float GetFloat(int ordinal) => _inner.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => _inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => _inner.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => _inner.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => _inner.GetInt64(ordinal);
        public override string GetString(int ordinal) => _inner.GetString(ordinal);
        public override System.Collections.IEnumerator GetEnumerator() => new System.Data.Common.DbEnumerator(this);
    }

    public sealed class OracleDataAdapter
    {
        public OracleCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            return new MySqlDataAdapter(SelectCommand.Prepared()).Fill(dataSet);
        }
    }
}
