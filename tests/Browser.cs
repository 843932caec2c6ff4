/*
 * Drives the site over HTTP like a user. One HttpClient keeps cookies and follows redirects. Each
 * Get or Post stores the final HTML and URL, so the next Post can replay that page's hidden fields
 * to its form action.
 */
using System.Net;
using System.Text.RegularExpressions;

// Uses the running site as a browser does: keeps cookies, follows redirects, posts a page's form back.
public class Browser
{
    public HttpClient Client = new() { BaseAddress = new("http://127.0.0.1:8080/") };
    public string Html = "";
    public Uri Url = null!;
    /// <summary>
    /// Tags become spaces, entities are decoded and whitespace runs collapse, so
    /// "&lt;td&gt;5&lt;/td&gt;&lt;td&gt;A&lt;/td&gt;" reads " 5 A ".
    /// </summary>
    public string Text => Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(Html, "<[^>]+>", " ")), @"\s+", " ");

    public static async Task<Browser> LogIn(string user, string password) =>
        await (await new Browser().Get("LoginPage.aspx")).Post("Login1$UserName=" + user, "Login1$Password=" + password, "Login1$LoginButton");

    public async Task<Browser> Get(string path) => await Show(await Client.GetAsync(path));

    // Posts the hidden fields and "name=value" fields (below ctl00$Main$ unless named in full); "@name" uploads a file
    public async Task<Browser> Post(params string[] fields)
    {
        var values = Regex.Matches(Html, "type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        foreach (var field in fields)
        {
            var pair = field.Split('=', 2);
            // Names starting with __ or ctl00 are kept as given. A bare name such as "btnSave"
            // posts an empty value, which marks that button as clicked.
            values[Regex.IsMatch(pair[0], "^(__|ctl00)") ? pair[0] : "ctl00$Main$" + pair[0]] = pair.Length > 1 ? pair[1] : "";
        }
        var form = new MultipartFormDataContent();
        foreach (var (name, value) in values)
        {
            // A value starting with @ becomes a file part named after the rest, with fixed
            // content.
            if (value.StartsWith('@'))
                form.Add(new StringContent("innehåll"), name, value[1..]);
            else
                form.Add(new StringContent(value), name);
        }
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return await Show(await Client.PostAsync(new Uri(Url, action), form));
    }

    async Task<Browser> Show(HttpResponseMessage response)
    {
        Html = await response.Content.ReadAsStringAsync();
        Url = response.RequestMessage!.RequestUri!;
        // The page is stored before asserting, so a failing status reports its text.
        Assert.True(response.IsSuccessStatusCode, Text);
        return this;
    }
}
