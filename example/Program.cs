/*
 * Configures the static DBHelper from an ini file and then runs named queries through it one after
 * another: CreateCust and ClearCust, then AddCust once per RowN entry, then FindCust for one
 * member. Every query reads whatever QueryID and Parameters hold at that moment, so each call sets
 * both first. The FindCust rows become EZ_BASIC_CUST_Entity objects and are printed. The last
 * customer's name is then round-tripped through CodeHelper's encoding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TELLALIO.ApplicationFrameWork;
using TELLALIO.Core.ExtensionMethod;
using TELLALIO.ezI.Parser;
using TELLALIO.ezI.Printer.Entity;

/// <summary>
/// Reads the database settings and rows from example.ini, stores the rows through the named
/// queries of queries.xml, reads one member's customers back into EZ_BASIC_CUST_Entity and prints them.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        // The first argument, if given, names the ini file. It is combined with the executable's
        // folder, so a relative name is looked up there and not in the working directory.
        Ini ini = new Ini(Path.Combine(dir, args.Length > 0 ? args[0] : "example.ini"));
        string dbType = ini.GetValue("Database", "DBType", "MSSQL");
        DBHelper.DBType = (DBType)Enum.Parse(typeof(DBType), dbType);
        DBHelper.ConnectString = ini.GetValue(dbType, "ConnectString");
        DBHelper.XMLPath = Path.Combine(dir, "queries.xml");

        Run("CreateCust");
        Run("ClearCust");
        // Rows are read as Row1, Row2 and so on until the first key that gives an empty string, so
        // a gap in the numbering ends the loop.
        for (int i = 1; ini.GetValue("Rows", "Row" + i) != ""; i++)
            Run("AddCust", ini.GetValue("Rows", "Row" + i).ToList(",").ToArray());

        DBHelper.QueryID = "FindCust";
        DBHelper.Parameters = new List<string> { ini.GetValue("Rows", "Member") };
        List<EZ_BASIC_CUST_Entity> customers = new List<EZ_BASIC_CUST_Entity>();
        foreach (DataRow row in DBHelper.ExecuteQueryTable().Rows)
        {
            customers.Add(new EZ_BASIC_CUST_Entity
            {
                memb_code = row["memb_code"].ToString(),
                cust_code = row["cust_code"].ToString(),
                cust_name = row["cust_name"].ToString(),
                model_name = row["model_name"].ToString(),
            });
        }

        Console.WriteLine("{0} customers of member {1} ({2}):", customers.Count, DBHelper.Parameters[0], dbType);
        foreach (EZ_BASIC_CUST_Entity customer in customers)
            Console.WriteLine("  {0} {1} {2}", customer.cust_code, customer.cust_name.ToTitleCase(), customer.model_name);

        // When no customers are found, the index here is -1 and this line throws.
        string encoded = CodeHelper.GetEncoding(customers[customers.Count - 1].cust_name);
        Console.WriteLine("encoded: {0} -> decoded: {1}", encoded, CodeHelper.GetDecoding(encoded));
    }

    static void Run(string queryId, params string[] values)
    {
        DBHelper.QueryID = queryId;
        DBHelper.Parameters = new List<string>(values);
        DBHelper.ExecuteQuery();
    }
}
