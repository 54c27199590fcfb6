/*
 * Builds the two test connection strings from environment variables, with local defaults.
 */
using System;

namespace TELLALIO.Tests
{
    /// <summary>Where the tests find MariaDB and the SQL Server stand-in (run.sh sets these).</summary>
    static class Settings
    {
        static string Get(string name, string fallback)
        {
            // ?? replaces only an unset variable; one set to an empty string is used as is.
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        public static string SqlServer
        {
            get { return "Data Source=" + Get("SQLSERVER_HOST", "127.0.0.1") + "," + Get("SQLSERVER_PORT", "11433") + ";Initial Catalog=tellalio;User ID=tellalio;Password=tellalio"; }
        }

        public static string Oracle
        {
            // Oracle tests connect with Port and Database keys taken from the MARIADB_* variables.
            get { return "Data Source=" + Get("MARIADB_HOST", "127.0.0.1") + ";Port=" + Get("MARIADB_PORT", "13306") + ";User Id=tellalio;Password=tellalio;Database=tellalio_ora"; }
        }
    }
}
