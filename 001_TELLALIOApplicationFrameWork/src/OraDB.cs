/*
 * Runs plain SQL on Oracle through a fresh OracleConnect per call, using the ConnectString set on
 * the instance. Every exception is turned into a return value instead of being thrown. ExectQuery
 * gives true when no exception occurred and false otherwise. ExecuteScalar and ExectDatasetQuery
 * give null on failure.
 */
using System.Data;
using System.Data.OracleClient;

namespace TELLALIO.ApplicationFrameWork
{
    public class OraDB
    {
        private string _strConnectString = string.Empty;

        public string ConnectString
        {
            get { return _strConnectString; }
            set { _strConnectString = value; }
        }
        public bool ExectQuery(string Query)
        {
            OracleConnect oracon = new OracleConnect();

            try
            {
                oracon.SetConnectString(ConnectString);

                // The connector's row-count result is dropped, so a statement that changes no rows
                // still returns true.
                oracon.ExectQuery(Query);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                oracon = null;
            }
            
        }

        public object ExecuteScalar(string Query)
        {
            OracleConnect oracon = new OracleConnect();
            object obj = null;

            try
            {
                oracon.SetConnectString(ConnectString);

                 // Also null when the query returns no rows, so null alone does not tell a failure
                 // from an empty result.
                 obj = oracon.ExecuteScalar(Query);

                 return obj;
            }
            catch
            {
                return obj;
            }
            finally
            {
                oracon = null;
            }
        }

        public DataSet ExectDatasetQuery(string Query)
        {
            OracleConnect oracon = new OracleConnect();
            DataSet ds = null;

            try
            {                
                oracon.SetConnectString(ConnectString);
                ds = oracon.ExectDataSetQuery(Query);

                return ds;
            }
            catch
            {
                return ds;
            }
            finally
            {
                oracon = null;
            }

        }
        
    }
}
