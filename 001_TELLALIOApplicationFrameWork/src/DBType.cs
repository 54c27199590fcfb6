/*
 * Selects which connector DBManager uses: SQLConnect or OracleConnect.
 */
namespace TELLALIO.ApplicationFrameWork
{
    public enum DBType
    {
        MSSQL = 0,
        Oracle = 1,
    }
}
