/*
 * Runs SQL text and stored procedures against SQL Server or Oracle through one static entry point.
 * It picks SQLConnect or OracleConnect from the DBType setting, and the execution methods send any
 * value other than MSSQL down the Oracle path. Every member is static, so all callers in the
 * process share one connection string, one XML path and query ID, one parameter list per provider
 * and one ErrorMessage. Query methods without a string argument load their SQL from the XML file
 * by QueryID and fill it from Parameters. Procedure methods send the list built by InitParameters
 * and AddParameter. Each call creates a fresh connector, and database failures set ErrorMessage
 * before they are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Xml;

namespace TELLALIO.ApplicationFrameWork
{
    public static class DBHelper
    {
        #region SQL Properties

        /// <summary>
        /// Holds the SQL Server parameters that RunProcedure and OutRunProcedure send when DBType
        /// is MSSQL. Assigning it replaces the list that AddParameter appends to.
        /// </summary>
        public static List<SqlParameter> SqlParameters
        {
            get { return _pSqlParameters; }
            set { _pSqlParameters = value; }
        }

        /// <summary>
        /// Must run before the first AddParameter or RunProcedure call, because both lists start
        /// out null. It resets both provider lists whatever DBType is. Apart from assigning
        /// SqlParameters, nothing else empties them, so parameters pile up across calls until this
        /// runs again.
        /// </summary>
        public static void InitParameters()
        {
            _pSqlParameters = new List<SqlParameter>();
            _pOraParameters = new List<OracleParameter>();
        }

        /// <summary>
        /// Appends one input parameter to the list for the current DBType. dbType must be a boxed
        /// SqlDbType for MSSQL or a boxed OracleType for Oracle, because it is unboxed by a direct
        /// cast. Its upper-cased enum name then picks the date handling below. A DBType that is
        /// neither MSSQL nor Oracle adds nothing.
        /// </summary>
        public static void AddParameter(string parameterName, Object dbType, int size, Object value)
        {
            if (_DBType == DBType.MSSQL)
            {
                SqlParameter loPrameter = new SqlParameter(parameterName, (System.Data.SqlDbType)dbType, size);

                _pSqlParameters.Add(loPrameter);

                // SqlDbType.DateTime and SqlDbType.Date give the names DATETIME and DATE. Every
                // other type stores value unchanged, null included.
                switch (dbType.ToString().ToUpper())
                {
                    case "DATETIME":
                        // A null date becomes SqlDateTime.Null rather than a null reference. The
                        // return ends the method, which has the same effect as break because
                        // nothing follows the switch.
                        if (value == null)
                        {
                            _pSqlParameters[_pSqlParameters.Count - 1].Value = System.Data.SqlTypes.SqlDateTime.Null;
                            return ;
                        }
                        else
                        {
                            // A value longer than 7 characters that is not a DateTime is read as
                            // yyyyMMdd from its first 8 characters. For example, "20240315" gives
                            // 2024-03-15. Non-digits make int.Parse throw.
                            if (!(value is DateTime) && value.ToString().Trim().Length > 7)
                            {
                                _pSqlParameters[_pSqlParameters.Count - 1].Value = new DateTime(int.Parse(value.ToString().Substring(0, 4)), int.Parse(value.ToString().Substring(4, 2)), int.Parse(value.ToString().Substring(6, 2)));
                            }
                            else
                            {
                                // A DateTime, and values of 7 characters or fewer, are passed through
                                // as given.
                                _pSqlParameters[_pSqlParameters.Count - 1].Value = value;
                            }
                        }
                        break;
                    case "DATE":
                        // Marked nullable here, unlike in the DATETIME case. The value handling
                        // below is the same, so "20240315" again becomes 2024-03-15.
                        loPrameter.IsNullable = true;

                        if (value == null)
                        {
                            _pSqlParameters[_pSqlParameters.Count - 1].Value = System.Data.SqlTypes.SqlDateTime.Null;
                        }
                        else
                        {
                            if (!(value is DateTime) && value.ToString().Trim().Length > 7)
                            {

                                _pSqlParameters[_pSqlParameters.Count - 1].Value = new DateTime(int.Parse(value.ToString().Substring(0, 4)), int.Parse(value.ToString().Substring(4, 2)), int.Parse(value.ToString().Substring(6, 2)));
                            }
                            else
                            {
                                _pSqlParameters[_pSqlParameters.Count - 1].Value = value;
                            }
                        }
                        break;

                    default:
                        _pSqlParameters[_pSqlParameters.Count - 1].Value = value;
                        break;
                }
            }
            else if (_DBType == DBType.Oracle)
            {
                // Mirrors the SQL Server branch, except that the DATE case does not mark the
                // parameter nullable.
                _pOraParameters.Add(new OracleParameter(parameterName, (System.Data.OracleClient.OracleType)dbType, size));

                switch (dbType.ToString().ToUpper())
                {
                    case "DATETIME":
                        if (value == null)
                        {
                            _pOraParameters[_pOraParameters.Count - 1].Value = System.Data.SqlTypes.SqlDateTime.Null;
                            return ;
                        }
                        else
                        {
                            if (!(value is DateTime) && value.ToString().Trim().Length > 7)
                            {
                                _pOraParameters[_pOraParameters.Count - 1].Value = new DateTime(int.Parse(value.ToString().Substring(0, 4)), int.Parse(value.ToString().Substring(4, 2)), int.Parse(value.ToString().Substring(6, 2)));
                            }
                            else
                            {
                                _pOraParameters[_pOraParameters.Count - 1].Value = value;
                            }
                        }
                        break;
                    case "DATE":
                        if (value == null)
                        {
                            _pOraParameters[_pOraParameters.Count - 1].Value = System.Data.SqlTypes.SqlDateTime.Null;
                        }
                        else
                        {
                            if (!(value is DateTime) && value.ToString().Trim().Length > 7)
                            {
                                _pOraParameters[_pOraParameters.Count - 1].Value = new DateTime(int.Parse(value.ToString().Substring(0, 4)), int.Parse(value.ToString().Substring(4, 2)), int.Parse(value.ToString().Substring(6, 2)));
                            }
                            else
                            {
                                _pOraParameters[_pOraParameters.Count - 1].Value = value;
                            }
                        }
                        break;

                    default:
                        _pOraParameters[_pOraParameters.Count - 1].Value = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Appends a parameter whose Direction is always Output, so a stored procedure can write a
        /// value back for OutRunProcedure to read by its position in the list. Only DATETIME gets
        /// date handling here. In that case value must not be null, because value.ToString() is
        /// called before any null test.
        /// </summary>
        public static void AddParameter(string parameterName, Object dbType, int size, Object value, bool IsOutput)
        {
            if (_DBType == DBType.MSSQL)
            {
                _pSqlParameters.Add(new SqlParameter(parameterName, (System.Data.SqlDbType)dbType, size));

                switch (dbType.ToString().ToUpper())
                {
                    case "DATETIME":
                        // A value that is not a DateTime and has 8 or more characters, such as
                        // "20240315", becomes 2024-03-15. A value whose trimmed text is shorter
                        // than 7 characters, including an empty string, stores null.
                        if (!(value is DateTime) && value.ToString().Trim().Length > 7)
                        {
                            _pSqlParameters[_pSqlParameters.Count - 1].Value = new DateTime(int.Parse(value.ToString().Substring(0, 4)), int.Parse(value.ToString().Substring(4, 2)), int.Parse(value.ToString().Substring(6, 2)));
                        }
                        else
                        {
                            // A DateTime, or a length of exactly 7, matches neither test, so Value is
                            // left unset.
                            if (value.ToString().Trim().Length < 7)
                                _pSqlParameters[_pSqlParameters.Count - 1].Value = null;
                        }
                        break;

                    default:
                        _pSqlParameters[_pSqlParameters.Count - 1].Value = value;
                        break;
                }

                // Set after the switch, so every parameter added here is Output whichever branch
                // ran.
                _pSqlParameters[_pSqlParameters.Count - 1].Direction = ParameterDirection.Output;
            }
            else if (_DBType == DBType.Oracle)
            {
                _pOraParameters.Add(new OracleParameter(parameterName, (OracleType)dbType, size));

                switch (dbType.ToString().ToUpper())
                {
                    case "DATETIME":
                        // Here a DateTime, or text of 7 or fewer characters, is stored as given.
                        // The SQL Server branch instead stores null for short text.
                        if (!(value is DateTime) && value.ToString().Trim().Length > 7)
                        {
                            _pOraParameters[_pOraParameters.Count - 1].Value = new DateTime(int.Parse(value.ToString().Substring(0, 4)), int.Parse(value.ToString().Substring(4, 2)), int.Parse(value.ToString().Substring(6, 2)));
                        }
                        else
                        {
                            _pOraParameters[_pOraParameters.Count - 1].Value = value;
                        }
                        break;

                    default:
                        _pOraParameters[_pOraParameters.Count - 1].Value = value;
                        break;
                }

                _pOraParameters[_pOraParameters.Count - 1].Direction = ParameterDirection.Output;
            }
        }
        /// <summary>
        /// Handed to each new SQLConnect or OracleConnect. Set it before any query or procedure
        /// call.
        /// </summary>
        private static string _strConnectString = string.Empty;

        public static string QueryString
        {
            get { return _strQueryString; }
            set { _strQueryString = value; }
        }
        public static string ErrorMessage
        {
            get { return _strErrorMessage; }
            set { _strErrorMessage = value; }
        }

        /// <summary>
        /// Defaults to MSSQL. The execution methods test only for MSSQL, while AddParameter adds a
        /// parameter only for exactly MSSQL or Oracle.
        /// </summary>
        private static DBType _DBType = DBType.MSSQL;

        public static DBType DBType
        {
            get { return _DBType; }
            set { _DBType = value; }
        }
        /// <summary>
        /// Path of the XML file that the parameterless query methods load again on every call.
        /// Nothing from it is cached.
        /// </summary>
        private static string _strXMLPath = string.Empty;

        public static string XMLPath
        {
            get { return _strXMLPath; }
            set { _strXMLPath = value; }
        }
        /// <summary>
        /// Selects which entry of the XML file the parameterless query methods run.
        /// </summary>
        private static string _strQueryID = string.Empty;

        public static string QueryID
        {
            get { return _strQueryID; }
            set { _strQueryID = value; }
        }
        /// <summary>
        /// Cleared at the start of each XML-driven query method and set by GetQueryString or by any
        /// caught exception. The procedure methods and the string-argument methods only set it on
        /// failure, so a message from an earlier call can remain after a later success.
        /// </summary>
        private static string _strErrorMessage = string.Empty;
        private static string _strQueryString = string.Empty;

        public static string ConnectString
        {
            get { return _strConnectString; }
            set { _strConnectString = value; }
        }

        /// <summary>
        /// Values for the XML query's parameters, matched to the entry's parameter names by
        /// position. They are plain strings quoted into the SQL text, not bound as database
        /// parameters.
        /// </summary>
        private static List<string> _lstParams = new List<string>();
        public static List<string> Parameters
        {
            get { return _lstParams; }
            set { _lstParams = value; }
        }
        private static List<SqlParameter> _pSqlParameters = null;
        private static List<OracleParameter> _pOraParameters = null;
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the given SQL text and returns whatever the connector's ExectQuery returns, which
        /// on Oracle is the affected row count. The argument shadows the static QueryString
        /// property, so this overload leaves that property unchanged, and ErrorMessage is not
        /// cleared first.
        /// </summary>
        public static int ExecuteQuery(string QueryString)
        {
            try
            {
                if (DBType == DBType.MSSQL )
                {
                    SQLConnect oSQL = new SQLConnect();
                    oSQL.SetConnectString(ConnectString);

                    return oSQL.ExectQuery(QueryString, false);
                }
                else
                {
                    OracleConnect oORA = new OracleConnect();
                    oORA.SetConnectString(ConnectString);

                    return oORA.ExectQuery(QueryString, false);
                }
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
        }
        /// <summary>
        /// Loads the SQL named by QueryID from XMLPath, fills it from Parameters, stores it in
        /// QueryString and runs it. A result of -1 means GetQueryString reported an error; any
        /// other result comes from the connector.
        /// </summary>
        public static int ExecuteQuery()
        {
            // Cleared first, so a message left by an earlier call does not make the check below
            // return -1.
            ErrorMessage = string.Empty;
            
            QueryString = GetQueryString(XMLPath, QueryID);

            // GetQueryString reports a parameter-count mismatch, and a file it cannot read. A
            // missing query ID produces an empty query instead, which reaches the database.
            if (ErrorMessage.Length > 0)
                return -1;

            try
            {
                if (DBType == DBType.MSSQL)
                {
                    SQLConnect oSQL = new SQLConnect();
                    oSQL.SetConnectString(ConnectString);

                    return oSQL.ExectQuery(QueryString, false);
                }
                else
                {
                    OracleConnect oORA = new OracleConnect();
                    oORA.SetConnectString(ConnectString);

                    return oORA.ExectQuery(QueryString, false);
                }
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
            
        }

        /// <summary>
        /// Uses the same XML lookup as ExecuteQuery but returns the filled DataSet. It returns null
        /// when GetQueryString reported an error.
        /// </summary>
        public static DataSet ExecuteQueryDataSet()
        {
            ErrorMessage = string.Empty;

            QueryString = GetQueryString(XMLPath, QueryID);

            if (ErrorMessage.Length > 0)
                return null;

            DataSet lds = null;
            try
            {
                if (DBType == DBType.MSSQL)
                {
                    SQLConnect oSQL = new SQLConnect();
                    oSQL.SetConnectString(ConnectString);
                    lds = oSQL.ExectDataSetQuery(QueryString);

                }
                else
                {
                    OracleConnect oORA = new OracleConnect();
                    oORA.SetConnectString(ConnectString);
                    lds = oORA.ExectDataSetQuery(QueryString);

                }

                return lds;
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
            finally
            {
                // Clearing the local after the return value has been taken does not change what
                // the caller receives.
                lds = null;
            }
        }
        /// <summary>
        /// Runs the given text directly. QueryString and ErrorMessage stay as they were unless the
        /// call fails.
        /// </summary>
        public static DataSet ExecuteQueryDataSet(string QueryString)
        {
            DataSet lds = null;
            try
            {
                if (DBType == DBType.MSSQL)
                {
                    SQLConnect oSQL = new SQLConnect();
                    oSQL.SetConnectString(ConnectString);
                    lds = oSQL.ExectDataSetQuery(QueryString);
                }
                else
                {
                    OracleConnect oORA = new OracleConnect();
                    oORA.SetConnectString(ConnectString);
                    lds = oORA.ExectDataSetQuery(QueryString);
                }

                return lds;
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
            finally
            {
                lds = null;
            }
        }

        /// <summary>
        /// Returns only the first table of the result of the XML-loaded query, or null when
        /// GetQueryString reported an error.
        /// </summary>
        public static DataTable ExecuteQueryTable()
        {
            ErrorMessage = string.Empty;

            QueryString = GetQueryString(XMLPath, QueryID);

            if (ErrorMessage.Length > 0)
                return null;

            DataSet lds = null;
            try
            {
                if (DBType == DBType.MSSQL)
                {
                    SQLConnect oSQL = new SQLConnect();
                    oSQL.SetConnectString(ConnectString);
                    lds = oSQL.ExectDataSetQuery(QueryString);
                }
                else
                {
                    OracleConnect oORA = new OracleConnect();
                    oORA.SetConnectString(ConnectString);
                    lds = oORA.ExectDataSetQuery(QueryString);
                }

                // A statement that yields no result set leaves the DataSet without tables, so
                // Tables[0] throws. The exception is caught, recorded in ErrorMessage and
                // rethrown, whereas RunProcedure returns null in that case.
                return lds.Tables[0];
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
            finally
            {
                lds = null;
            }
        }
        public static DataTable ExecuteQueryTable(string QueryString)
        {
            DataSet lds = null;
            try
            {
                if (DBType == DBType.MSSQL)
                {
                    SQLConnect oSQL = new SQLConnect();
                    oSQL.SetConnectString(ConnectString);
                    lds = oSQL.ExectDataSetQuery(QueryString);
                }
                else
                {
                    OracleConnect oORA = new OracleConnect();
                    oORA.SetConnectString(ConnectString);
                    lds = oORA.ExectDataSetQuery(QueryString);
                }

                return lds.Tables[0];
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
            finally
            {
                lds = null;
            }
        }
        #endregion
        #region Method

        /// <summary>
        /// XML에서 쿼리 내용 가져오기
        /// </summary>
        /// <param name="QueryPath"></param>
        /// <param name="QueryID"></param>
        /// <returns></returns>
        private static string GetQueryString(string QueryPath, string QueryID)
        {
            // Reads the whole XML file on each call and returns the query text of the first entry
            // whose queryid matches. Every failure is caught here and reported only through
            // ErrorMessage. The return value is then whatever text had been found so far, which is
            // empty unless a matching entry was reached.
            XmlDocument lXmlDocument = new XmlDocument();
            // With no resolver, external references named in the file, such as a DTD, are not
            // fetched during Load.
            lXmlDocument.XmlResolver = null;
            XmlNode loXmlNode = null;
            string lQuery = string.Empty;

            try
            {
                lXmlDocument.Load(QueryPath);
                // Only the first queryxml element is searched. If the file has none, lNodes[0] is
                // null, so the loop condition throws and the catch records the message.
                XmlNodeList lNodes = lXmlDocument.GetElementsByTagName("queryxml");
                for (int ix = 0; ix < lNodes[0].ChildNodes.Count; ix++)
                {
                    loXmlNode = lNodes[0].ChildNodes[ix];

                    // Query IDs are compared case-insensitively. Every child must carry a queryid
                    // attribute, or this line throws and the catch sets ErrorMessage.
                    if (loXmlNode.Attributes.GetNamedItem("queryid").Value.ToUpper() == QueryID.ToUpper())
                    {
                        // An entry's first child holds the SQL text, and its second child lists
                        // the parameter names, one per child node. An entry with fewer than two
                        // children makes the next line throw, and the catch records the message.
                        lQuery = loXmlNode.ChildNodes[0].InnerText;

                        // When the entry lists no parameter names, Parameters is ignored and the
                        // text is returned as stored.
                        if (loXmlNode.ChildNodes[1].ChildNodes.Count > 0)
                        {
                            // On a count mismatch the loop stops with lQuery still holding the
                            // unfilled text. Callers see the error only through ErrorMessage.
                            if (Parameters.Count != loXmlNode.ChildNodes[1].ChildNodes.Count)
                            {
                                ErrorMessage = "Parameter갯수가 틀립니다.";
                                break;
                            }

                            string[] lNames = new string[Parameters.Count];
                            string[] lValues = new string[Parameters.Count];

                            for (int ifor = 0; ifor < Parameters.Count; ifor++)
                            {
                                lNames[ifor] = loXmlNode.ChildNodes[1].ChildNodes[ifor].InnerText;
                                // Each value has any single quote inside it doubled, then is
                                // wrapped in single quotes and followed by a space. For example,
                                // it's becomes 'it''s' followed by a space. The nth name child is
                                // paired with Parameters[n].
                                lValues[ifor] = string.Format("'{0}' ", Parameters[ifor].Replace("'", "''"));
                            }

                            lQuery = ReplacePlaceholders(lQuery, lNames, lValues);
                        }
                        break;
                    }
                }

            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
            }

            return lQuery;
        }

        /// <summary>
        /// 쿼리의 파라메터 자리를 한 번에 값으로 바꾼다 (넣은 값은 다시 검색하지 않는다)
        /// </summary>
        private static string ReplacePlaceholders(string query, string[] names, string[] values)
        {
            // Walks the query once from left to right. At each step it finds the earliest
            // occurrence, at or after pos, of any name. It copies the text before that name,
            // appends the name's value and moves pos past the name. Once no name remains, it
            // copies the rest unchanged. Example: query WHERE A=@a AND B=@b, names [@b, @a],
            // values [2, 1]. @a at index 8 comes first, so pos becomes 10. @b follows at 17, so
            // pos becomes 19, the end. The result is WHERE A=1 AND B=2.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int pos = 0;

            while (pos < query.Length)
            {
                int bestName = -1;
                int bestIndex = -1;

                for (int i = 0; i < names.Length; i++)
                {
                    // An empty name would be found at pos itself and would move pos forward by
                    // nothing, so the loop would never end. Such names are skipped.
                    if (string.IsNullOrEmpty(names[i]))
                        continue;

                    int idx = query.IndexOf(names[i], pos, StringComparison.Ordinal);
                    // The strict less-than keeps the earlier-listed name when two names start at
                    // the same index. For overlapping names such as @id and @id2, the order of the
                    // list decides which one is taken.
                    if (idx >= 0 && (bestIndex < 0 || idx < bestIndex))
                    {
                        bestIndex = idx;
                        bestName = i;
                    }
                }

                if (bestName < 0)
                {
                    sb.Append(query, pos, query.Length - pos);
                    break;
                }

                sb.Append(query, pos, bestIndex - pos);
                sb.Append(values[bestName]);
                pos = bestIndex + names[bestName].Length;
            }

            return sb.ToString();
        }
        #endregion

        #region Run Procedure

        /// <summary>
        /// Runs a stored procedure with the current provider's parameter list and returns its first
        /// result table, or null when the procedure returns no result set. An empty list selects
        /// the connector overload that takes no parameters. The list is read as it is, so
        /// InitParameters must have created it, and it is not cleared afterwards.
        /// </summary>
        public static DataTable RunProcedure(string procedure)
        {
             DataSet dataSet = null;
            try
            {


                if (DBType == DBType.MSSQL)
                {
                    SQLConnect sqlconect = new SQLConnect();


                    sqlconect.SetConnectString(ConnectString);
                    if (_pSqlParameters.Count == 0)
                    {
                        dataSet = sqlconect.RunProcedure(procedure);
                    }
                    else
                    {
                        dataSet = sqlconect.RunProcedure(procedure, _pSqlParameters.ToArray());
                    }
                }
                else
                {
                    OracleConnect sqlconect = new OracleConnect();
                    sqlconect.SetConnectString(ConnectString);
                    if (_pOraParameters.Count == 0)
                    {
                        dataSet = sqlconect.RunProcedure(procedure);
                    }
                    else
                    {
                        dataSet = sqlconect.RunProcedure(procedure, _pOraParameters.ToArray());
                    }
                }

                return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
            finally
            {
                dataSet = null;
            }
        }

        /// <summary>
        /// Same as the single-argument RunProcedure, but returns every result table in the DataSet.
        /// </summary>
        public static DataSet RunProcedure(string procedure, bool IsDataSet)
        {
            DataSet dataSet = null;
            try
            {


                if (DBType == DBType.MSSQL)
                {
                    SQLConnect sqlconect = new SQLConnect();


                    sqlconect.SetConnectString(ConnectString);
                    if (_pSqlParameters.Count == 0)
                    {
                        dataSet = sqlconect.RunProcedure(procedure);
                    }
                    else
                    {
                        dataSet = sqlconect.RunProcedure(procedure, _pSqlParameters.ToArray());
                    }
                }
                else
                {
                    OracleConnect sqlconect = new OracleConnect();
                    sqlconect.SetConnectString(ConnectString);
                    if (_pOraParameters.Count == 0)
                    {
                        dataSet = sqlconect.RunProcedure(procedure);
                    }
                    else
                    {
                        dataSet = sqlconect.RunProcedure(procedure, _pOraParameters.ToArray());
                    }
                }

                return dataSet;
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
            finally
            {
                dataSet = null;
            }
        }


        /// <summary>
        /// count is not read. The affected row count is not used, so the method returns true on
        /// success and otherwise throws.
        /// </summary>
        public static bool RunProcedure(string procedure, int count)
        {
            try
            {
                if (DBType == DBType.MSSQL)
                {
                    SQLConnect sqlconect = new SQLConnect();
                    sqlconect.SetConnectString(ConnectString);

                    // Passes the list even when it is empty, unlike the two DataSet-returning
                    // overloads.
                    sqlconect.RunProcedure(procedure, _pSqlParameters.ToArray(), -1);
                }
                else
                {
                    OracleConnect sqlconect = new OracleConnect();
                    sqlconect.SetConnectString(ConnectString);

                    // On Oracle, -1 picks the int overload of OracleConnect.RunProcedure, which
                    // runs the procedure with ExecuteNonQuery.
                    sqlconect.RunProcedure(procedure, _pOraParameters.ToArray(), -1);
                }

                return true;
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 프로시져를 실해아여 Parameter 값을 가져온다(Out Parameter)
        /// </summary>
        /// <param name="procedure">실행할 프로시져명</param>
        /// <param name="outindex">파라메터 위치</param>
        /// <returns>반환값</returns>

        public static string OutRunProcedure(string procedure, int outindex)
        {
            // Runs the procedure with the current parameter list and returns, as text, the value
            // one parameter holds after execution. That parameter should have been added with the
            // five-argument AddParameter so that its Direction is Output.
            string rst = string.Empty;

            try
            {
                if (DBType == DBType.MSSQL)
                {
                    SQLConnect sqlconect = new SQLConnect();
                    sqlconect.SetConnectString(ConnectString);

                    // outindex is the position in the list built by AddParameter.
                    rst = sqlconect.OutRunProcedure(procedure, _pSqlParameters.ToArray(), outindex);

                    return rst;
                }
                else
                {
                    OracleConnect sqlconect = new OracleConnect();
                    sqlconect.SetConnectString(ConnectString);

                    rst = sqlconect.OutRunProcedure(procedure, _pOraParameters.ToArray(), outindex);

                    return rst;
                }
            }
            catch (Exception lo)
            {
                ErrorMessage = lo.Message;
                throw lo;
            }
        }

        #endregion

    }


}
