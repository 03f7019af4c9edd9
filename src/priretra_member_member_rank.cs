/*
 * Lists member ranks from DB_memberank and lets an admin toggle two flags per rank or delete ranks
 * one at a time or in bulk. Bind binds the grid. When the query string carries rankid, action and
 * the session token, Bind applies the action and redirects back. RowDataBound turns the two flag
 * cells into yes/no image links that carry those same parameters, so each click returns through
 * Bind. Deleting a rank, by either path, also deletes its DB_Memberprice rows.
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

public partial class priretra_member_member_rank : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // Returning CheckSelect's result lets the client script cancel the bulk-delete postback.
        ImageButton1.Attributes["onclick"] = "return CheckSelect(true,'del');";
        if (!IsPostBack)
        {
            Bind();
        }
    }
    private void Bind()
    {
        string sql = "select * from DB_memberank";
        GridView1.DataSource = access.GreatDs(sql);
        GridView1.DataBind();
        // Nothing happens unless rankid and action are present and token equals
        // Session["Admintoken"]. The grid is already bound, but the redirect script and
        // Response.End below end the request before it renders.
        if (Request.QueryString["rankid"] != null && Request.QueryString["action"] != null && Request.QueryString["token"] == (string)Session["Admintoken"])
        {
            int rid;
            // A non-numeric rankid becomes 0.
            int.TryParse(Request.QueryString["rankid"].ToString(), out rid);
            // "yess" clears isshow and "noo" sets it; "yes" clears ismember and "no" sets it. The
            // links in RowDataBound always send the action that flips the current value.
            if (Request.QueryString["action"].ToString() == "yess")
            {
                string updatesql = "update DB_memberank set isshow=0 where rankid=" + rid + "";
                access.DoSql(updatesql);
            }
            if (Request.QueryString["action"].ToString() == "noo")
            {
                string updatesql = "update DB_memberank set isshow=1 where rankid=" + rid + "";
                access.DoSql(updatesql);
            }
            if (Request.QueryString["action"].ToString() == "yes")
            {
                string updatesql = "update DB_memberank set ismember=0 where rankid=" + rid + "";
                access.DoSql(updatesql);
            }
            if (Request.QueryString["action"].ToString() == "no")
            {
                string updatesql = "update DB_memberank set ismember=1 where rankid=" + rid + "";
                access.DoSql(updatesql);
            }
            // The rank and its member prices are removed together, so no price row keeps a deleted
            // rankid.
            if (Request.QueryString["action"].ToString() == "del")
            {
                string delsql = "delete from DB_memberank where rankid=" + rid + "";
                access.DoSql(delsql);
                string delsql1 = "delete from DB_Memberprice where rankid=" + rid + "";
                access.DoSql(delsql1);
            }
            Response.Write("<script language='javascript'>window.location.href='member_rank.aspx';</script>");
            Response.End();
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Cells used: 0 checkbox, 5 ismember, 6 isshow, 7 rankid, which is hidden after use.
        if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Cells[0].Width = 5;
            CheckBox chkitem = (CheckBox)e.Row.FindControl("CheckBox1");
            if (chkitem != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    e.Row.Cells[1].Width = 180;
                    // A True flag links to the action that clears it. For example, ismember True
                    // renders yes.gif with action=yes, which sets ismember=0.
                    if (e.Row.Cells[5].Text == "True")
                    {
                        // The session token goes into each link, so Bind's token check passes when
                        // it is clicked.
                        e.Row.Cells[5].Text = "<a href=member_rank.aspx?action=yes&amp;rankid=" + e.Row.Cells[7].Text + "&amp;token=" + Session["Admintoken"] + "><img src='../images/yes.gif' border='0' /></a>";
                    }
                    else
                    {
                        e.Row.Cells[5].Text = "<a href=member_rank.aspx?action=no&amp;rankid=" + e.Row.Cells[7].Text + "&amp;token=" + Session["Admintoken"] + "><img src='../images/no.gif' border='0' /></a>";
                    }
                    if (e.Row.Cells[6].Text == "True")
                    {
                        e.Row.Cells[6].Text = "<a href=member_rank.aspx?action=yess&amp;rankid=" + e.Row.Cells[7].Text + "&amp;token=" + Session["Admintoken"] + "><img src='../images/yes.gif' border='0' /></a>";
                    }
                    else
                    {
                        e.Row.Cells[6].Text = "<a href=member_rank.aspx?action=noo&amp;rankid=" + e.Row.Cells[7].Text + "&amp;token=" + Session["Admintoken"] + "><img src='../images/no.gif' border='0' /></a>";
                    }
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                }
                // Rank 1 has its checkbox cell emptied, so no checkbox is rendered for it. In the
                // else branch only the header checkbox gets the select-all handler.
                if (e.Row.Cells[7].Text.ToString() == "1")
                {
                    e.Row.Cells[0].Text = "";
                }
                else
                {
                    if (e.Row.RowType == DataControlRowType.Header)
                    {
                        chkitem.Attributes.Add("onclick", "SelectAll(this.checked)");
                    }
                }
                // Cell 7 is hidden in header and data rows alike to keep the columns aligned.
                e.Row.Cells[7].Visible = false;
            }
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // For each checked row on the current page, the row's data key deletes both the rank and
        // its member prices.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox chkitem = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (chkitem.Checked)
            {
                string sql;
                sql = "DELETE FROM DB_memberank where rankid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sql);
                sql = "DELETE FROM DB_Memberprice where rankid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(sql);
            }
        }
        Response.Write("<script language=javascript>window.location.href='member_rank.aspx';</script>");
        Response.End();
    }
}
