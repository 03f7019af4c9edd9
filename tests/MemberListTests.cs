/*
 * Tests admin login and the member list page: searching by login and rank, paging, and deleting a
 * member by link and by tick, together with the member's rows in the related tables.
 */
using Xunit;

public class MemberListTests
{
    [Fact]
    public void LoginRefusesAWrongPasswordAndOpensTheAdminAreaForTheRightOne()
    {
        Site site = new Site();
        // With a wrong password the page answers with an alert. The member page then sends the
        // browser to the login page, since no session was set.
        Assert.Contains("alert(", site.Login("admin", "wrong"));
        Assert.Contains("window.top.location.href='../login.aspx'", site.Get("member.aspx"));
        Assert.Contains("member/member.aspx", site.Login("admin", "admin"));
        Assert.Contains("rankid", site.Get("member.aspx"));
    }

    [Fact]
    public void SearchesByLoginNameAndByRankAndPages()
    {
        Site.Sql("insert into DB_Memberank (rankid, rank, isshow, ismember) values (7, 'gold', 1, 1)");
        Site.Member("searched");
        Site.Member("golden", 7);
        Site site = Site.Admin();
        site.Get("member.aspx");
        // A rankid of "0" sets no rank filter, so only the login name narrows the list here.
        string html = site.Click("ImageButton1", ("memberlogin", "searched"), ("rankid", "0"));
        Assert.Contains(">searched<", html);
        Assert.DoesNotContain(">golden<", html);
        html = site.Click("ImageButton1", ("memberlogin", ""), ("rankid", "7"));
        Assert.Contains(">golden<", html);
        Assert.DoesNotContain(">searched<", html);

        // Ten more members are expected to push paged9 off the first page. Posting btnLast as the
        // event target should then show it.
        for (int i = 0; i < 10; i++) Site.Member("paged" + i);
        site.Get("member.aspx");
        Assert.DoesNotContain(">paged9<", site.Html);
        Assert.Contains(">paged9<", site.Post(("__EVENTTARGET", "btnLast")));
    }

    [Fact]
    public void DeletesByLinkAndByTickingWithTheMembersOtherRows()
    {
        Site.Sql("insert into DB_Memberank (rankid, rank, isshow, ismember) values (8, 'deleted', 1, 1)");
        string[] ids = { Site.Member("gone1", 8), Site.Member("gone2", 8), Site.Member("gone3", 8), Site.Member("kept", 8) };
        foreach (string id in ids)
        {
            // Each member gets one row in every related table, so the check below can see that a
            // delete clears all of them.
            Site.Sql($"insert into DB_Memberadd (memberid) values ({id}); insert into DB_account (memberid) values ({id}); insert into DB_Msg (memberid, msgtypeid) values ({id}, 0); insert into DB_car (memberid, flag) values ({id}, 1); insert into DB_order (memberid, flag) values ({id}, 1); insert into DB_Accountuser (memberid, pay) values ({id}, 1);");
        }
        Site site = Site.Admin();
        site.Get("member.aspx");
        // The list is filtered to rank 8 so that all four members are on the page and their links
        // and checkboxes can be found.
        site.Click("ImageButton1", ("rankid", "8"));
        site.Follow("member.aspx?mid=" + ids[0] + "&action=del");
        site.Get("member.aspx");
        site.Click("ImageButton1", ("rankid", "8"));
        site.Click("ImageButton2", (site.Box("gone2"), "on"), (site.Box("gone3"), "on"));
        foreach (string table in new[] { "DB_Member", "DB_Memberadd", "DB_account", "DB_Msg", "DB_car", "DB_order", "DB_Accountuser" })
        {
            // For each table, group_concat returns just the id of the kept member. This means
            // gone1, deleted by link, and gone2 and gone3, deleted by tick, lost all their rows,
            // while the kept member's rows are untouched.
            Assert.Equal(ids[3], Site.Sql($"select group_concat(memberid) from {table} where memberid in ({string.Join(",", ids)})"));
        }
    }
}
