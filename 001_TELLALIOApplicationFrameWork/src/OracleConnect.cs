/*
 * Wraps one OracleConnection per instance for plain SQL and stored procedure calls.
 * SetConnectString must run first, because it creates the connection that every other member uses.
 * Calling it again replaces that connection. Most methods open the connection, run one command and
 * close it again in finally or catch. The two reader methods instead leave it open until the
 * caller closes the returned reader. Parameters passed in must be OracleParameter objects, since
 * BuildQueryCommand casts each one.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace TELLALIO.ApplicationFrameWork
{
    public class OracleConnect
    {
        #region 기본환경설정
        protected OracleConnection sqlconConnection = null;
        private string strConnection = string.Empty;

        /// <summary>
        /// 생성자
        /// </summary>
        public OracleConnect()
        {

        }

        /// <summary>
        /// 메모리 해제하기 
        /// </summary>
        public void DisposeConnect()
        {
            // Closes without disposing, so the same connection object can be opened again by a
            // later call.
            if (sqlconConnection.State != ConnectionState.Closed)
            {
                sqlconConnection.Close();
            }
        }

        /// <summary>
        /// 디비와의 커넥션 열기
        /// </summary>
        public void OpenConnection()
        {
            // Opening only from Closed lets a method call this on an already open connection
            // without error. Methods that call Open directly need the connection closed on entry,
            // or Open throws.
            if (sqlconConnection.State == ConnectionState.Closed)
                sqlconConnection.Open();
        }

        /// <summary>
        /// 디비와의 커넥션 닫기 
        /// </summary>
        public void CloseConnection()
        {
            if (sqlconConnection.State == ConnectionState.Open)
                sqlconConnection.Close();
        }

        /// <summary>
		/// 커넥션 스트링 설정 
		/// </summary>
		/// <param name="value">db connection string</param>
		public void SetConnectString(string value)
        {
            // Creates a new, unopened connection and drops any earlier one.
            this.sqlconConnection = new OracleConnection(value);


        }

        #endregion

        /// <summary>
        /// sql문을 생성하는 메소드
        /// </summary>
        /// <param name="pStoredProcedure">stored procesdure name</param>
        /// <param name="pParameters">sql parameter</param>
        /// <returns>OracleCommand</returns>
        public OracleCommand BuildQueryCommand(string pStoredProcedure, IDataParameter[] pParameters)
        {


            // Builds a stored-procedure command on this instance's connection without opening it.
            OracleCommand command = new OracleCommand(pStoredProcedure, sqlconConnection);

            command.CommandType = System.Data.CommandType.StoredProcedure;



            // Each element is cast to OracleParameter, so any other IDataParameter type throws
            // InvalidCastException. An empty array gives a command with no parameters.
            foreach (OracleParameter p in pParameters)
            {
                command.Parameters.Add(p);
            }
            return command;

        }


        /// <summary>
        /// 프로시져를 실행하여 DataSet을 반환한다.
        /// </summary>
        /// <param name="strProcName">쿼리</param>
        /// <param name="pParameters">해당 프로시져에 들어가는 파라메터와 값</param>
        /// <returns>DataSet</returns>
        public DataSet RunProcedure(string strProcName, IDataParameter[] pParameters)
        {
            try
            {
                // Opened before Fill so that Fill leaves it open. DisposeConnect in finally then
                // closes it whether Fill succeeds or throws.
                OpenConnection();
                DataSet resultDataSet = new DataSet();
                OracleDataAdapter dataAdapter = new OracleDataAdapter();
                dataAdapter.SelectCommand = BuildQueryCommand(strProcName, pParameters);
                dataAdapter.Fill(resultDataSet);

                return resultDataSet;
            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                DisposeConnect();
            }
        }

        public bool RunProcedure(string strProcName, IDataParameter[] pParameters, bool bInsert)
        {
            try
            {
                OracleCommand command = BuildQueryCommand(strProcName, pParameters);

                // Open is called directly here, so the connection must be closed on entry.
                sqlconConnection.Open();
                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                DisposeConnect();
            }
        }

        /// <summary>
        /// 프로시져를 실행한다.
        /// </summary>
        /// <param name="strProcName">쿼리</param>
        /// <param name="pParameters">해당 프로시져에 들어가는 파라메터와 값</param>
        /// <returns>실행 결과</returns>
        public int RunProcedure(string strProcName, IDataParameter[] pParameters, int Insert)
        {
            try
            {
                OracleCommand command = BuildQueryCommand(strProcName, pParameters);

                sqlconConnection.Open();
                // Returns the count that ExecuteNonQuery reports. DBHelper's RunProcedure with a
                // count argument discards it.
                return command.ExecuteNonQuery();


            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                DisposeConnect();
            }
        }

        /// <summary>
        /// 프로시져를 실행합니다.
        /// </summary>
        /// <param name="pStoredProcedure">실행할 프로시져명</param>
        /// <returns>데이터셋을 반환한다.</returns>
        public DataSet RunProcedure(string pStoredProcedure)
        {
            DataSet resultDataSet = new DataSet();

            try
            {
                sqlconConnection.Open();
                OracleDataAdapter dataAdapter = new OracleDataAdapter();
                OracleCommand command = new OracleCommand(pStoredProcedure, sqlconConnection);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                dataAdapter.SelectCommand = command;
                dataAdapter.Fill(resultDataSet);

                return resultDataSet;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                DisposeConnect();
                resultDataSet = null;
            }
        }

		/// <summary>
		/// The reader comes back through dreader. With CloseConnection, the connection stays open
		/// until the caller closes that reader.
		/// </summary>
		public void RunProcedure(string pStoredProcedure, IDataParameter[] pParameters, out OracleDataReader dreader)
        {

            OracleCommand command = BuildQueryCommand(pStoredProcedure, pParameters);

            command.CommandType = CommandType.StoredProcedure;
            OpenConnection();
            dreader = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
        }

        /// <summary>
		/// 데이타 쿼리 실행
		/// </summary>
		/// <param name="strSQL">SQL문</param>
		/// <returns>처리된 행이 있으면 true</returns>
		public bool ExectQuery(string strSQL)
        {
            OracleCommand command = new OracleCommand(strSQL, sqlconConnection);

            try
            {
                sqlconConnection.Open();
                // True only when ExecuteNonQuery reports at least one affected row.
                int nRow = command.ExecuteNonQuery();

                if (nRow > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Close in finally releases the connection on both the success and the failure
                // path, and the connection object stays usable for the next call.
                sqlconConnection.Close();
            }

        }

		public int ExectQuery(string strSQL, bool IsExecuteNone)
        {
            OracleCommand command = new OracleCommand(strSQL, sqlconConnection);
            int returnvalue = -1;
            try
            {
                sqlconConnection.Open();
                // The count reaches DBHelper.ExecuteQuery unchanged.
                returnvalue = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sqlconConnection.Close();
            }

            return returnvalue;
        }


        /// <summary>
		/// 데이타 쿼리 실행
		/// </summary>
		/// <param name="strSQL">SQL문</param>
		/// <returns>첫 행 첫 열의 값</returns>
		public object ExecuteScalar(string strSQL)
        {
            object rst;
            OracleCommand command = new OracleCommand(strSQL, sqlconConnection);


            try
            {
                sqlconConnection.Open();
                // Returns the first column of the first row, or null when the query returns no
                // rows.
                rst = command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sqlconConnection.Close();
            }

            return rst;
        }

        /// <summary>
        /// 쿼리를 실행하여 DataSet을 반환한다.
        /// </summary>
        /// <param name="strSQL">SQL문</param>
        /// <returns>DataSet</returns>
        public DataSet ExectDataSetQuery(string strSQL)
        {
            DataSet resultDataSet = new DataSet();

            try
            {
                // OpenConnection and DisposeConnect bracket the Fill, so the connection is closed
                // again before the DataSet is returned. The command runs as plain text.
                OpenConnection();
                OracleDataAdapter dataAdapter = new OracleDataAdapter();
                OracleCommand command = new OracleCommand(strSQL, sqlconConnection);
                dataAdapter.SelectCommand = command;
                dataAdapter.Fill(resultDataSet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DisposeConnect();
            }

            return resultDataSet;
        }


        /// <summary>
        /// 프로시져를 실행한다.
        /// </summary>
        /// <param name="strProcName">실행할 프로시져이름</param>
        /// <param name="pParameters">해당 프로시져에서 사용할 파라메터와 데이타</param>
        /// <param name="nOutPara">받을 파라메터 위치 </param>
        /// <returns>실행 결과</returns>
        public string OutRunProcedure(string strProcName, IDataParameter[] pParameters, int nOutPara)
        {
            try
            {
                OracleCommand command = BuildQueryCommand(strProcName, pParameters);

                sqlconConnection.Open();
                command.ExecuteNonQuery();

                // Closed before the value is read back, because output values are already copied
                // into the parameter objects once ExecuteNonQuery returns.
                this.DisposeConnect();

                // nOutPara indexes the same array that was bound. With parameters [@in, @out] it
                // is 1. Convert.ToString turns null or DBNull into an empty string.
                return Convert.ToString(pParameters[nOutPara].Value);
            }
            catch (Exception e)
            {

                // Every failure, including an out-of-range nOutPara, closes the connection and
                // reaches the caller, as in SQLConnect.
                this.DisposeConnect();

                throw e;

            }
        }

        /// <summary>
        /// 프로시져를 실행하여 DataReader를 반환한다.
        /// </summary>
        /// <param name="pStoredProcedure">실행할 프로시져이름</param>
        /// <param name="pParameters">해당 프로시져에서 사용할 파라메터와 데이타</param>
        /// <param name="IsDataReader">DataReader 반환 여부</param>
        /// <returns>OracleDataReader</returns>
        public OracleDataReader RunProcedureReader(string pStoredProcedure, IDataParameter[] pParameters, bool IsDataReader)
        {

            OracleDataReader reader;

            OracleCommand command = BuildQueryCommand(pStoredProcedure, pParameters);

            command.CommandType = CommandType.StoredProcedure;
            OpenConnection();
            // CloseConnection ties the connection's lifetime to the returned reader: closing the
            // reader closes the connection.
            reader = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

            return reader;
        }
    }
}
