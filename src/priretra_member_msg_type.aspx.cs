/*
 * Maintains the list of message types. It lists them and deletes one through a query-string link
 * that carries a token. On submit it renames every existing type from its form field, then inserts
 * the new names posted as a comma-separated list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_member_msg_type : System.Web.UI.Page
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
            upbind();
        }
    }
    private void upbind()
    {
        string sqlStr = "select * from DB_Msgtype";
        DataSet ds = access.GreatDs(sqlStr);
        DataList1.DataSource = ds;
        DataList1.DataBind();
        // Deletion needs mid, action and a token equal to the session's Admintoken; whatever the
        // action value, the page then redirects back to msg_type.aspx.
        if (Request.QueryString["mid"] != null && Request.QueryString["action"] != null && Request.QueryString["token"] == (string)Session["Admintoken"])
        {
            if (Request.QueryString["action"].ToString() == "del")
            {
                string sqlstr;
                sqlstr = "delete from DB_Msgtype where msgtypeid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
                access.DoSql(sqlstr);
            }
            Response.Write("<script language='javascript'>window.location.href='msg_type.aspx';</script>");
            Response.End();
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string text = Request.Form["text"];
        string[] fields = text.Split(',');
        // Existing rows are updated before the inserts, so newly inserted types are not
        // overwritten by the update loop, which would find no content field for them. For the text
        // "a,,b", two types, "a" and "b", are added; empty entries are skipped.
        upcontent();
        for (int i = 0; i < fields.Length; i++)
        {
            if (fields[i].ToString() != "")
            {
                AddMsgType(fields[i]);
            }
        }
        Response.Write("<script language='javascript'>alert('更新成功');window.location.href='msg_type.aspx';</script>");
        Response.End();
    }
    private void AddMsgType(string str)
    {
        string sqlstr = "insert into DB_Msgtype(msgtype) values('" + str.ToString().Replace("'", "''") + "')";
        access.DoSql(sqlstr);
    }
    private void upcontent()
    {
        string updatesql;
        string sqlStr = "select * from DB_Msgtype order by msgtypeid asc";
        DataTable mydt = access.GreatDs(sqlStr).Tables[0];
        if (mydt.Rows.Count > 0)
        {
            foreach (DataRow dr in mydt.Rows)
            {
                // Each existing type takes the value of its content_<msgtypeid> form field; when
                // that field is missing, the name becomes an empty string.
                updatesql = "update [DB_Msgtype] set [msgtype]='" + (Request.Form["content_" + dr["msgtypeid"].ToString() + ""] ?? "").Replace("'", "''") + "' where msgtypeid=" + dr["msgtypeid"].ToString() + "";
                access.DoSql(updatesql);
            }
        }
    }
}
