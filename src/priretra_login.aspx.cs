/*
 * Checks the admin login form against DB_Admin by name and hashed password, both passed as
 * parameters. A match stores the name and a fresh token in the session and redirects to
 * index.html. A miss writes a script that shows an alert and sends the browser back to login.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Mono.Data.Sqlite;

public partial class priretra_login : System.Web.UI.Page
{
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The stored password is compared as the MD5 hex digest that this call returns, so
        // DB_Admin must hold the hash and not the typed text.
        string pwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(adminpwd.Value, "MD5");
        string sql = "select * from DB_Admin where adminname=@name and adminpwd=@pwd";
        DataTable dt = access.GreatDs(sql, new SqliteParameter("@name", adminname.Value), new SqliteParameter("@pwd", pwd)).Tables[0];
        if (dt.Rows.Count > 0)
        {
            Session["Adminlogin"] = dt.Rows[0]["adminname"].ToString();
            Session["Admintoken"] = Guid.NewGuid().ToString("N");
            Response.Redirect("index.html");
        }
        else
        {
            Response.Write("<script language='javascript'>alert('用户名或密码错误！');window.location.href='login.aspx';</script>");
            Response.End();
        }
    }
}
