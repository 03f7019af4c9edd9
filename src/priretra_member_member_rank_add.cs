/*
 * Creates or edits one member rank. With a rankid in the query string, the form loads and then
 * updates that DB_memberank row; otherwise it starts from default scores and inserts a new rank. A
 * new rank also gets one DB_Memberprice row per DB_Shoppro product, priced at that product's
 * proprice1. Score fields pass through ToNumber before entering the SQL text.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class priretra_member_member_rank_add : System.Web.UI.Page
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
            Bind();
        }
    }
    private void Bind()
    {
        if (Request.QueryString["rankid"] != null)
        {
            int rid;
            // A non-numeric rankid becomes 0; if no row matches, the form stays empty.
            int.TryParse(Request.QueryString["rankid"], out rid);
            string sj = "select * from DB_memberank where rankid=" + rid + "";
            DataTable dt = access.GreatDs(sj).Tables[0];
            if (dt.Rows.Count > 0)
            {
                rank.Value = dt.Rows[0]["rank"].ToString();
                score1.Value = dt.Rows[0]["score1"].ToString();
                score2.Value = dt.Rows[0]["score2"].ToString();
                score3.Value = dt.Rows[0]["score3"].ToString();
                isshow.Checked = Convert.ToBoolean(dt.Rows[0]["isshow"]);
                ismember.Checked = Convert.ToBoolean(dt.Rows[0]["ismember"]);
            }
        }
        else
        {
            // New ranks start with score1 0, score2 0 and score3 100.
            score1.Value = "0";
            score2.Value = "0";
            score3.Value = "100";
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string strSql,sj;
        // The value returned by re.maxid becomes the rankid of the inserted rank and of every
        // seeded price row.
        string maxid = re.maxid("", "Db_Memberank", "rankid");
        if (Request.QueryString["rankid"] != null)
        {
            int rid;
            int.TryParse(Request.QueryString["rankid"], out rid);
            // The checkbox booleans are concatenated as their True or False text.
            strSql = "update DB_memberank set rank='" + re.replace(rank.Value) + "',score1=" + ToNumber(score1.Value) + ",score2=" + ToNumber(score2.Value) + ",isshow=" + isshow.Checked + ",ismember=" + ismember.Checked + ",score3=" + ToNumber(score3.Value) + " where rankid=" + rid + "";
            access.DoSql(strSql);
        }
        else
        {
            strSql = "insert into DB_memberank (rankid,rank,score1,score2,isshow,ismember,score3) values (" + maxid.ToString() + ",'" + re.replace(rank.Value) + "'," + ToNumber(score1.Value) + "," + ToNumber(score2.Value) + "," + isshow.Checked + "," + ismember.Checked + "," + ToNumber(score3.Value) + ")";
            access.DoSql(strSql);
            sj = "select proid,proprice1 from DB_Shoppro";
            DataTable dt = access.GreatDs(sj).Tables[0];
            // One price row is written per product, so a shop with 40 products gives the new rank
            // 40 DB_Memberprice rows.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The product id is quoted as text, while proprice1 goes in unquoted as the
                    // field's string form.
                    strSql = "insert into DB_Memberprice (rankid,productid,price) values (" + maxid.ToString() + ",'" + dr["proid"].ToString() + "'," + dr["proprice1"].ToString() + ")";
                    access.DoSql(strSql);
                }
            }
        }
        Response.Write("<script language='javascript'>window.location.href='member_rank.aspx';</script>");
        Response.End();
    }
    /// <summary>
    /// Parses with the invariant culture and NumberStyles.Number, and a failed parse leaves 0. For
    /// example, "1,250.5" gives "1250.5", and "abc" or "" gives "0", so the SQL always receives a
    /// plain invariant number.
    /// </summary>
    private static string ToNumber(string value)
    {
        decimal number;
        decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
        return number.ToString(CultureInfo.InvariantCulture);
    }
}
