/*
 * Tests the pages that add, edit and list a member's details. It checks the stored values directly
 * in the database and checks that the edit form is filled from the stored member.
 */
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class MemberPagesTests
{
    [Fact]
    public void AddsAMemberWithHashedPasswordAndRefusesEmptyOrTakenNames()
    {
        Site.Sql("insert into DB_Memberank (rankid, rank, isshow, ismember) values (9, 'silver', 1, 1)");
        Site site = Site.Admin();
        (string, string)[] member = { ("memberlogin", "newbie"), ("password", "secret"), ("email", "newbie@shop.test"), ("rankid", "9"), ("birthdayYear", "1990"), ("birthdayMonth", "5"), ("birthdayDay", "3") };
        site.Get("member_add.aspx");
        Assert.Contains("添加成功", site.Click("ImageButton1", member));
        // The password is stored as the uppercase hex MD5 of the text. The birthday is built from
        // the three selects without zero padding, so 1990, 5 and 3 give 1990-5-3.
        Assert.Equal("9|" + Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("secret"))) + "|1990-5-3",
            Site.Sql("select rankid, memberpwd, birthday from DB_Member where memberlogin='newbie'"));
        site.Get("member.aspx");
        Assert.Contains(">newbie<", site.Click("ImageButton1", ("rankid", "9")));

        site.Get("member_add.aspx");
        // Posting the same login a second time must be refused.
        Assert.Contains("已存在", site.Click("ImageButton1", member));
        site.Get("member_add.aspx");
        Assert.Contains("不能为空", site.Click("ImageButton1", ("memberlogin", "nopassword"), ("password", ""), ("email", "x@shop.test")));
        // A count of 1 means that neither the duplicate nor the member with an empty password was
        // saved.
        Assert.Equal("1", Site.Sql("select count(*) from DB_Member where memberlogin in ('newbie', 'nopassword')"));
    }

    [Fact]
    public void EditShowsTheStoredMemberAndSavesChanges()
    {
        Site.Sql("insert into DB_Memberank (rankid, rank, isshow, ismember) values (10, 'bronze', 1, 1)");
        string id = Site.Member("edited");
        Site site = Site.Admin();
        string html = site.Get("users_edit.aspx?mid=" + id);
        Assert.Contains("value=\"edited@shop.test\"", html);
        // Member seeds the birthday 1990-5-3, so the edit page must preselect 1990, 5 and 3 in its
        // three selects.
        Assert.Contains("selected=\"selected\" value=\"1990\"", html);
        Assert.Contains("selected=\"selected\" value=\"5\"", html);
        Assert.Contains("selected=\"selected\" value=\"3\"", html);
        site.Click("ImageButton1", ("email", "changed@shop.test"), ("rankid", "10"), ("birthdayYear", "1985"), ("birthdayMonth", "12"), ("birthdayDay", "31"));
        Assert.Equal("changed@shop.test|10|1985-12-31", Site.Sql($"select email, rankid, birthday from DB_Member where memberid={id}"));
        // With the birthday emptied, saving the form as it stands must leave the birthday empty
        // and not build a date from whatever the selects show.
        Site.Sql($"update DB_Member set birthday='' where memberid={id}");
        site.Get("users_edit.aspx?mid=" + id);
        site.Click("ImageButton1");
        Assert.Equal("", Site.Sql($"select birthday from DB_Member where memberid={id}"));
    }

    [Fact]
    public void AddressesListOnlyTheMemberAskedFor()
    {
        string mine = Site.Member("addressed"), other = Site.Member("other");
        Site.Sql($"insert into DB_Memberadd (memberid, name, address) values ({mine}, 'Mine', 'Road 1'), ({other}, 'Other', 'Road 2')");
        // The address page is opened for one member only. The other member's road must not appear.
        string html = Site.Admin().Get("users_address.aspx?mid=" + mine);
        Assert.Contains(">Road 1<", html);
        Assert.DoesNotContain("Road 2", html);
    }
}
