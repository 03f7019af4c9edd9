/*
 * Lists members in a paged, filterable admin grid and deletes members with their related records,
 * either one at a time through a query-string link or in bulk through checked rows. Page_Load
 * stops with a top-frame redirect when no admin session exists. On first load it binds the grid
 * and then runs Bind, which fills the rank list and carries out any requested link deletion. The
 * filter controls (rank, score range, login) are reread on every rebind, so paging, sorting and
 * the search button all show the current filter. Pager links and the page dropdown set
 * GridView1.PageIndex before rebinding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_member : System.Web.UI.Page
{
    /// <summary>
    /// Response.End ends the request once the login redirect script is written, so nothing below
    /// runs without an admin session.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // The client-side CheckSelect check runs before the bulk delete posts back; returning
        // false from onclick cancels the postback.
        ImageButton2.Attributes["onclick"] = "return CheckSelect(true,'del');";
        if (!IsPostBack)
        {
            GridViewBind("");
            Bind();
        }
    }
    private void Bind()
    {
        // Rank items are added after any items declared in the markup, one per DB_Memberank row,
        // with rank as the text and rankid as the value.
        string sqlstr = "select * from DB_Memberank";
        DataTable mydt = access.GreatDs(sqlstr).Tables[0];
        if (mydt.Rows.Count > 0)
        {
            foreach (DataRow dr in mydt.Rows)
            {
                rankid.Items.Add(new ListItem(dr["rank"].ToString(), dr["rankid"].ToString()));
            }
        }
        // A link deletion needs mid, action and a token equal to the session's Admintoken.
        // Whatever the action value, the page then redirects to member.aspx, so an action other
        // than "del" only reloads the list.
        if (Request.QueryString["mid"] != null && Request.QueryString["action"] != null && Request.QueryString["token"] == (string)Session["Admintoken"])
        {
            if (Request.QueryString["action"].ToString() == "del")
            {
                string sqlstr2;
                // int.Parse throws on a non-numeric mid before the first delete, so no table is
                // touched in that case. The deletes run in order: member row, addresses, accounts,
                // messages, cart, orders, account records and scores.
                sqlstr2 = "delete from DB_Member where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
                access.DoSql(sqlstr2);
                sqlstr2 = "DELETE FROM DB_Memberadd where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
                access.DoSql(sqlstr2);
                sqlstr2 = "DELETE FROM DB_account where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
                access.DoSql(sqlstr2);
                sqlstr2 = "DELETE FROM DB_msg where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
                access.DoSql(sqlstr2);
                // Only cart rows with flag=true and order rows with flag=1 are removed here; the
                // member's other cart and order rows remain.
                sqlstr2 = "DELETE FROM DB_car where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + " and flag=true";
                access.DoSql(sqlstr2);
                sqlstr2 = "DELETE FROM DB_order where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + " and flag=1";
                access.DoSql(sqlstr2);
                sqlstr2 = "DELETE FROM DB_accountuser where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
                access.DoSql(sqlstr2);
                sqlstr2 = "DELETE FROM DB_Score where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
                access.DoSql(sqlstr2);
            }
            Response.Write("<script language='javascript'>window.location.href='member.aspx';</script>");
            Response.End();
        }
    }
    private void GridViewBind(string Sqlsort)
    {
        // "where 1=1" lets each optional filter be appended with a leading " and", whichever
        // filters are active.
        string sqlStr = "select * from DB_Member where 1=1";
        // A rank value of "0" means all ranks, so no rank condition is added.
        if (rankid.SelectedValue.ToString() != "0")
        {
            sqlStr += " and rankid=" + int.Parse(rankid.SelectedValue.ToString()) + " ";
        }
        // Both score bounds test the score2 column and both are strict. For example, score1 = 100
        // and score2 = 500 give "score2>100 and score2<500", which leaves out members at exactly
        // 100 or 500. Convert.ToDecimal throws on non-numeric input.
        if (score1.Value.ToString() != "")
        {
            sqlStr += " and score2>" + Convert.ToDecimal(score1.Value) + " ";
        }
        if (score2.Value.ToString() != "")
        {
            sqlStr += " and score2<" + Convert.ToDecimal(score2.Value) + " ";
        }
        if (memberlogin.Value.ToString() != "")
        {
            // The login must match exactly; single quotes are doubled so that a quote in the login
            // stays inside the string literal.
            sqlStr += " and memberlogin='" + memberlogin.Value.ToString().Replace("'", "''") + "' ";
        }
        DataTable mydt = access.GreatDs(sqlStr).Tables[0];
        GridView1.DataSource = mydt.DefaultView;
        // DataBind applies the grid's paging, so the PageCount and PageIndex read below reflect
        // the bound row count.
        GridView1.DataBind();
        LblCurrentIndex.Text = "当前第 " + (GridView1.PageIndex + 1).ToString() + "页";
        LblPageCount.Text = "共 " + GridView1.PageCount.ToString() + "页";
        LblRecordCount.Text = "总计 " + mydt.Rows.Count.ToString() + "个记录";
        // With no rows, the pager links and all three labels are hidden; with a single page, only
        // the links are hidden.
        if (mydt.Rows.Count == 0)
        {
            btnFirst.Visible = false; btnPrev.Visible = false; btnNext.Visible = false; btnLast.Visible = false; LblCurrentIndex.Visible = false; LblPageCount.Visible = false; LblRecordCount.Visible = false;
        }
        else if (GridView1.PageCount == 1)
        {
            btnFirst.Visible = false; btnPrev.Visible = false; btnNext.Visible = false; btnLast.Visible = false;
        }
        // Command names hold one-based target page numbers, which PagerButtonClick turns back into
        // a zero-based index. At PageIndex 2 of 5 pages, Prev gets "2", Next "4" and Last "5"; on
        // the first page Prev stays "1".
        btnFirst.CommandName = "1";
        btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
        btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
        btnLast.CommandName = GridView1.PageCount.ToString();
        // The page dropdown is rebuilt with entries 1 to PageCount, so its zero-based
        // SelectedIndex lines up with PageIndex.
        ddlCurrentPage.Items.Clear();
        if (GridView1.PageCount > 0)
        {
            for (int i = 1; i <= GridView1.PageCount; i++)
            {
                ddlCurrentPage.Items.Add(i.ToString());
            }
            ddlCurrentPage.SelectedIndex = GridView1.PageIndex;
        }
    }
    protected void PagerButtonClick(object sender, EventArgs e)
    {
        // Subtracting 1 converts the link's one-based CommandName to the grid's zero-based
        // PageIndex; rebinding then shows that page.
        GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
        GridViewBind("");
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
                // Only rows holding CheckBox1 get the width, the hover highlight and the hidden
                // column; the mouseout handler restores the row's own inline background color.
                CheckBox chkitem = (CheckBox)e.Row.FindControl("CheckBox1");
                if (chkitem != null)
                {
                    e.Row.Cells[1].Width = 180;
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                    // Column 5 is hidden in data rows and in the header row alike, so the header
                    // cells stay aligned with the data cells.
                    e.Row.Cells[5].Visible = false;
                }
                break;
            case DataControlRowType.Header:
                CheckBox chkall = (CheckBox)e.Row.FindControl("CheckBox1");
                if (chkall != null)
                {
                    chkall.Attributes.Add("onclick", "SelectAll(this.checked)");
                    e.Row.Cells[5].Visible = false;
                }
                break;
        }
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The sort handler builds the same filter query and rebinds, so sorting keeps the current
        // filters and page index.
        string sqlsort = "select * from DB_Member where 1=1";
        if (rankid.SelectedValue.ToString() != "0")
        {
            sqlsort += " and rankid=" + int.Parse(rankid.SelectedValue.ToString()) + " ";
        }
        if (score1.Value.ToString() != "")
        {
            sqlsort += " and score2>" + Convert.ToDecimal(score1.Value) + " ";
        }
        if (score2.Value.ToString() != "")
        {
            sqlsort += " and score2<" + Convert.ToDecimal(score2.Value) + " ";
        }
        if (memberlogin.Value.ToString() != "")
        {
            sqlsort += " and memberlogin='" + memberlogin.Value.ToString().Replace("'", "''") + "' ";
        }
        GridViewBind(sqlsort);
    }
    protected void ddlCurrentPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Dropdown entries start with page 1 at index 0, so SelectedIndex equals the target
        // PageIndex directly.
        GridView1.PageIndex = ddlCurrentPage.SelectedIndex;
        GridViewBind("");
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        string sqlstr;
        // Only rows on the current page are checked, and DataKeys[i] gives the memberid of row i.
        // The FindControl result is cast straight to CheckBox, so each data row must contain
        // CheckBox1.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox chkitem = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (chkitem.Checked)
            {
                sqlstr = "DELETE FROM DB_Member where memberid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
                sqlstr = "DELETE FROM DB_Memberadd where memberid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
                sqlstr = "DELETE FROM DB_account where memberid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
                sqlstr = "DELETE FROM DB_msg where memberid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
                // Unlike the link deletion, the bulk path removes every cart and order row of the
                // member, with no flag condition.
                sqlstr = "DELETE FROM DB_car where memberid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
                sqlstr = "DELETE FROM DB_order where memberid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
                sqlstr = "DELETE FROM DB_accountuser where memberid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
                sqlstr = "DELETE FROM DB_Score where memberid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sqlstr);
            }
        }
        // Redirecting after the loop reloads member.aspx, so the filters and page index return to
        // their defaults.
        Response.Write("<script language=javascript>window.location.href='member.aspx';</script>");
        Response.End();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Search rebinds with the current filter values and keeps GridView1.PageIndex as it is.
        GridViewBind("");
    }

}
