/*
 * Edits an existing member chosen by the mid query value. On first load Bind fills the rank and
 * birthday lists, and upbind then copies the member's row into the form. It runs second so its
 * selected values are matched against lists that are already filled. Saving writes sex, name,
 * birthday, email, xinprice and rank back to DB_Member; the login, price, score and contact fields
 * loaded by upbind are not part of that update.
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

public partial class priretra_member_users_edit : System.Web.UI.Page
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
            if (Request.QueryString["mid"] != null)
            {
                upbind();
            }
        }
    }
    private void upbind()
    {
        int mid;
        // A missing or non-numeric mid becomes 0; if no row matches, the form stays blank.
        int.TryParse(Request.QueryString["mid"], out mid);
        string sql = "select * from DB_Member where memberid=" + mid + "";
        DataTable dt = access.GreatDs(sql).Tables[0];
        if (dt.Rows.Count > 0)
        {
            memberlogin.Value = dt.Rows[0]["memberlogin"].ToString();
            membername.Value = dt.Rows[0]["membername"].ToString();
            email.Value = dt.Rows[0]["email"].ToString();
            rankid.SelectedValue = dt.Rows[0]["rankid"].ToString();
            sex.SelectedValue = dt.Rows[0]["sex"].ToString();
            if (dt.Rows[0]["birthday"].ToString() != "")
            {
                string time = dt.Rows[0]["birthday"].ToString();
                // The birthday text is split on '-', so "1990-5-7" gives 1990, 5 and 7; month and
                // day are trimmed before selection.
                string[] tt = time.Split('-');
                birthdayYear.SelectedValue = tt[0].ToString();
                birthdayMonth.SelectedValue = tt[1].ToString().Trim();
                birthdayDay.SelectedValue = tt[2].ToString().Trim();
            }
            xinprice.Value = dt.Rows[0]["xinprice"].ToString();
            price1.Text = dt.Rows[0]["price1"].ToString();
            price2.Text = dt.Rows[0]["price2"].ToString();
            score1.Text = dt.Rows[0]["score1"].ToString();
            score2.Text = dt.Rows[0]["score2"].ToString();
            msn.Text = dt.Rows[0]["msn"].ToString();
            qq.Text = dt.Rows[0]["qq"].ToString();
            tel1.Text = dt.Rows[0]["tel1"].ToString();
            tel2.Text = dt.Rows[0]["tel2"].ToString();
            phone.Text = dt.Rows[0]["phone"].ToString();
        }
    }
    private void Bind()
    {
        string sj = "select * from DB_Memberank";
        DataTable dt = access.GreatDs(sj).Tables[0];
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                rankid.Items.Add(new ListItem(dr["rank"].ToString(), dr["rankid"].ToString()));
            }
        }
        // The leading blank year item allows no birthday, and ImageButton1_Click then stores an
        // empty birthday.
        birthdayYear.Items.Add(new ListItem("", ""));
        // Years run oldest first, from 100 years back to the current year.
        for (int i = 100; i >= 0; i--)
        {
            int k = DateTime.Today.Year - i;
            birthdayYear.Items.Add(new ListItem(k.ToString(), k.ToString()));
        }
        for (int j = 1; j < 13; j++)
        {
            birthdayMonth.Items.Add(new ListItem(j.ToString(), j.ToString()));
        }
        for (int z = 1; z < 32; z++)
        {
            birthdayDay.Items.Add(new ListItem(z.ToString(), z.ToString()));
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        int mid;
        // mid is parsed again from the query string on postback and becomes 0 if absent.
        int.TryParse(Request.QueryString["mid"], out mid);
        int rankValue;
        int.TryParse(rankid.SelectedValue, out rankValue);
        string sql;
        // With a blank year, the birthday is written as empty text whatever month and day show;
        // otherwise it is written as unpadded year-month-day.
        sql = "update DB_Member set sex='" + re.replace(sex.SelectedValue) + "',membername='" + re.replace(membername.Value) + "',birthday='" + (birthdayYear.SelectedValue == "" ? "" : re.replace(birthdayYear.SelectedValue) + "-" + re.replace(birthdayMonth.SelectedValue) + "-" + re.replace(birthdayDay.SelectedValue)) + "',email='" + re.replace(email.Value) + "',xinprice='" + re.replace(xinprice.Value) + "',rankid=" + rankValue + " where memberid=" + mid + "";
        access.DoSql(sql);
        Response.Write("<script language='javascript'>alert('修改成功！');window.location.href='member.aspx';</script>");
        Response.End();
    }
}
