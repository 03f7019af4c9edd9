/*
 * Adds or edits an account record for a member, who is identified on the form by email. On first
 * load the payment list is filled; when an aid query value is present, the existing record and its
 * member's email are loaded into the form. On submit the amount must parse as a decimal and the
 * email must match a member. The record is then updated when aid is present, or inserted
 * otherwise, and each outcome ends with an alert script and Response.End.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_member_member_account_add : System.Web.UI.Page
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
            // Bind must run before upbind, because upbind selects a pay value that has to be in
            // the list already.
            Bind();
            if (Request.QueryString["aid"] != null)
            {
                upbind();
            }
        }
    }
    private void upbind()
    {
        // The record is found by auserid, and its memberid then locates the member whose email
        // fills the memberlogin field. If no record exists, the form stays empty.
        string sqlstr = "select * from DB_accountuser where auserid=" + int.Parse(Request.QueryString["aid"]) + "";
        DataTable mydt = access.GreatDs(sqlstr).Tables[0];
        if (mydt.Rows.Count > 0)
        {
            sqlstr = "select * from DB_Member where memberid=" + mydt.Rows[0]["memberid"].ToString() + "";
            DataTable mydt2 = access.GreatDs(sqlstr).Tables[0];
            if (mydt2.Rows.Count > 0)
            {
                memberlogin.Value = mydt2.Rows[0]["email"].ToString();
            }
            price1.Value = mydt.Rows[0]["price1"].ToString();
            atype.SelectedValue = mydt.Rows[0]["atype"].ToString();
            usercontent.Text = mydt.Rows[0]["usercontent"].ToString();
            membercontent.Text = mydt.Rows[0]["membercontent"].ToString();
            pay.SelectedValue = mydt.Rows[0]["pay"].ToString();
            states.SelectedValue = mydt.Rows[0]["states"].ToString();
        }
    }
    private void Bind()
    {
        // Only payment methods with flag=1 are offered, shown by name with payid as the value.
        string sqlstr = "select * from DB_Pay where flag=1";
        DataTable mydt = access.GreatDs(sqlstr).Tables[0];
        if (mydt.Rows.Count > 0)
        {
            foreach (DataRow dr in mydt.Rows)
            {
                pay.Items.Add(new ListItem(dr["payname"].ToString(), dr["payid"].ToString()));
            }
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        decimal priceValue;
        // A non-numeric amount writes an alert with history.back, and Response.End stops the
        // handler there.
        if (!decimal.TryParse(price1.Value, out priceValue))
        {
            Response.Write("<script language='javascript'>alert('对不起，金额必须是数字！');history.back();</script>");
            Response.End();
        }
        // The member is looked up by email, not by login, and the first matching row supplies
        // memberid.
        string sqlstr = "select * from DB_Member where email='" + re.replace(memberlogin.Value) + "'";
        DataTable mydt = access.GreatDs(sqlstr).Tables[0];
        if (mydt.Rows.Count > 0)
        {
            if (Request.QueryString["aid"] != null)
            {
                // updatetime takes DateTime.Now in the server culture's default text form, and
                // username records the admin login held in the session.
                sqlstr = "update DB_Accountuser set memberid=" + mydt.Rows[0]["memberid"].ToString() + ",price1=" + priceValue + ",pay=" + int.Parse(pay.SelectedValue) + ",atype='" + re.replace(atype.SelectedValue) + "',usercontent='" + re.replace(usercontent.Text) + "',membercontent='" + re.replace(membercontent.Text) + "',states=" + re.replace(states.SelectedValue) + ",updatetime='" + DateTime.Now + "',username='" + Session["Adminlogin"] + "' where auserid=" + int.Parse(Request.QueryString["aid"]) + "";
                access.DoSql(sqlstr);
                Response.Write("<script language='javascript'>alert('修改成功！');window.location.href='member_account.aspx';</script>");
                Response.End();
            }
            else
            {
                sqlstr = "insert into DB_Accountuser (memberid,price1,pay,atype,usercontent,membercontent,states,updatetime,username) values (" + mydt.Rows[0]["memberid"].ToString() + "," + priceValue + "," + int.Parse(pay.SelectedValue) + ",'" + re.replace(atype.SelectedValue) + "','" + re.replace(usercontent.Text) + "','" + re.replace(membercontent.Text) + "'," + re.replace(states.SelectedValue) + ",'" + DateTime.Now + "','" + Session["Adminlogin"] + "')";
                access.DoSql(sqlstr);
                Response.Write("<script language='javascript'>alert('添加成功！');window.location.href='member_account.aspx';</script>");
                Response.End();
            }
        }
        else
        {
            // The redirect goes to the add page without aid, so a failed edit returns to an empty
            // add form.
            Response.Write("<script language='javascript'>alert('对不起，用户不存在！');window.location.href='member_account_add.aspx';</script>");
            Response.End();
        }
    }
}
