/*
 * Lists the stored addresses of the member given by the mid query value, after the admin session
 * check, and adds a hover highlight to each data row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_member_users_address : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        if (!IsPostBack)
        {
            if (Request.QueryString["mid"] != null)
            {
                // Addresses load only on a first request that carries mid; a non-numeric mid makes
                // int.Parse throw.
                Bind();
            }
        }
    }
    private void Bind()
    {
        string sqlstr = "select * from DB_Memberadd where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
        DataSet ds = access.GreatDs(sqlstr);
        GridView1.DataSource = ds;
        GridView1.DataBind();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
                // Every data row gets the hover handlers and restores its inline background color
                // on mouseout; header rows are left unchanged.
                e.Row.Cells[1].Width = 180;
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                break;
            case DataControlRowType.Header:
                break;
        }
    }
}
