/*
 * Lists account-user records from DB_Accountuser in an admin grid, filtered by member login, type,
 * state and payment method, with its own pager controls and single or bulk deletion. Page_Load
 * checks the admin session, and on first load GridViewBind builds and binds the filtered query
 * while Bind fills the payment list and carries out a query-string delete. Filter and pager events
 * all rebind through GridViewBind. RowDataBound replaces raw ids and codes with member links,
 * payment names and state labels. Both delete paths end with a script redirect to
 * member_account.aspx and Response.End, so the next request starts from a bare URL.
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

public partial class priretra_member_member_account : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no admin login in session, the script sends the topmost window to the login page,
        // and Response.End stops the rest of Page_Load.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // The client click returns CheckSelect's result, so a false result cancels the postback to
        // ImageButton2_Click.
        ImageButton2.Attributes["onclick"] = "return CheckSelect(true,'del');";
        if (!IsPostBack)
        {
            // Binding runs only on the first request; postbacks rebind from their own handlers, so
            // the page index and filter inputs are kept.
            GridViewBind("");
            Bind();
        }
    }
    private void Bind()
    {
        // Only payment methods with flag=1 are added, each showing payname with payid as the value
        // that the pay filter later parses.
        string sj = "select * from DB_Pay where flag=1";
        DataTable dt = access.GreatDs(sj).Tables[0];
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                payment.Items.Add(new ListItem(dr["payname"].ToString(), dr["payid"].ToString()));
            }
        }
        // A delete needs aid and action present and the token value equal to
        // Session["Admintoken"]; otherwise the page renders normally.
        if (Request.QueryString["aid"] != null && Request.QueryString["action"] != null && Request.QueryString["token"] == (string)Session["Admintoken"])
        {
            if (Request.QueryString["action"].ToString() == "del")
            {
                int aid;
                // A non-numeric aid leaves aid at 0, so aid=abc issues a delete for auserid=0.
                int.TryParse(Request.QueryString["aid"].ToString(), out aid);
                string delsql = "delete from DB_Accountuser where auserid=" + aid + "";
                access.DoSql(delsql);
            }
            // Any matching request, even one with an unrecognised action, ends in a redirect to
            // the bare page, which drops the query string so a reload does not repeat it.
            Response.Write("<script language='javascript'>window.location.href='member_account.aspx';</script>");
            Response.End();
        }
    }
    /// <summary>
    /// Builds the list query from the four filter controls, binds it to GridView1 at its current
    /// PageIndex, then refreshes the count labels, pager button targets and page dropdown.
    /// </summary>
    private void GridViewBind(string Sqlsort)
    {
        string sql;
        // "where 1=1" lets every filter append with a leading " and " without tracking which
        // clause comes first.
        sql = "select * from DB_Accountuser where 1=1 ";
        // The login is first resolved to a memberid; if no member matches, no clause is added and
        // the grid shows every member's records rather than none.
        if (memberlogin.Value.ToString() != "")
        {
            string sj = "select * from DB_member where memberlogin='" + re.replace(memberlogin.Value.ToString()) + "'";
            DataTable dt = access.GreatDs(sj).Tables[0];
            if (dt.Rows.Count > 0)
            {
                sql = sql + " and memberid=" + dt.Rows[0]["memberid"].ToString() + " ";
            }
        }
        if (atype.Value.ToString() != "")
        {
            sql = sql + " and atype='" + re.replace(atype.Value.ToString()) + "' ";
        }
        // "-1" means no state filter; a non-numeric value parses to 0 and filters on states=0.
        if (states.Value.ToString() != "-1")
        {
            int stateValue;
            int.TryParse(states.Value.ToString(), out stateValue);
            sql = sql + " and states=" + stateValue + " ";
        }
        // "0" means any payment; other values are parsed as a payid, and a failed parse gives
        // pay=0.
        if (payment.Text.ToString() != "0")
        {
            int payValue;
            int.TryParse(payment.Text.ToString(), out payValue);
            sql = sql + " and pay=" + payValue + " ";
        }
		DataTable dt1 = access.GreatDs(sql).Tables[0];
        GridView1.DataSource = dt1.DefaultView;
        GridView1.DataBind();
        // PageIndex is zero-based, so the label shows PageIndex + 1; the record count covers the
        // whole DataTable, not just the current page.
        LblCurrentIndex.Text = "当前第 " + (GridView1.PageIndex + 1).ToString() + "页";
        LblPageCount.Text = "共 " + GridView1.PageCount.ToString() + "页";
        LblRecordCount.Text = "总计 " + dt1.Rows.Count.ToString() + "个记录";
        // No rows hides the four buttons and all three labels; exactly one page hides only the
        // buttons.
        if (dt1.Rows.Count == 0)
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
            LblCurrentIndex.Visible = false;
            LblPageCount.Visible = false;
            LblRecordCount.Visible = false;
        }
        else
        {
            if (GridView1.PageCount == 1)
            {
                btnFirst.Visible = false;
                btnPrev.Visible = false;
                btnNext.Visible = false;
                btnLast.Visible = false;
            }
        }
        // Each CommandName holds a 1-based target page that PagerButtonClick turns back into an
        // index. With PageIndex 2 of 5 pages: First "1", Prev "2", Next "4", Last "5".
        btnFirst.CommandName = "1";
        btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
        // With a single page, Next targets page 1, so it stays where it is.
        btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
        btnLast.CommandName = GridView1.PageCount.ToString();
        ddlCurrentPage.Items.Clear();
        if (GridView1.PageCount > 0)
        {
            for (int i = 1; i <= GridView1.PageCount; i++)
            {
                ddlCurrentPage.Items.Add(i.ToString());
            }
            // Items run 1..PageCount, so item index i lines up with PageIndex i.
            ddlCurrentPage.SelectedIndex = GridView1.PageIndex;
        }
    }
    protected void PagerButtonClick(object sender, System.EventArgs e)
    {
        // CommandName is the 1-based page set in GridViewBind; "4", for example, becomes PageIndex
        // 3 before rebinding.
        GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
        GridViewBind("");
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Cells used below: 1 member id, 5 payment id, 6 state code, and 8 the value placed in the
        // edit link, which is then hidden.
        if (e.Row.RowType == DataControlRowType.Header | e.Row.RowType == DataControlRowType.DataRow)
        {
            CheckBox chkitem = (CheckBox)e.Row.FindControl("CheckBox1");
            if (chkitem != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Member id 0 gets a fixed label with no lookup. Any other id costs one
                    // DB_Member query per row, and an unknown id leaves the number in place.
                    if (e.Row.Cells[1].Text == "0")
                    {
                        e.Row.Cells[1].Text = "匿名用户";
                    }
                    else
                    {
                        string sj = "select * from DB_Member where memberid=" + e.Row.Cells[1].Text.ToString() + "";
                        DataTable dt = access.GreatDs(sj).Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            e.Row.Cells[1].Text = "<a href=member_account_add.aspx?aid=" + e.Row.Cells[8].Text + ">" + Server.HtmlEncode(dt.Rows[0]["memberlogin"].ToString()) + "</a>";
                        }
                    }
                    // Each data row also queries DB_Pay; an unmatched payid leaves the raw id in
                    // the cell.
                    string sj1 = "select * from DB_Pay where payid=" + e.Row.Cells[5].Text.ToString() + "";
                    DataTable dt1 = access.GreatDs(sj1).Tables[0];
                    if (dt1.Rows.Count > 0)
                    {
                        e.Row.Cells[5].Text = dt1.Rows[0]["payname"].ToString();
                    }
                    // States 1 and 2 get their own labels; every other value, including an empty
                    // one, gets the third label.
                    if (e.Row.Cells[6].Text.ToString() == "1")
                    {
                        e.Row.Cells[6].Text = "已完成";
                    }
                    else
                    {
                        if (e.Row.Cells[6].Text.ToString() == "2")
                        {
                            e.Row.Cells[6].Text = "取消";
                        }
                        else
                        {
                            e.Row.Cells[6].Text = "未确认";
                        }
                    }
                    // Mouseout restores the row's own inline background colour, so the hover
                    // highlight is removed.
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                }
                else
                {
                    if (e.Row.RowType == DataControlRowType.Header)
                    {
                        // Only the header checkbox gets the select-all handler; row checkboxes are
                        // read on the server in ImageButton2_Click.
                        chkitem.Attributes.Add("onclick", "SelectAll(this.checked)");
                    }
                }
                // Cell 8 is hidden in header and data rows alike, so the columns stay aligned.
                e.Row.Cells[8].Visible = false;
            }
        }
    }
    /// <summary>
    /// Assembles a filter query from the same four controls GridViewBind reads and passes it to
    /// GridViewBind.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string sj1;
        string strSql = "select * from DB_Accountuser where 1=1";
        if (memberlogin.Value.ToString() != "")
        {
            sj1 = "select * from DB_member where memberlogin='" + re.replace(memberlogin.Value.ToString()) + "'";
            DataTable dt = access.GreatDs(sj1).Tables[0];
            if (dt.Rows.Count > 0)
            {
                strSql = strSql + " and memberid=" + dt.Rows[0]["memberid"].ToString() + " ";
            }
        }
        if (atype.Value.ToString() != "")
        {
            strSql = strSql + " and atype='" + re.replace(atype.Value.ToString()) + "' ";
        }
        if (states.Value.ToString() != "-1")
        {
            int stateValue;
            int.TryParse(states.Value.ToString(), out stateValue);
            strSql = strSql + " and states=" + stateValue + " ";
        }
        if (payment.Text.ToString() != "")
        {
            int payValue;
            int.TryParse(payment.Text.ToString(), out payValue);
            strSql = strSql + " and pay=" + payValue + " ";
        }
        GridViewBind(strSql);
    }
    protected void ddlCurrentPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The dropdown's SelectedIndex already equals the zero-based page index, so no conversion
        // is needed.
        GridView1.PageIndex = ddlCurrentPage.SelectedIndex;
        GridViewBind("");
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        // Rows and DataKeys share an index and cover only the current page, so only checked rows
        // on the page being shown are deleted.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox chkitem = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (chkitem.Checked)
            {
                string sql;
                sql = "DELETE FROM DB_accountuser where auserid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sql);
            }
        }
        Response.Write("<script language=javascript>window.location.href='member_account.aspx';</script>");
        Response.End();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // The search button only rebinds; GridViewBind reads the filter controls itself.
        GridViewBind("");
    }
}
