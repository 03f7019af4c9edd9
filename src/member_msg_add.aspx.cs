/*
 * Shows one message with the member's login, time, title, text and any saved reply, and saves an
 * admin reply to it. Bind runs on every request, postbacks included, and refills the fields from
 * DB_Msg before Button2_Click runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class priretra_member_member_msg_add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        if (Request.QueryString["mid"] != null)
        {
            Bind();
        }
    }
    private void Bind()
    {
        string Sql;
        string Sqm = "select * from DB_Msg where msgid=" + Convert.ToInt32(Request.QueryString["mid"]) + "";
        DataTable dm = access.GreatDs(Sqm).Tables[0];
        if (dm.Rows.Count > 0)
        {
            
                // The member lookup happens only when the message exists. If no member matches,
                // member keeps its markup text.
                Sql = "select * from DB_Member where memberid=" + dm.Rows[0]["memberid"].ToString() + "";
                DataTable dt = access.GreatDs(Sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    member.Text = dt.Rows[0]["memberlogin"].ToString();
                }
            
            updatetime.Text = dm.Rows[0]["updatetime"].ToString();
            title.Text = dm.Rows[0]["title"].ToString();
            content.Text = dm.Rows[0]["content"].ToString();
            replays.Text = dm.Rows[0]["replay"].ToString();
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string Sql;
        // Bind has already reset replays.Text on this postback, so the reply is read from the
        // posted form field. states=1 marks the message as replied in the list page, and isnew is
        // set to 1.
        Sql = "update DB_Msg set replay='" + re.replace(Request.Form["replays"]) + "',states=1,replaytime='" + DateTime.Now + "',isnew=1 where msgid=" + Convert.ToInt32(Request.QueryString["mid"]) + "";
        access.DoSql(Sql);
        // Reloading the same mid shows the saved reply through Bind.
        Response.Write("<script language='javascript'>window.location.href='member_msg_add.aspx?mid=" + Request.QueryString["mid"] + "';</script>");
        Response.End();
    }
}
