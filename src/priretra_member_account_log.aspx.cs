/*
 * Shows one member's score history together with a summary of that member's score totals, with the
 * member chosen by the mid query value. Without an admin session the page redirects the top frame
 * to login and stops. The grid, pager links and page dropdown use the same paging scheme as the
 * member list: link command names hold one-based page numbers, which are converted back to a
 * zero-based PageIndex before each rebind. Nothing is bound when mid is absent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_member_account_log : System.Web.UI.Page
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
            // Both binds run only on a first request that carries mid; a non-numeric mid makes
            // int.Parse throw inside GridViewBind.
            if (Request.QueryString["mid"] != null)
            {
                GridViewBind("");
                Bind();
            }
        }
    }
    private void Bind()
    {
        string sqlstr;
        // Bind reads the first matching member row; when no row exists, the summary label keeps
        // its markup text.
        sqlstr = "select memberlogin,score1,score2,score3 from DB_Member where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
        DataTable mydt = access.GreatDs(sqlstr).Tables[0];
        if (mydt.Rows.Count > 0)
        {
            // Only the login is HTML-encoded; the three score columns are inserted as stored, in
            // the order score1, score2, score3.
            total.Text = "<font color='#666666'><strong>当前会员：</strong>" + Server.HtmlEncode(mydt.Rows[0]["memberlogin"].ToString()) + " <strong>总积分：</strong>" + mydt.Rows[0]["score1"].ToString() + "点 <strong>未完成订单占用：</strong>" + mydt.Rows[0]["score2"].ToString() + "点 <strong>有效使用积分：</strong>" + mydt.Rows[0]["score3"].ToString() + " 点</font>";

        }
    }
    private void GridViewBind(string Sqlsort)
    {
        // Every DB_Score row of the member is loaded, and the grid splits them into pages itself
        // after DataBind.
        string sqlStr = "select * from DB_Score where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
        DataTable mydt = access.GreatDs(sqlStr).Tables[0];
        GridView1.DataSource = mydt.DefaultView;
        GridView1.DataBind();
        LblCurrentIndex.Text = "当前第 " + (GridView1.PageIndex + 1).ToString() + "页";
        LblPageCount.Text = "共 " + GridView1.PageCount.ToString() + "页";
        LblRecordCount.Text = "总计 " + mydt.Rows.Count.ToString() + "个记录";
        if (mydt.Rows.Count == 0)
        {
            btnFirst.Visible = false; btnPrev.Visible = false; btnNext.Visible = false; btnLast.Visible = false; LblCurrentIndex.Visible = false; LblPageCount.Visible = false; LblRecordCount.Visible = false;
        }
        else if (GridView1.PageCount == 1)
        {
            btnFirst.Visible = false; btnPrev.Visible = false; btnNext.Visible = false; btnLast.Visible = false;
        }
        // At PageIndex 0 of 3 pages, Prev gets "1", Next "2" and Last "3"; PagerButtonClick
        // subtracts 1 from these values.
        btnFirst.CommandName = "1";
        btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
        btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
        btnLast.CommandName = GridView1.PageCount.ToString();
        ddlCurrentPage.Items.Clear();
        // When there are zero pages, the loop adds nothing to the dropdown.
        for (int i = 1; i <= GridView1.PageCount; i++)
        {
            ddlCurrentPage.Items.Add(i.ToString());
        }
        ddlCurrentPage.SelectedIndex = GridView1.PageIndex;
    }
    protected void PagerButtonClick(object sender, EventArgs e)
    {
        GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
        GridViewBind("");
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
                CheckBox chkitem = (CheckBox)e.Row.FindControl("CheckBox1");
                if (chkitem != null)
                {
                    // Rows without CheckBox1 get no width or hover handlers; the mouseout handler
                    // restores the row's inline background color.
                    e.Row.Cells[1].Width = 180;
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                }
                break;
            case DataControlRowType.Header:
                CheckBox chkall = (CheckBox)e.Row.FindControl("CheckBox1");
                if (chkall != null)
                {
                    chkall.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
                break;
        }
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Sorting reruns the bind for the same member and keeps the current page index.
        string sqlsort = "select * from DB_Score where memberid=" + int.Parse(Request.QueryString["mid"].ToString()) + "";
        GridViewBind(sqlsort);
    }
    protected void ddlCurrentPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Dropdown index 0 is page 1, so SelectedIndex maps straight to PageIndex.
        GridView1.PageIndex = ddlCurrentPage.SelectedIndex;
        GridViewBind("");

    }
}
