/*
 * Tests the member message pages: the list with its type and keyword filters and its two ways of
 * deleting, replies, and renaming, adding and deleting message types.
 */
using Xunit;

public class MessageTests
{
    static string Type(string name)
    {
        // Inserts a message type and returns its new id. Both statements run in one sqlite3 call,
        // which is why last_insert_rowid works.
        return Site.Sql($"insert into DB_Msgtype (msgtype) values ('{name}'); select last_insert_rowid();");
    }
    static string Message(string member, string type, string title, int states)
    {
        // A member id of "0" stands for a message with no member. The content is derived from the
        // title so that the reply page can be checked against it.
        return Site.Sql($"insert into DB_Msg (memberid, msgtypeid, title, content, states) values ({member}, {type}, '{title}', 'text of {title}', {states}); select last_insert_rowid();");
    }

    [Fact]
    public void ListShowsSenderTypeAndStateFiltersAndDeletes()
    {
        string question = Type("question"), complaint = Type("complaint");
        string writer = Site.Member("writer&co");
        Message(writer, question, "where is my order", 1);
        string slow = Message("0", complaint, "too slow", 0);
        Message("0", complaint, "too late", 0);
        Message("0", complaint, "too dear", 0);
        Site site = Site.Admin();
        site.Get("member_msg.aspx");
        // Filtering by type leaves just the question, sent by the member with the & login.
        string html = site.Click("ImageButton1", ("msg_type", question));
        Assert.Contains(">writer&amp;co<", html);
        Assert.Contains(">question<", html);
        Assert.Contains(">已回复<", html);
        Assert.DoesNotContain("too slow", html);
        // A type of "0" sets no type filter. The keyword then matches the title "too slow" alone.
        html = site.Click("ImageButton1", ("msg_type", "0"), ("keyname", "too slow"));
        // A message with member id 0 is expected to show 匿名用户 as its sender.
        Assert.Contains(">匿名用户<", html);
        Assert.Contains(">complaint<", html);
        Assert.Contains(">未回复<", html);
        Assert.DoesNotContain("too late", html);

        site.Follow("member_msg.aspx?mid=" + slow + "&action=del");
        site.Get("member_msg.aspx");
        site.Click("ImageButton1", ("msg_type", complaint));
        // After the link delete of "too slow", ticking "too late" and deleting must leave only
        // "too dear" among the complaints.
        site.Click("ImageButton2", (site.Box("too late"), "on"));
        Assert.Equal("too dear", Site.Sql($"select group_concat(title) from DB_Msg where msgtypeid={complaint}"));
    }

    [Fact]
    public void ReplyIsStoredAndMarksTheMessageReplied()
    {
        string id = Message(Site.Member("asker&co"), Type("reply"), "can I return it", 0);
        Site site = Site.Admin();
        string html = site.Get("member_msg_add.aspx?mid=" + id);
        Assert.Contains("会员：asker&amp;co ", html);
        Assert.Contains("内容：text of can I return it<", html);
        // Button2 is an ordinary submit button, so it is posted by name and value, without the .x
        // and .y pair that Click adds.
        site.Post(("replays", "yes, within 7 days"), ("Button2", "回复"));
        Assert.Equal("yes, within 7 days|1", Site.Sql($"select replay, states from DB_Msg where msgid={id}"));
        // The stored reply must come back as the textarea's content when the page is opened again.
        Assert.Contains("yes, within 7 days</textarea>", site.Get("member_msg_add.aspx?mid=" + id));
    }

    [Fact]
    public void TypesAreRenamedAddedAndDeleted()
    {
        string renamed = Type("rename me"), kept = Type("kept type"), deleted = Type("delete me");
        Site site = Site.Admin();
        site.Get("msg_type.aspx");
        // Each type's text box is named content_ followed by its id. The text field takes a
        // comma-separated list of new types, and each name in it adds one type.
        site.Click("ImageButton1", ("content_" + renamed, "renamed"), ("text", "new one,new two"));
        site.Get("msg_type.aspx");
        site.Follow("msg_type.aspx?mid=" + deleted + "&action=del");
        // Rows are ordered by id from the renamed type onward. The deleted type is gone, and the
        // two new types come after the kept one.
        Assert.Equal("renamed\nkept type\nnew one\nnew two", Site.Sql($"select msgtype from DB_Msgtype where msgtypeid >= {renamed} order by msgtypeid"));
    }
}
