/*
 * Runs SQL through SQLConnect or OracleConnect, chosen by DBType, with query text either passed in
 * or looked up by QueryID in the XML file at XMLPath. The parameterless execute methods first call
 * GetQueryString, which finds the query and substitutes Parameters into it as quoted literals. A
 * lookup failure is recorded in ErrorMessage and turns into a -1 or null return instead of an
 * exception. Each execute method then creates a fresh connector, sets ConnectString on it and runs
 * one call, so an instance holds only configuration. Database errors are copied into ErrorMessage
 * and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.Data;

namespace TELLALIO.ApplicationFrameWork
{
    public class DBManager
    {
        

        private string _strConnectString = string.Empty;
        /// <summary>
        /// Set to the substituted query by the parameterless execute methods; the overloads taking
        /// a string leave it untouched, because their parameter of the same name hides this
        /// property.
        /// </summary>
        public string QueryString
        {
            set { _strQueryString = value; }
            get { return _strQueryString; }
        }
        /// <summary>
        /// Cleared at the start of each XML-driven call; a non-empty value after GetQueryString is
        /// the only signal that the lookup failed.
        /// </summary>
        public string ErrorMessage
        {
            set { _strErrorMessage = value; }
            get { return _strErrorMessage; }
        }

        /// <summary>
        /// Defaults to MSSQL; any other value, including an undefined enum value, takes the
        /// OracleConnect branch.
        /// </summary>
        private DBType _DBType = DBType.MSSQL;
        public DBType DBType
        {
            set { _DBType = value; }
            get { return _DBType; }
        }
        private string _strXMLPath = string.Empty;
        public string XMLPath
        {
            set { _strXMLPath = value; }
            get { return _strXMLPath; }
        }


        private string _strQueryID = string.Empty;
        public string QueryID
        {
            set { _strQueryID = value; }
            get { return _strQueryID; }
        }

        
        
        public string ConnectString
        {
            set { _strConnectString = value; }
            get { return _strConnectString; }
        }


        private string _strErrorMessage = string.Empty;
        private string _strQueryString = string.Empty;

        /// <summary>
        /// Values matched by position to the parameter names listed in the query's XML element;
        /// their count must equal the number of listed names.
        /// </summary>
        private List<string> _lstParams = new List<string>();

        public List<string> Parameters
        {
            set { _lstParams = value; }
            get { return _lstParams; }
        }

        /// <summary>
        /// Runs the caller's text with no XML lookup. ErrorMessage is not cleared here, so an
        /// earlier message stays until an exception replaces it.
        /// </summary>
        public int ExecuteQuery(string QueryString)
        {
         

            try
            {


                if (this.DBType == DBType.MSSQL)
                {
                    SQLConnect sql = new SQLConnect();
                    sql.SetConnectString(ConnectString);
                    return sql.ExectQuery(QueryString, false);
                }
                else
                {
                    OracleConnect oracle = new OracleConnect();
                    oracle.SetConnectString(ConnectString);
                    return oracle.ExectQuery(QueryString, false);
                }

            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                // The message is kept on the instance for callers that read ErrorMessage, then the
                // exception goes on to the caller.
                throw ex;
            }


        }
        /// <summary>
        /// Returns -1 when the lookup fails, which matches the count ExecuteNonQuery gives for
        /// statements without a row count, so callers must check ErrorMessage to tell them apart.
        /// </summary>
        public int ExecuteQuery() 
        {
            ErrorMessage = string.Empty;
            QueryString = GetQueryString(XMLPath, QueryID);

            // On a parameter-count mismatch QueryString still holds the unsubstituted text; this
            // check keeps it from running.
            if (ErrorMessage.Length > 0)
                return -1;

            try
            {
                

                if (this.DBType == DBType.MSSQL)
                {
                    SQLConnect sql = new SQLConnect();
                    sql.SetConnectString(ConnectString);
                    return  sql.ExectQuery(QueryString, false);
                }
                else
                {
                    OracleConnect oracle = new OracleConnect();
                    oracle.SetConnectString(ConnectString);
                    return oracle.ExectQuery(QueryString, false);
                }
               
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                throw ex;
            }

            
        }

        /// <summary>
        /// Same flow as ExecuteQuery(), but returns the filled DataSet, or null when the lookup
        /// failed.
        /// </summary>
        public DataSet ExecuteQueryDataSet()
        {
            ErrorMessage = string.Empty;
            QueryString = GetQueryString(XMLPath, QueryID);

            DataSet ds;

            if (ErrorMessage.Length > 0)
                return null;

            ds = null;
            try
            {
                if(this.DBType == DBType.MSSQL)
                {
                    SQLConnect sql = new SQLConnect();
                    sql.SetConnectString(ConnectString);
                    ds = sql.ExectDataSetQuery(QueryString);
                }
                else
                {
                    OracleConnect oracle = new OracleConnect();
                    oracle.SetConnectString(ConnectString);
                    ds = oracle.ExectDataSetQuery(QueryString);
                }
                return ds;
            }
            catch (System.Exception ex)
            {
                ErrorMessage = ex.Message;
                throw ex;
            }
            finally
            {
                ds = null;
            }
        }

        /// <summary>
        /// Skips the XML lookup and runs the caller's text as-is.
        /// </summary>
        public DataSet ExecuteQueryDataSet(string QueryString)
        {
            DataSet ds;


            ds = null;
            try
            {
                if (this.DBType == DBType.MSSQL)
                {
                    SQLConnect sql = new SQLConnect();
                    sql.SetConnectString(ConnectString);
                    ds = sql.ExectDataSetQuery(QueryString);
                }
                else
                {
                    OracleConnect oracle = new OracleConnect();
                    oracle.SetConnectString(ConnectString);
                    ds = oracle.ExectDataSetQuery(QueryString);
                }
                return ds;
            }
            catch (System.Exception ex)
            {
                ErrorMessage = ex.Message;
                throw ex;
            }
            finally
            {
                ds = null;
            }

        
        }

        /// <summary>
        /// Returns only the first table. If the DataSet has no tables, for example after a
        /// statement with no result set, Tables[0] throws, and that error lands in ErrorMessage
        /// before being rethrown.
        /// </summary>
        public DataTable ExecuteQueryTable()
        {
            ErrorMessage = string.Empty;
            QueryString = GetQueryString(XMLPath, QueryID);

            DataSet ds;

            if (ErrorMessage.Length > 0)
                return null;

            ds = null;
            try
            {
                if (this.DBType == DBType.MSSQL)
                {
                    SQLConnect sql = new SQLConnect();
                    sql.SetConnectString(ConnectString);
                    ds = sql.ExectDataSetQuery(QueryString);
                }
                else
                {
                    OracleConnect oracle = new OracleConnect();
                    oracle.SetConnectString(ConnectString);
                    ds = oracle.ExectDataSetQuery(QueryString);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                ErrorMessage = ex.Message;
                throw ex;
            }
            finally
            {
                ds = null;
            }

            
        }

        /// <summary>
        /// Same first-table rule as ExecuteQueryTable(), applied to text supplied by the caller.
        /// </summary>
        public DataTable ExecuteQueryTable(string QueryString)
        {
            DataSet ds;


            ds = null;
            try
            {
                if (this.DBType == DBType.MSSQL)
                {
                    SQLConnect sql = new SQLConnect();
                    sql.SetConnectString(ConnectString);
                    ds = sql.ExectDataSetQuery(QueryString);
                }
                else
                {
                    OracleConnect oracle = new OracleConnect();
                    oracle.SetConnectString(ConnectString);
                    ds = oracle.ExectDataSetQuery(QueryString);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                ErrorMessage = ex.Message;
                throw ex;
            }
            finally
            {
                ds = null;
            }


        }

        /// <summary>
        /// Loads the file, takes the first queryxml element and scans its children for one whose
        /// queryid attribute matches QueryID regardless of case. That child's first node is the
        /// query text and its second node lists parameter names. Any exception is caught into
        /// ErrorMessage, such as a missing file, a child without a queryid attribute, or fewer than
        /// two child nodes. An unmatched QueryID returns an empty string without setting an error.
        /// </summary>
        private string GetQueryString(string QueryPath, string QueryID)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlNode = null;

            string strQuery = string.Empty;

            try
            {
                xmlDoc.Load(QueryPath);
                XmlNodeList _Nodelist = xmlDoc.GetElementsByTagName("queryxml");

                for (int i = 0; i < _Nodelist[0].ChildNodes.Count; i++)
                {
                    xmlNode = _Nodelist[0].ChildNodes[i];

                    if (xmlNode.Attributes.GetNamedItem("queryid").Value.ToUpper() == QueryID.ToUpper())
                    {
                        strQuery = xmlNode.ChildNodes[0].InnerText;

                        // When the name list is empty, substitution is skipped, even if Parameters
                        // holds values.
                        if (xmlNode.ChildNodes[1].ChildNodes.Count > 0)
                        {
                            // A mismatch records an error but still returns the raw text; callers
                            // rely on ErrorMessage, not the return value, to stop.
                            if (Parameters.Count != xmlNode.ChildNodes[1].ChildNodes.Count)
                            {
                                ErrorMessage = "Parameter갯수가 틀립니다.";
                            }
                            else
                            {
                                Dictionary<string, string> values = new Dictionary<string, string>();
                                List<string> names = new List<string>();
                                for (int j = 0; j < Parameters.Count; j++)
                                {
                                    string name = xmlNode.ChildNodes[1].ChildNodes[j].InnerText;
                                    // Single quotes are doubled and the value is quoted with a
                                    // trailing space, so O'Neil becomes 'O''Neil' followed by a
                                    // space.
                                    string value = string.Format("'{0}' ", Parameters[j].Replace("'", "''"));
                                    // Blank and repeated names are skipped, and the first value
                                    // for a name wins: names [@a, @a] with Parameters [x, y] put
                                    // 'x' in place of every @a.
                                    if (name.Length == 0 || values.ContainsKey(name))
                                        continue;
                                    values.Add(name, value);
                                    names.Add(name);
                                }

                                if (names.Count > 0)
                                {
                                    // Longest names go first so that, in the alternation, @id1 is
                                    // tried before its prefix @id; equal-length names cannot both
                                    // match at one position, so their order does not matter.
                                    names.Sort(delegate(string a, string b) { return b.Length.CompareTo(a.Length); });
                                    List<string> patterns = new List<string>();
                                    foreach (string name in names)
                                    {
                                        patterns.Add(Regex.Escape(name));
                                    }
                                    // One regex pass replaces every occurrence, so inserted values
                                    // are never rescanned for other names. Matching is
                                    // case-sensitive and ignores word boundaries, so @id also
                                    // matches inside @identity unless a longer listed name claims
                                    // it.
                                    strQuery = Regex.Replace(strQuery, string.Join("|", patterns.ToArray()), delegate(Match m) { return values[m.Value]; });
                                }
                            }

                        }

                        // Only the first child with a matching queryid is used.
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorMessage = ex.Message;
            }

            return strQuery;
        }

        

        /// <summary>
        /// Runs a parameterless stored procedure and returns its result sets, with no XML lookup.
        /// </summary>
        public DataSet RunProcedure(string procedure)
        {
            DataSet oDataSet = null;

            try
            {
                if (this.DBType == DBType.MSSQL)
                {
                    SQLConnect sql = new SQLConnect();
                    sql.SetConnectString(ConnectString);
                    oDataSet = sql.RunProcedure(procedure);
                }
                else
                {
                    OracleConnect oracle = new OracleConnect();
                    oracle.SetConnectString(ConnectString);
                    oDataSet = oracle.RunProcedure(procedure);
                }
                return oDataSet;
            }
            catch (System.Exception ex)
            {
                ErrorMessage = ex.Message;
                throw ex;
            }
            finally
            {
                oDataSet = null;
            }
            
        }

    }
}
