/*
 * Wraps one SqlConnection created by SetConnectString and runs ad-hoc SQL or stored procedures on
 * it, returning row counts, scalars, DataSets or open readers. SetConnectString must be called
 * first, since every other member dereferences the connection field. Most execute methods open the
 * connection, run one command and close it again, so an instance can serve sequential calls. The
 * reader-returning methods leave the connection open and use CommandBehavior.CloseConnection, so
 * it closes only when the caller closes the reader.
 */
#region Using 지시어
using System;
using System.Data;
using System.Data.SqlClient;
#endregion Using 지시어

namespace TELLALIO.ApplicationFrameWork
{
	/// <summary>
	/// TELLALIO 개발 Framework
	/// SQL UsingPackage
	/// </summary>
    public class SQLConnect
	{
		#region 변수 선언

		#region master
        /// <summary>
        /// Replaced, not closed, on each SetConnectString call, so a reader still open on the old
        /// connection remains the only thing that closes it.
        /// </summary>
        protected SqlConnection sqlconConnection = null;
		private string strConnection = string.Empty;
		#endregion
		#endregion 변수 선언


		#region 생성, 삭제자

        /// <summary>
        /// 생성자(기본)
        /// </summary>
        /// <example></example>
		public SQLConnect()
		{
		}

		
        /// <summary>
        /// 접속한 DB를 Close
        /// </summary>
        /// <example>DisposeConnect(); //Close DB</example>
        public void DisposeConnect()
        {
            // Closes on any state other than Closed, which includes Broken; the execute methods
            // call it from finally blocks so the connection is released after errors too.
            if (sqlconConnection.State != ConnectionState.Closed)
                sqlconConnection.Close();  
        }
		#endregion 생성, 삭제자

		#region 함수
        #region Connect 관련 함수
        /// <summary>
        /// 접속 문자열로 Connection을 생성한다.
        /// </summary>
        /// <param name="value">접속 문자열</param>
        public void SetConnectString(string value)
        {
            sqlconConnection = new SqlConnection(value);
        }

        /// <summary>
        /// DB를 Open 한다.
        /// </summary>
        /// <example>OpenConnection(); //Open DB</example>
        public void OpenConnection()
        {
            // Opening only from Closed lets ExectDataSetQuery and the procedure methods accept a
            // connection that is already open, though they still close it afterwards.
            if (sqlconConnection.State == ConnectionState.Closed)
                sqlconConnection.Open();
        }

        /// <summary>
        /// OpenConnection 한 DB를 Close하는 함수
        /// </summary>
        /// <example>OpenConnection(); //DB를 Open후 CloseConnection();DB를 Close 하자</example>        
        public void CloseConnection()
        {
            // Only an Open connection is closed here; a Broken one is left as is, unlike in
            // DisposeConnect.
            if (sqlconConnection.State == ConnectionState.Open)
                sqlconConnection.Close();
        }
        #endregion Connect 관련 함수
        
        #region BuildQueryCommand 함수 작성
        /// <summary>
        /// StoreProcedure를 실행하기 위한 SQLCommand생성
        /// </summary>
        /// <param name="pStoredProcedure">StoreProcedreu이름</param>
        /// <param name="pParameters">StoreProcedure에  넘길 SQLParameter</param>
        /// <example>private void button1_Click(object sender, System.EventArgs e)
        /// {
        /// 	System.Data.SqlClient.SqlParameter[] sqlParam = new System.Data.SqlClient.SqlParameter[1];
        /// 	sqlParam[0] = new System.Data.SqlClient.SqlParameter("@USERNAME",System.Data.SqlDbType.VarChar);
        /// 	sqlParam[0].Value = "user01";
        /// 
        /// 	SQLConnect connect = new SQLConnect();
        /// 	connect.SetConnectString("packet size=4096;user id=sa;data source=203.0.113.10; persist security info=False;initial catalog=SAMPLEDB");
        /// 	
        /// 	System.Data.SqlClient.SqlCommand test = connect.BuildQueryCommand("GET_EX_MASTER_SP_CF(RDB) : DB접속준비",sqlParam);
        /// }</example>
        public SqlCommand BuildQueryCommand(string pStoredProcedure, IDataParameter[] pParameters)
        {
            // An SqlParameter can belong to only one command at a time, so the same array cannot
            // be reused for a second command while this one still holds it.
            SqlCommand command = new SqlCommand(pStoredProcedure, sqlconConnection);
            command.CommandType = CommandType.StoredProcedure;
            // The loop casts each IDataParameter to SqlParameter, so parameters from another
            // provider throw InvalidCastException, and a null array throws before any command
            // runs.
            foreach(SqlParameter parameter in pParameters)
            {
                command.Parameters.Add(parameter);
            }
            return command;
        }
        #endregion BuildQueryCommand 함수 작성

        /// <summary>
        /// Returns true only when at least one row was affected, so -1 or 0 give false. Open is
        /// called directly, so calling this on an already open connection throws.
        /// </summary>
        public bool ExectQuery(string strSQL)
        {               
            SqlCommand cmd = new SqlCommand(strSQL, sqlconConnection);    
            try
            {
                sqlconConnection.Open();
                int iValue = cmd.ExecuteNonQuery();
                if (iValue > 0)
                    return true;
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                    sqlconConnection.Close();
            }
                    
        }

        /// <summary>
        /// Returns the raw ExecuteNonQuery count; any exception propagates, so the initial -1 is
        /// never what gets returned.
        /// </summary>
        public int ExectQuery(string strSQL, bool IsExecuteNone)
        {
            SqlCommand cmd = new SqlCommand(strSQL, sqlconConnection);
            int iResult = -1;
            try
            {
                sqlconConnection.Open();
                iResult = cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                sqlconConnection.Close();
            }

            return iResult;
        }


        /// <summary>
	    /// SQL문을 실행하여 첫 번째 값을 반환
	    /// </summary>
	    /// <param name="strSQL">실행할  Query 문</param>
	    /// <example>ExecuteScalar("SELECT COUNT(*) FROM CF_MASTER");//CF_MASTER테이블의 레코드 수를 반환한다.</example>
	    public object ExecuteScalar(string strSQL)
	    {  
            object obj;
            
            SqlCommand cmd = new SqlCommand(strSQL, sqlconConnection);
            try
	        {
                sqlconConnection.Open();
                // Gives the first column of the first row, null when there are no rows, or
                // DBNull.Value when that cell is NULL.
                obj = cmd.ExecuteScalar();
            }
	        catch (System.Exception ex)
	        {
                throw ex;
            }
            finally
            {
                sqlconConnection.Close();
            }
	        return obj;
	    }


        /// <summary>
        /// Fill adds one table per result set, named Table, Table1 and so on, and leaves the
        /// DataSet empty if the statement returns none.
        /// </summary>
        public DataSet ExectDataSetQuery(string strSQL)
        {
            DataSet oDS = new DataSet();

            try
            {
                OpenConnection();

                SqlDataAdapter oDBA = new SqlDataAdapter();
                SqlCommand oCommand = new SqlCommand(strSQL, sqlconConnection);

                oDBA.SelectCommand = oCommand;
                oDBA.Fill(oDS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                DisposeConnect();
            }

            return oDS;
        }

        /// <summary>
        /// The parameters belong to the adapter's select command, so output parameter values can be
        /// read from the array after Fill returns.
        /// </summary>
        public DataSet RunProcedure(string strProcName, IDataParameter[] pParameters)
        {
            DataSet oDS = new DataSet();
            try
            {
                OpenConnection();

                SqlDataAdapter oDBA = new SqlDataAdapter();
                oDBA.SelectCommand = BuildQueryCommand(strProcName, pParameters);

                oDBA.Fill(oDS);
                return oDS;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                DisposeConnect();
            }
        }

        /// <summary>
        /// Returns true whenever the procedure runs without throwing, regardless of rows affected.
        /// </summary>
        public bool RunProcedure(string strProcName, IDataParameter[] pParameters, bool bInsert)
        {

            try
            {
                SqlCommand sqlcmd = BuildQueryCommand(strProcName, pParameters);
                this.sqlconConnection.Open();

                sqlcmd.ExecuteNonQuery();
                return(true);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                DisposeConnect();
            }
        }

        /// <summary>
        /// Returns the affected-row count reported by ExecuteNonQuery.
        /// </summary>
        public int RunProcedure(string strProcName, IDataParameter[] pParameters, int Insert)
        {
            try
            {
                SqlCommand sqlcmd = BuildQueryCommand(strProcName, pParameters);
                this.sqlconConnection.Open();

                return sqlcmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                DisposeConnect();
            }
        }

        public DataSet RunProcedure(string pStoredProcedure)
        {
            DataSet oDS = new DataSet();
            // Opened before the try, so if Open fails DisposeConnect does not run.
            sqlconConnection.Open();
            try
            {
                SqlDataAdapter sqlDA = new SqlDataAdapter();
                SqlCommand sqlcmd = new SqlCommand(pStoredProcedure, sqlconConnection);
                sqlcmd.CommandType = CommandType.StoredProcedure;
                sqlDA.SelectCommand = sqlcmd;
                sqlDA.Fill(oDS);
            }
            finally
            {
                DisposeConnect();
            }
            return oDS;
        }

        /// <summary>
        /// Hands the open reader back through an out parameter instead of a return value.
        /// </summary>
        public void RunProcedure(string pStoredProcedure, IDataParameter[] pParameters, out SqlDataReader dreader)
        {
            SqlCommand command = this.BuildQueryCommand(pStoredProcedure, pParameters);
            command.CommandType = CommandType.StoredProcedure;
            this.OpenConnection();
            dreader = command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Returns the open reader directly; the connection stays open until that reader is closed.
        /// </summary>
        public SqlDataReader RunProcedureReader(string pStoredProcedure, IDataParameter[] pParameters, bool IsDataReader)
        {
            SqlDataReader dreader;
            SqlCommand command = this.BuildQueryCommand(pStoredProcedure, pParameters);
            command.CommandType = CommandType.StoredProcedure;
            OpenConnection();

            dreader = command.ExecuteReader(CommandBehavior.CloseConnection);
            return dreader;
        }
       

        /// <summary>
        /// Procedure를 실행하고 Out Parameter 값을 반환
        /// </summary>
        /// <param name="strProcName">Procedure 문</param>
        /// <param name="pParameters">Parameter 문</param>
        /// <param name="nOutPara">Out 문</param>
        public string OutRunProcedure(string strProcName, IDataParameter[] pParameters, int nOutPara)
        {
            // nOutPara is the index of the output parameter in pParameters, e.g. 2 for the third
            // element. Its Value is read after execution and converted to string, so null or
            // DBNull becomes an empty string.
            try
            {
                SqlCommand sqlcmd = BuildQueryCommand(strProcName, pParameters);
                sqlconConnection.Open();

                sqlcmd.ExecuteNonQuery();
                // The connection is closed on both paths before the value is returned or the error
                // rethrown, because there is no finally block here.
                DisposeConnect();
                return Convert.ToString(pParameters[nOutPara].Value);
            }
            catch (System.Exception ex)
            {
                DisposeConnect();                
                throw ex;
            }
        }
        #endregion 함수
	}
}
