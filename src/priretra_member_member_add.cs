/*
 * Adds a new member. On first load Bind fills the rank list and the birthday year, month and day
 * lists. The submit handler checks the required fields, rejects a login that already exists,
 * hashes the password with MD5, inserts the DB_Member row and redirects to member.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_member_member_add : System.Web.UI.Page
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
        string sj = "select * from DB_Memberank";
        DataTable dt = access.GreatDs(sj).Tables[0];
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                rankid.Items.Add(new ListItem(dr["rank"].ToString(), dr["rankid"].ToString()));
            }
        }
        // Years run oldest first, from 100 years back up to the current year, giving 101 items;
        // days always run 1 to 31 whatever the month.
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
        // Response.End ends the request here, so the duplicate check and insert below do not run
        // after this alert.
        if(re.replace(memberlogin.Value.ToString())=="" || re.replace(password.Value.ToString())=="" || re.replace(email.Value.ToString())=="")
        {
            Response.Write("<script language='javascript'>alert('会员名称、邮件地址、登录密码不能为空！');window.location.href='member_add.aspx';</script>");
            Response.End();
        }
        string sql = "select * from DB_Member where memberlogin='"+re.replace(memberlogin.Value)+"'";
        DataTable dt = access.GreatDs(sql).Tables[0];
        // A row with the same login means the insert is never reached and the form reloads.
        if (dt.Rows.Count > 0)
        {
                Response.Write("<script language='javascript'>alert('对不起，该会员名称已存在，请用别的会员名称！');window.location.href='member_add.aspx';</script>");
                Response.End();
        }
        else
        {
            //访问加密接口
            string pwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(re.replace(password.Value), "MD5");
            int rankValue;
            // A missing or non-numeric rank value gives rankid 0.
            int.TryParse(rankid.SelectedValue, out rankValue);
            // The birthday is stored as the three selected parts joined by '-' without padding,
            // e.g. 1990-5-7. updatetime is DateTime.Now in the server's culture format, and state
            // starts at 1.
            string strSql = "insert into DB_Member (memberlogin,memberpwd,membername,sex,birthday,email,updatetime,state,xinprice,rankid) values ('" + re.replace(memberlogin.Value) + "','" + pwd + "','" + re.replace(membername.Value) + "','" + re.replace(sex.SelectedValue) + "','" + re.replace(birthdayYear.SelectedValue) + "-" + re.replace(birthdayMonth.SelectedValue) + "-" + re.replace(birthdayDay.SelectedValue) + "','" + re.replace(email.Value) + "','" + DateTime.Now + "',1,'" + re.replace(xinprice.Value) + "'," + rankValue + ")";
            access.DoSql(strSql);
            Response.Write("<script language='javascript'>alert('添加成功！');window.location.href='member.aspx';</script>");
            Response.End();
        }
    }
}
