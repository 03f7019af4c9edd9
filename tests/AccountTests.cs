/*
 * Tests the member account pages against a live site. It seeds DB_Accountuser rows through sqlite3
 * and then uses the list's filters and both ways of deleting. It also adds and edits a record with
 * the add page and checks that bad input leaves no row.
 */
using Xunit;

public class AccountTests
{
    static string Record(string member, int price, int pay, string atype, int states)
    {
        // Both statements run in one sqlite3 call, so last_insert_rowid returns the id of the row
        // inserted here. That id is what the method returns.
        return Site.Sql($"insert into DB_Accountuser (memberid, price1, pay, atype, states, username) values ({member}, {price}, {pay}, '{atype}', {states}, 'admin'); select last_insert_rowid();");
    }

    [Fact]
    public void ListShowsNamesFiltersAndDeletes()
    {
        // Payment id 2 gets a name here so that the payment filter below has something to show.
        Site.Sql("insert into DB_Pay (payid, payname, flag) values (2, 'bank', 1)");
        string payer = Site.Member("payer&co");
        // The deposit has pay 1 and states 1, the withdrawal pay 2 and states 2, and the other
        // member's record pay 1 and states 0. The assertions below tell the records apart by
        // price.
        string deposit = Record(payer, 101, 1, "充值", 1);
        Record(payer, 202, 2, "提现", 2);
        Record(Site.Member("otherpayer"), 303, 1, "充值", 0);
        Site site = Site.Admin();
        site.Get("member_account.aspx");
        // The filters are posted through the search image button, and the grid's HTML comes back.
        string Filter(string login, string atype, string states, string payment)
        {
            return site.Click("ImageButton1", ("memberlogin", login), ("atype", atype), ("states", states), ("payment", payment));
        }
        // A states value of -1 and a payment value of 0 set no filter. The later calls show this,
        // because each one narrows the list by just the field it changes.
        string html = Filter("payer&co", "", "-1", "0");
        // The & in the login must show HTML-encoded in the grid.
        Assert.Contains(">payer&amp;co</a>", html);
        Assert.Contains(">货到付款<", html);
        Assert.Contains(">已完成<", html);
        Assert.Contains(">取消<", html);
        // The 303 record belongs to another member, so the login filter hides it.
        Assert.DoesNotContain(">303<", html);
        html = Filter("", "提现", "-1", "0");
        Assert.Contains(">202<", html);
        Assert.DoesNotContain(">101<", html);
        html = Filter("", "", "0", "0");
        Assert.Contains(">303<", html);
        Assert.Contains(">未确认<", html);
        Assert.DoesNotContain(">101<", html);
        html = Filter("", "", "-1", "2");
        Assert.Contains(">bank<", html);
        Assert.DoesNotContain(">101<", html);

        site.Get("member_account.aspx");
        // This follows the delete link that the page itself renders, so the exact href on the page
        // is used.
        site.Follow("member_account.aspx?aid=" + deposit + "&action=del");
        site.Get("member_account.aspx");
        Filter("payer&co", "", "-1", "0");
        // Only the 202 row is left for this member. Ticking it and pressing the bulk delete must
        // leave a count of 0, which proves that both the link delete and the tick delete worked.
        site.Click("ImageButton2", (site.Box("202"), "on"));
        Assert.Equal("0", Site.Sql($"select count(*) from DB_Accountuser where memberid={payer}"));
    }

    [Fact]
    public void RecordIsAddedWithTheAdminsNameEditedAndRefusedForAnUnknownEmail()
    {
        string id = Site.Member("saver");
        Site site = Site.Admin();
        site.Get("member_account_add.aspx");
        // The member is found by email. The new record is expected to take pay 1, states 0 and the
        // logged-in admin's name, as the next assertion checks.
        Assert.Contains("添加成功", site.Click("ImageButton1", ("memberlogin", "saver@shop.test"), ("price1", "50"), ("atype", "充值"), ("usercontent", "cash")));
        string aid = Site.Sql($"select auserid from DB_Accountuser where memberid={id}");
        Assert.Equal("50|充值|1|0|cash|admin", Site.Sql($"select price1, atype, pay, states, usercontent, username from DB_Accountuser where auserid={aid}"));
        Assert.Contains("value=\"saver@shop.test\"", site.Get("member_account_add.aspx?aid=" + aid));
        // Post sends the rest of the edit form back as the page shows it, so usercontent keeps its
        // value "cash".
        site.Click("ImageButton1", ("price1", "75"), ("atype", "提现"), ("states", "1"));
        Assert.Equal("75|提现|1|1|cash|admin", Site.Sql($"select price1, atype, pay, states, usercontent, username from DB_Accountuser where auserid={aid}"));
        site.Get("member_account_add.aspx");
        // An empty amount is refused. The count stays at 1, so no row was added.
        Assert.Contains("金额必须是数字", site.Click("ImageButton1", ("memberlogin", "saver@shop.test"), ("price1", "")));
        Assert.Equal("1", Site.Sql($"select count(*) from DB_Accountuser where memberid={id}"));
        site.Get("member_account_add.aspx");
        // An unknown email is refused, and no record with this price is added.
        Assert.Contains("用户不存在", site.Click("ImageButton1", ("memberlogin", "nobody@shop.test"), ("price1", "1")));
        Assert.Equal("0", Site.Sql("select count(*) from DB_Accountuser where price1=1"));
    }
}
