/*
 * Lists DB_Msg entries for an admin in GridView1 with a hand-built pager. The list is filtered by
 * the msg_type dropdown and an exact title match. Messages can be deleted one at a time through a
 * query-string link or in bulk through row checkboxes. GridViewBind runs the filtered query, then
 * resets the pager labels, buttons and page dropdown after each bind; the paging, sorting and
 * search handlers all call it. GridView1_RowDataBound turns stored ids and flags into readable
 * text row by row.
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

public partial class priretra_member_member_msg : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // The client-side CheckSelect call runs before the postback, and returning false from it
        // cancels the bulk delete.
        ImageButton2.Attributes["onclick"] = "return CheckSelect(true,'del');";
        if (!IsPostBack)
        {
            GridViewBind("");
            Bind();
        }
    }
    private void Bind()
    {
        string Sql = "select * from DB_Msgtype";
        DataTable dt = access.GreatDs(Sql).Tables[0];
        if (dt.Rows.Count > 0)
        {
            foreach (DataRow rw in dt.Rows)
            {
               msg_type.Items.Add(new ListItem(rw["msgtype"].ToString(),rw["msgtypeid"].ToString()));
            }
        }
        
        // The single delete runs only when the token in the query string equals the session's
        // Admintoken. Whatever action is given, the page then reloads without the query string, so
        // a refresh does not repeat it.
        if (Request.QueryString["mid"]!=null && Request.QueryString["action"]!=null && Request.QueryString["token"] == (string)Session["Admintoken"])
        {
            if (Request.QueryString["action"].ToString() == "del")
            {
                string Sqd;
                Sqd = "delete from DB_Msg where msgid=" + Convert.ToInt32(Request.QueryString["mid"]) + "";
                access.DoSql(Sqd);                
            }
                Response.Write("<script language='javascript'>window.location.href='member_msg.aspx';</script>");
                Response.End();
            
        }

    }
    private void GridViewBind(string Sqlsort)
    {
        string Sql;
        // The constant 1=1 lets each optional filter be appended with a leading "and". A type
        // value of "0" means no type filter, and quotes in the title are doubled before it is
        // spliced in.
        Sql = "select * from DB_Msg where 1=1 ";
        if (msg_type.SelectedValue.ToString() != "0")
        {
            Sql = Sql + " and msgtypeid=" + msg_type.SelectedValue.ToString() + " ";
            
        }
        if (keyname.Value.ToString()!="")
        {
            Sql = Sql + " and title='" + keyname.Value.ToString().Replace("'", "''") + "' ";
        }        
        
        
        DataTable dt = access.GreatDs(Sql).Tables[0];
        GridView1.DataSource = dt.DefaultView;
        GridView1.DataBind();

        // Pager labels are 1-based while PageIndex is 0-based. With no rows the whole pager is
        // hidden; with a single page only the buttons are hidden.
        LblCurrentIndex.Text = "当前第 " + (GridView1.PageIndex + 1).ToString() + "页";
        LblPageCount.Text = "共 " + GridView1.PageCount.ToString() + "页";
        LblRecordCount.Text = "总计 " + dt.Rows.Count.ToString() + "个记录";
        if (dt.Rows.Count == 0)
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;

            LblCurrentIndex.Visible = false;
            LblPageCount.Visible = false;
            LblRecordCount.Visible = false;

        }
        else if (GridView1.PageCount == 1)
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
        }
        // Each pager button's CommandName holds the 1-based target page, which PagerButtonClick
        // turns back into an index. For example, on page 3 of 5 (PageIndex 2), Prev holds "2" and
        // Next holds "4".
        btnFirst.CommandName = "1";
        btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
        btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
        btnLast.CommandName = GridView1.PageCount.ToString();

        ddlCurrentPage.Items.Clear();
        if (GridView1.PageCount > 0)
        {

            for (int i = 1; i <= GridView1.PageCount; i++)
            {
                ddlCurrentPage.Items.Add(i.ToString());
            }
            // Entries are pages 1 to PageCount in order, so the selected index equals PageIndex
            // and ddlCurrentPage_SelectedIndexChanged can copy it straight back.
            ddlCurrentPage.SelectedIndex = GridView1.PageIndex;
        }

    }
    protected void PagerButtonClick(object sender, EventArgs e)
    {
        GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
        GridViewBind("");
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
        {
            CheckBox chkitem = (CheckBox)e.Row.FindControl("CheckBox1");
            if (chkitem != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    string Sql;
                    // Cell positions are fixed: cell 1 holds the member id, cell 3 the type id and
                    // cell 5 the reply flag. A member id of 0 is shown as an anonymous user.
                    if (e.Row.Cells[1].Text=="0")
                    {
                        e.Row.Cells[1].Text = "匿名用户";
                    }
                    else
                    {
                    // Each data row triggers up to two extra lookups, one for the member login and
                    // one for the type name. An unmatched id leaves the raw number in the cell.
                    Sql = "select * from DB_Member where memberid=" + e.Row.Cells[1].Text.ToString() + "";
                    DataTable dt = access.GreatDs(Sql).Tables[0];
                    if (dt.Rows.Count>0)
                    {
                        // The login is HTML-encoded before it replaces the cell text, since cell
                        // text is written out as markup.
                        e.Row.Cells[1].Text = Server.HtmlEncode(dt.Rows[0]["memberlogin"].ToString());
                    }
                    }

                    Sql = "select * from DB_Msgtype where msgtypeid=" + e.Row.Cells[3].Text.ToString() + "";
                    DataTable typedt = access.GreatDs(Sql).Tables[0];
                    if (typedt.Rows.Count>0)
                    {
                        e.Row.Cells[3].Text = typedt.Rows[0]["msgtype"].ToString();
                    }
                    // A flag of "1" matches the states=1 written when a reply is saved and is
                    // shown as replied; anything else shows as unreplied.
                    if (e.Row.Cells[5].Text.ToString()=="1")
                    {
                        e.Row.Cells[5].Text = "已回复";
                    }
                    else
                    {
                        e.Row.Cells[5].Text = "未回复";
                    }

                    // The mouse-out handler restores the row's own background colour, captured at
                    // bind time.
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                }
                else if (e.Row.RowType == DataControlRowType.Header)
                {
                    chkitem.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
                // Cell 6 is hidden for the header and for each data row that has CheckBox1.
                e.Row.Cells[6].Visible = false;
            }
        }
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string Sql = "select * from DB_Msg where 1=1 ";
        if (msg_type.SelectedValue.ToString() != "0")
        {
            Sql = Sql + " and msgtypeid=" + msg_type.SelectedValue.ToString() + " ";
        }
        if (keyname.Value.ToString() != "")
        {
            Sql = Sql + " and title='" + keyname.Value.ToString() + "' ";
        }
    GridViewBind(Sql);
    }
    protected void ddlCurrentPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView1.PageIndex = ddlCurrentPage.SelectedIndex;
        GridViewBind("");

    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {

            CheckBox chkitem = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (chkitem.Checked)
            {
                // DataKeys is indexed in step with Rows, so row i's key is used as the msgid to
                // delete. Afterwards the page reloads to show the remaining list.
                string Sql = "DELETE FROM DB_Msg where msgid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(Sql);
            }
        }
        Response.Write("<script language=javascript>window.location.href='member_msg.aspx';</script>");
        Response.End();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        GridViewBind("");
    }
}
