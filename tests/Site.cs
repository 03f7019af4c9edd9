/*
 * Acts as a logged-in browser session for the tests. Get loads a page and remembers both its
 * address and its HTML. Post then rebuilds that page's form from the HTML, changes the fields it
 * is given, and posts back to the same address. Click, Follow and Box all work on the HTML from
 * the last response, so each one must come after a Get or Post of the right page. Sql runs
 * statements straight against the site's database file with the sqlite3 command-line tool.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the site that test.sh serves as a browser would: GET a page, then post its form back.
public class Site
{
    /// <summary>
    /// The cookie container keeps the session cookie, so a login carries over to every later
    /// request from the same Site.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8090")
    };
    /// <summary>
    /// The address of the last page loaded with Get. Post sends the form back to it.
    /// </summary>
    string path = "";
    public string Html = "";

    public static Site Admin()
    {
        Site site = new Site();
        site.Login("admin", "admin");
        return site;
    }
    public string Login(string name, string pwd)
    {
        Get("/priretra/login.aspx");
        return Post(("adminname", name), ("adminpwd", pwd), ("Button1", "登录"));
    }
    public string Get(string page)
    {
        // A name without a leading slash is taken as a page in the member admin folder.
        path = page.StartsWith("/") ? page : "/priretra/member/" + page;
        return Html = client.GetStringAsync(path).Result;
    }
    // Follows the link on the page whose address starts with the given text, as a click on it would.
    public string Follow(string href)
    {
        // The HTML is decoded first, so &amp; in a rendered href matches a plain & in the prefix.
        // The match runs to the first quote, > or space. With no match the group is empty, and Get
        // loads the folder address.
        return Get(Regex.Match(WebUtility.HtmlDecode(Html), "href=\"?(" + Regex.Escape(href) + "[^\"> ]*)").Groups[1].Value);
    }
    // Posts the form back as a browser would: every field with its current value, the given ones changed.
    public string Post(params (string name, string value)[] fields)
    {
        var form = new List<KeyValuePair<string, string>>();
        foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
        {
            string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
            // Because && binds tighter than ||, a checkbox is sent only when it is ticked, and
            // then with the value "on". Other input types, such as image buttons, are left out.
            if (name != null && (type == "hidden" || type == "text" || type == "password" || type == "checkbox" && input.Value.Contains("checked")))
                form.Add(new(name, type == "checkbox" ? "on" : Attribute(input.Value, "value") ?? ""));
        }
        foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
        {
            // A select sends its selected option, or its first option if none is marked. This is
            // the same as a browser does.
            Match option = Regex.Match(select.Value, "<option selected[^>]*>");
            form.Add(new(select.Groups[1].Value, Attribute(option.Success ? option.Value : Regex.Match(select.Value, "<option[^>]*>").Value, "value") ?? ""));
        }
        foreach (Match area in Regex.Matches(Html, "<textarea name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form.Add(new(area.Groups[1].Value, WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'))));
        // A given field replaces every field of the same name. A null value removes it, which
        // unticks a checkbox.
        form.RemoveAll(f => fields.Any(g => g.name == f.Key));
        form.AddRange(fields.Where(f => f.value != null).Select(f => new KeyValuePair<string, string>(f.name, f.value)));
        HttpResponseMessage response = client.PostAsync(path, new FormUrlEncodedContent(form)).Result;
        return Html = response.Content.ReadAsStringAsync().Result;
    }
    static string Attribute(string tag, string name)
    {
        // Only double-quoted attributes preceded by a space are found. A missing attribute gives
        // null.
        Match match = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
    }
    public string Click(string button, params (string, string)[] fields)
    {
        // An image button is posted as the x and y of the click, and that pair tells the page
        // which button was used.
        return Post(fields.Concat(new[] { (button + ".x", "1"), (button + ".y", "1") }).ToArray());
    }
    // The name of the CheckBox1 in the grid row that shows the given text.
    public string Box(string rowText)
    {
        // The page is split at each table row, and the first row that shows the text as a whole
        // element's content is taken. First throws if no row matches, and a row without a checkbox
        // gives an empty name.
        string row = Html.Split("<tr").First(r => r.Contains(">" + rowText + "<"));
        return Regex.Match(row, "name=\"([^\"]*CheckBox1)\"").Groups[1].Value;
    }
    public static string Sql(string sql)
    {
        // sqlite3 prints each row on its own line with the columns joined by |. This is the format
        // the tests compare against.
        ProcessStartInfo start = new ProcessStartInfo("sqlite3", new[] { Environment.GetEnvironmentVariable("SITE_DB"), sql }) { RedirectStandardOutput = true };
        using Process process = Process.Start(start);
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // Trimming removes the final line break, so a single value compares as plain text.
        return output.Trim();
    }
    public static string Member(string login, int rank = 1)
    {
        return Sql($"insert into DB_Member (memberlogin, email, rankid, birthday, score1, score3) values ('{login}', '{login}@shop.test', {rank}, '1990-5-3', 10, 10); select last_insert_rowid();");
    }
}
