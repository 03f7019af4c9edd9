using System;
using System.Data;

/// <summary>
/// Helpers for the SQL the pages build from form values.
/// </summary>
public class re
{
    public static string replace(string value)
    {
        return value.Replace("'", "''");
    }
    public static string maxid(string where, string table, string column)
    {
        DataTable dt = access.GreatDs("select max(" + column + ") from " + table + " " + where).Tables[0];
        return dt.Rows[0][0] == DBNull.Value ? "1" : (Convert.ToInt64(dt.Rows[0][0]) + 1).ToString();
    }
}
