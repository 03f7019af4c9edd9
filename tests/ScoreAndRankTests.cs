/*
 * Tests the score log and score adjustment pages for a member, and the member rank list and
 * add/edit pages, including the price rows that follow each rank.
 */
using Xunit;

public class ScoreAndRankTests
{
    [Fact]
    public void ScoreLogShowsTheMembersTotalAndAdjustments()
    {
        string id = Site.Member("scored&co");
        // The amount is stored as text with a full-width plus sign, which is how the log records
        // additions.
        Site.Sql($"insert into DB_Score (memberid, scorename, scoreprice) values ({id}, 'birthday gift', '＋10')");
        string html = Site.Admin().Get("account_log.aspx?mid=" + id);
        // Member seeds the scores at 10, and the log header must show that total next to the
        // HTML-encoded login.
        Assert.Contains("scored&amp;co <strong>总积分：</strong>10点", html);
        Assert.Contains(">birthday gift<", html);
        Assert.Contains("account_log_add.aspx?mid=" + id, html);
    }

    [Fact]
    public void AdjustingAScoreAddsTakesOffNeverBelowZeroAndLogs()
    {
        string id = Site.Member("adjusted");
        Site.Sql($"update DB_Member set score1=40000, score3=40000 where memberid={id}");
        Site site = Site.Admin();
        site.Get("account_log_add.aspx?mid=" + id);
        // An add3 value of 0 adds the amount to both scores, so 40000 becomes 40005. The response
        // links back to the log page.
        Assert.Contains("account_log.aspx?mid=" + id, site.Click("ImageButton1", ("add3", "0"), ("kscore1", "5"), ("scorename", "bonus")));
        Assert.Equal("40005|40005", Site.Sql($"select score1, score3 from DB_Member where memberid={id}"));
        site.Get("account_log_add.aspx?mid=" + id);
        // An add3 value of 1 takes the amount off. Subtracting 100000 from 40005 would give
        // -59995, but both scores must stop at 0.
        site.Click("ImageButton1", ("add3", "1"), ("kscore1", "100000"), ("scorename", "penalty"));
        Assert.Equal("0|0", Site.Sql($"select score1, score3 from DB_Member where memberid={id}"));
        // The log keeps the amount that was asked for, -100000, and not the 40005 actually taken
        // off. Type 0 marks an addition and type 1 a deduction.
        Assert.Equal("bonus|＋5|0\npenalty|-100000|1", Site.Sql($"select scorename, scoreprice, scoretype from DB_Score where memberid={id} order by scoreid"));
    }

    [Fact]
    public void RankListTogglesFlagsDeletesWithPricesAndKeepsRankOne()
    {
        Site.Sql("insert into DB_Memberank (rankid, rank, isshow, ismember) values (11, 'toggled', 1, 0), (12, 'ticked', 1, 1); insert into DB_Memberprice (rankid, productid, price) values (11, '1', 5), (12, '1', 5)");
        Site site = Site.Admin();
        // Starting from isshow 1 and ismember 0, the steps are traced one by one. yess clears
        // isshow (0|0), noo sets it again (1|0), no sets ismember (1|1) and yes clears it (1|0).
        foreach (string action in new[] { "yess", "noo", "no", "yes" })
        {
            site.Get("member_rank.aspx");
            // The trailing & ties the prefix to rankid 11 exactly, so a link for an id such as 110
            // can't match.
            site.Follow("member_rank.aspx?action=" + action + "&rankid=11&");
            Assert.Equal(action == "yess" ? "0|0" : action == "noo" ? "1|0" : action == "no" ? "1|1" : "1|0", Site.Sql("select isshow, ismember from DB_Memberank where rankid=11"));
        }
        // A typed address with no further parameters must leave the rank in place. Following the
        // page's own delete link below removes it.
        site.Get("member_rank.aspx?action=del&rankid=11");
        Assert.Equal("1", Site.Sql("select count(*) from DB_Memberank where rankid=11"));
        site.Get("member_rank.aspx");
        site.Follow("member_rank.aspx?action=del&rankid=11&");
        site.Get("member_rank.aspx");
        // The row of rank 普通会员 has no checkbox, so Box returns an empty name.
        Assert.Equal("", site.Box("普通会员"));
        site.Click("ImageButton1", (site.Box("ticked"), "on"));
        // Only rank 1 survives: rank 11 was deleted by link and rank 12 by tick. Their price rows
        // go with them.
        Assert.Equal("1", Site.Sql("select group_concat(rankid) from DB_Memberank where rankid in (1, 11, 12)"));
        Assert.Equal("0", Site.Sql("select count(*) from DB_Memberprice where rankid in (11, 12)"));
    }

    [Fact]
    public void NewRankTakesTheNextIdAndAPriceAProductAndEditsAreKept()
    {
        Site.Sql("insert into DB_Shoppro (proid, proprice1) values (501, 30), (502, 45.5)");
        // The new rank is expected to take the next id after the current highest.
        string next = Site.Sql("select max(rankid) + 1 from DB_Memberank");
        Site site = Site.Admin();
        site.Get("member_rank_add.aspx");
        site.Click("ImageButton1", ("rank", "platinum"), ("score1", "100"), ("score2", "200"), ("score3", "90"), ("isshow", "on"));
        Assert.Equal("platinum|100|200|90|1|0", Site.Sql($"select rank, score1, score2, score3, isshow, ismember from DB_Memberank where rankid={next}"));
        // Adding a rank creates one price row for each product, copied from its proprice1. For
        // example, 502 gets 45.5.
        Assert.Equal("501|30\n502|45.5", Site.Sql($"select productid, price from DB_Memberprice where rankid={next} and productid in ('501', '502')"));
        site.Get("member_rank_add.aspx?rankid=" + next);
        // A null value drops isshow from the post, as an unticked box would be. Fields that aren't
        // given keep the values the edit form shows, so the scores stay the same.
        site.Click("ImageButton1", ("rank", "diamond"), ("isshow", null), ("ismember", "on"));
        Assert.Equal("diamond|100|200|90|0|1", Site.Sql($"select rank, score1, score2, score3, isshow, ismember from DB_Memberank where rankid={next}"));
    }
}
