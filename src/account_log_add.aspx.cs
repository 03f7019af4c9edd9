/*
 * Lets an admin raise or lower one member's score1 and score3 by the same amount. It writes a
 * signed entry to DB_Score and then the new totals to DB_Member. Bind reads the current totals
 * into the public score fields. The click handler has to call Bind again on postback, because
 * instance fields start over at "0" on every request. Any request without an admin session is sent
 * to the login page.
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

public partial class priretra_member_account_log_add : System.Web.UI.Page
{
    public string score1 = "0";
    public string score3 = "0";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.End stops the request here, so neither binding nor the click handler runs for a
        // visitor without Adminlogin.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        if (!IsPostBack)
        {
            if (Request.QueryString["mid"] != null)
            {
                Bind();
            }
        }
    }
    private void Bind()
    {
        // Convert.ToInt32 throws on a non-numeric mid, and Rows[0] throws when no member matches
        // it.
        string Sql = "select score1,score3 from DB_Member where memberid=" + Convert.ToInt32(Request.QueryString["mid"]) + "";
        DataTable dt = access.GreatDs(Sql).Tables[0];
        score1 = dt.Rows[0]["score1"].ToString();
        score3 = dt.Rows[0]["score3"].ToString();

    }
    
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        if (Request.QueryString["mid"]!=null)
        {
            Bind();
            string Sql, sessql;
            string newscore1 = "0";
            string newscore3 = "0";
            string jscore = "0";
            // Value "1" subtracts and clamps each score at zero on its own. With score1 10, score3
            // 20 and an amount of 15, score1 becomes 0 and score3 becomes 5, while the log records
            // "-15".
            if (add3.Value.ToString()=="1")
            {
                jscore = "-" + kscore1.Value.ToString();
                 if (Convert.ToInt32(this.score1) - Convert.ToInt32(kscore1.Value) < 0)
                 {
                     newscore1 = "0";
                 }
                 else
                 {
                     newscore1 = (Convert.ToInt32(this.score1) - Convert.ToInt32(kscore1.Value)) + "";
                 }

                 if (Convert.ToInt32(this.score3) - Convert.ToInt32(kscore1.Value) < 0)
                 {
                     newscore3 = "0";
                 }
                 else
                 {
                     newscore3 = (Convert.ToInt32(this.score3) - Convert.ToInt32(kscore1.Value)) + "";
                 }

              
                             
            }
            else
            {
                // Any other value adds the amount to both scores with no upper bound, and the log
                // entry is prefixed with a full-width plus sign.
                jscore = "＋" + kscore1.Value.ToString();
                newscore1 = (Convert.ToInt32(this.score1) + Convert.ToInt32(kscore1.Value)) + "";
                newscore3 = (Convert.ToInt32(this.score3) + Convert.ToInt32(kscore1.Value)) + "";               

            }


            // add3 is also stored as scoretype, so the log row keeps the direction as well as the
            // signed amount text.
            Sql = "insert into DB_Score (memberid,scorename,scoreprice,content,updatetime,scoretype) values (" + Convert.ToInt32(Request.QueryString["mid"]) + ",'" + re.replace(scorename.Text) + "','" + jscore + "','" + re.replace(TextBox1.Text) + "','" + DateTime.Now + "'," + Convert.ToInt32(add3.Value.ToString()) + ")";
            access.DoSql(Sql);
            sessql = "update DB_Member set score1=" + newscore1 + ",score3=" + newscore3 + " where memberid=" + Convert.ToInt32(Request.QueryString["mid"]) + "";
            access.DoSql(sessql);
            Response.Write("<script language='javascript'>alert('调节成功！');window.location.href='account_log.aspx?mid=" + Request.QueryString["mid"].ToString() + "';</script>");
            Response.End();


        }

    }
}
