/*
 * Offers one-call SQL Server helpers over a stored connection string. Each method builds a new
 * SQLConnect, hands it ConnectString and returns the result of a single call, so no connection
 * outlives a method and ConnectString must be set first. Besides raw queries, it lists database
 * objects and fetches an object's source text.
 */
using System.Data;
using System.Data.SqlClient;


namespace TELLALIO.ApplicationFrameWork
{
    /// <summary>
    /// DB에 대한 요약 설명입니다.
    /// </summary>
    public class DB
    {
        #region 변수 선언
        #region const
        #endregion const

        #region master
        string _strConnectString = string.Empty;
        public string ConnectString
        {
            set { _strConnectString = value; }
            get { return _strConnectString; }
        }
        #endregion
        #endregion 변수 선언

        #region 생성, 삭제자
        #endregion 생성, 삭제자

        #region 함수
        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery, which is -1 for statements that
        /// report no count, such as a SELECT.
        /// </summary>
        public int ExectQuery(string Query)
        {
            SQLConnect data = new SQLConnect();
            data.SetConnectString(ConnectString);

            int iResult = data.ExectQuery(Query,true);
            return iResult;            

        }

        public object ExecuteScalar(string Query)
        {
            SQLConnect data = new SQLConnect();
            data.SetConnectString(ConnectString);

            object objResult = data.ExecuteScalar(Query);
            return objResult;
        }

        public DataSet ExectDatasetQuery(string Query)
        {
            SQLConnect data = new SQLConnect();
            data.SetConnectString(ConnectString);

            DataSet Dset = data.ExectDataSetQuery(Query);
            return Dset;
        }

        public DataSet GetDataBaseInfo()
        {
            DataSet OutDS = null;

            SQLConnect data = new SQLConnect();
            data.SetConnectString(ConnectString);

            // Returns name, xtype and type of every object whose type is not 'k', ordered by type
            // and then by name.
            string strSQL = @" SELECT name,xtype,type
                                  FROM sysobjects
                                 WHERE type<>'k'
                                 ORDER BY type,[name]";

            OutDS = data.ExectDataSetQuery(strSQL);

            return OutDS;
        }

        public DataSet GetObjectText(string ObjectName)
        {
            //outDs = Database에서 가져온 개체 정의 DataSet
            DataSet outDs = null;

            SQLConnect data = new SQLConnect();
            data.SetConnectString(ConnectString);

            SqlParameter[] paramSlt = new System.Data.SqlClient.SqlParameter[1];
            // The object name is bound as a parameter rather than spliced into SQL text; 776
            // matches the length sp_helptext declares for @objname.
            paramSlt[0] = new System.Data.SqlClient.SqlParameter("@objname", System.Data.SqlDbType.VarChar, 776);
            paramSlt[0].Value = ObjectName;

            // The first table of the result holds the object's definition as rows of text.
            outDs = data.RunProcedure("sp_helptext", paramSlt);

            return outDs;
        }
        #endregion 함수
    }
}
