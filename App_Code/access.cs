using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

/// <summary>
/// Data access for the pages: runs their SQL on the shop database named by the "shop" connection string.
/// </summary>
public class access
{
    private static SqliteConnection Open()
    {
        SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["shop"].ConnectionString);
        conn.Open();
        return conn;
    }
    public static DataSet GreatDs(string sql, params SqliteParameter[] parameters)
    {
        using (SqliteConnection conn = Open())
        using (SqliteCommand cmd = new SqliteCommand(sql, conn))
        {
            cmd.Parameters.AddRange(parameters);
            DataSet ds = new DataSet();
            new SqliteDataAdapter(cmd).Fill(ds);
            return ds;
        }
    }
    public static void DoSql(string sql)
    {
        using (SqliteConnection conn = Open())
        using (SqliteCommand cmd = new SqliteCommand(sql, conn))
        {
            cmd.ExecuteNonQuery();
        }
    }
}
