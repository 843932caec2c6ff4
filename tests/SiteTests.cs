/*
 * End-to-end xUnit tests that log in as several accounts through Browser, create cases with a
 * helper, and check pages, redirects and what each role may see or change. Each test opens its own
 * sessions and creates its own cases. Assertions match the site's Swedish texts and WebForms
 * control names.
 */
using System.Text.RegularExpressions;

public class SiteTests
{
    const string Failed = "Inloggningen misslyckades";

    // Saves a case with handler and decision maker (2 handlare, 3 beslut); returns its number
    static async Task<string> CreateCase(Browser b, string name, string contact = "2", string decisionMaker = "3", string file = "")
    {
        // FileUpload1 is always posted. With an empty value it goes as plain text rather than as a
        // file part.
        await (await b.Get("NewCase.aspx")).Post("FileUpload1=" + file, "txtCaseName=" + name, "cmbHandler=" + contact, "cmbDecisionMaker=" + decisionMaker, "btnSaveCase");
        // The receipt shows the new number after "nummer". If that text is absent the result is an
        // empty string.
        return Regex.Match(b.Text, @"nummer (\d+)").Groups[1].Value;
    }

    [Fact]
    public async Task LogIn()
    {
        // The empty path is the site root. An anonymous request ends on the login page after
        // redirects.
        var b = await new Browser().Get("");
        Assert.Equal("/LoginPage.aspx", b.Url.AbsolutePath);
        Assert.Contains("Inloggning", b.Text);
        // The master page's logout button must not appear before login.
        Assert.DoesNotContain("btnLogOut", b.Html);
        Assert.Contains(Failed, (await Browser.LogIn("admin", "fel")).Text);
        Assert.Contains(Failed, (await Browser.LogIn("okand", "admin")).Text);
        Assert.Contains("Mina ärenden", (await Browser.LogIn("admin", "admin")).Text);
    }

    [Fact]
    public async Task LogOut()
    {
        // The full ctl00$ name is needed because the button sits on the master page, outside the
        // Main prefix.
        var b = await (await Browser.LogIn("anvandare", "anvandare")).Post("ctl00$btnLogOut");
        Assert.Equal("/LoginPage.aspx", (await b.Get("Start.aspx")).Url.AbsolutePath);
    }

    [Fact]
    public async Task DirectoryLogIn()
    {
        Assert.Contains(Failed, (await Browser.LogIn("katalog", "fel")).Text);
        // A directory account with the right password reaches the search page.
        Assert.Contains("txtSearch", (await (await Browser.LogIn("katalog", "katalog123")).Get("Search.aspx")).Html);
    }

    [Fact]
    public async Task CreateCaseWithReceipt()
    {
        var b = await Browser.LogIn("anvandare", "anvandare");
        // "@manual.aspx" uploads a file named manual.aspx. The link checked below shows its stored
        // name starting with manual.
        string id = await CreateCase(b, "Skrivare", file: "@manual.aspx");
        Assert.Equal($"/Case.aspx?Id={id}", (await b.Post("btnCase")).Url.PathAndQuery);
        Assert.Contains("Ulla Användare Fil: manual lades till ärendet", b.Text);
        Assert.Equal("innehåll", await b.Client.GetStringAsync(Regex.Match(b.Html, "Uploads/manual[^']+").Value));
        // A case with an empty name still saves and gets a number.
        Assert.NotEmpty(await CreateCase(b, ""));
        Assert.Equal("/NewCase.aspx", (await b.Post("btnNewCase")).Url.AbsolutePath);
        // %26 arrives as & and must be rendered encoded as &amp;.
        Assert.Contains(">&amp;<", (await b.Get("NewCaseReceipt.aspx?Id=%26")).Html);
        Assert.Equal("/Start.aspx", (await b.Post("btnStart")).Url.AbsolutePath);
    }

    [Fact]
    public async Task ListCases()
    {
        var b = await Browser.LogIn("handlare", "handlare");
        // Spaces around the row keep the id to a whole cell: " 12 Lista " does not match inside "
        // 112 Lista ".
        string id = await CreateCase(b, "Lista"), row = $" {id} Lista ";
        // A new case lists as open, marked H only for this handler.
        Assert.Contains(row + "Öppen H ", (await b.Get("Cases.aspx")).Text);
        Assert.DoesNotContain("chkShowOthers", b.Html);
        // __EVENTTARGET imitates the dropdown's automatic postback; filter 1 hides the new case.
        Assert.DoesNotContain(row, (await b.Post("cmbShowCases=1", "__EVENTTARGET=ctl00$Main$cmbShowCases")).Text);
        await b.Post("cmbShowCases=0,1,2,3", "__EVENTTARGET=ctl00$Main$cmbShowCases");
        // Takes the GridView select argument from the row whose first cell is the id; the fourth
        // row would give Select$3.
        string select = Regex.Match(b.Html, $@"(Select\$\d+)&#39;\)"">\s*<td>{id}<").Groups[1].Value;
        // The filter is resent so the same rows are bound when the selection is posted.
        await b.Post("cmbShowCases=0,1,2,3", "__EVENTTARGET=ctl00$Main$GridView1", "__EVENTARGUMENT=" + select);
        // Opening from the list appends ref=Cases.aspx, so Back returns there.
        Assert.Equal($"?Id={id}&ref=Cases.aspx", (await b.Post("cmbShowCases=0,1,2,3", "btnShowCase")).Url.Query);

        var admin = await Browser.LogIn("admin", "admin");
        // With user 1 in both roles, the case shows both marks, H / B.
        Assert.Contains($"{await CreateCase(admin, "Egen", "1", "1")} Egen Öppen H / B", (await admin.Get("Cases.aspx")).Text);
        Assert.DoesNotContain(row, admin.Text);
        // Other users' cases appear only once chkShowOthers is ticked.
        Assert.Contains(row, (await admin.Post("chkShowOthers=on", "__EVENTTARGET=ctl00$Main$chkShowOthers")).Text);
    }

    [Fact]
    public async Task WorkCase()
    {
        var b = await Browser.LogIn("handlare", "handlare");
        string page = $"Case.aspx?Id={await CreateCase(b, "Arbete")}&ref=Cases.aspx";
        Assert.DoesNotContain("readonly", (await b.Get(page)).Html);
        await b.Post("txtCaseEventText=Ringde kunden", "btnAddCaseEvent");
        Assert.Contains("Hans Handläggare Ringde kunden", b.Text);
        // After an event is added, its text box comes back empty.
        Assert.DoesNotContain("value=\"Ringde", b.Html);
        Assert.Contains("Fil: bild lades till ärendet", (await b.Post("FileUpload1=@bild.ashx", "btnUpload")).Text);
        Assert.Equal("innehåll", await b.Client.GetStringAsync(Regex.Match(b.Html, "Uploads/bild[^']+").Value));
        // Posting upload with no file must still return a successful page.
        await b.Post("btnUpload");
        await b.Post("FormView2$txtDescription=Står still", "FormView2$txtSolution=Ny toner", "btnSave");
        Assert.Contains("Står still Lösning: Ny toner", (await b.Get(page)).Text);
        // btnDontSave drops the edited description and shows the saved values.
        Assert.Contains("Står still Lösning: Ny toner", (await b.Post("FormView2$txtDescription=Ändrad", "btnDontSave")).Text);
        Assert.Equal("/Cases.aspx", (await b.Post("btnBack")).Url.AbsolutePath);

        var other = await Browser.LogIn("anvandare", "anvandare");
        // Another user opening without ref gets read-only fields, and Back, with no ref, goes to
        // Start.aspx.
        Assert.Contains("readonly", (await other.Get(page.Split('&')[0])).Html);
        Assert.Equal("/Start.aspx", (await other.Post("btnBack")).Url.AbsolutePath);
    }

    [Fact]
    public async Task FinishCase()
    {
        var b = await Browser.LogIn("handlare", "handlare");
        // btnFininshCase must be spelled exactly as the control is named.
        await (await b.Get("Case.aspx?Id=" + await CreateCase(b, "Klar"))).Post("btnFininshCase");
        await b.Post("FormView1$txtSolution=Omstart", "FormView1$btnFinish");
        // Follows the page's Tillbaka link back to the case.
        await b.Get(Regex.Match(b.Html, "<a href=\"([^\"]+)\">Tillbaka").Groups[1].Value);
        Assert.Matches("Avslutad.*Lösning: Omstart", b.Text);
    }

    [Fact]
    public async Task DecideCase()
    {
        var admin = await Browser.LogIn("admin", "admin");
        string id = await CreateCase(admin, "Beslut");
        await (await admin.Get("Case.aspx?Id=" + id)).Post("FormView2$txtDescription=Text", "FormView2$txtSolution=Svar", "btnSave");
        await (await admin.Get("Case.aspx?Id=" + await CreateCase(admin, "Annat"))).Post("FormView2$txtDescription=Annan", "btnSave");
        // The admin, as decision maker, can approve a case that has a saved description and
        // solution.
        Assert.Matches("Godkänd.*Text Lösning: Svar", (await (await admin.Get("Case.aspx?Id=" + id)).Post("btnApproved")).Text);

        var b = await Browser.LogIn("beslut", "beslut");
        // A separate decision-maker account can then mark the same case as not approved.
        Assert.Matches("Ej godkänd.*Text Lösning: Svar", (await (await b.Get("Case.aspx?Id=" + id)).Post("btnDisApproved")).Text);
        await b.Get("Case.aspx?Id=" + await CreateCase(admin, "Annan", "1", "1"));
        // On a case whose decision maker is user 1, this account's approve button renders
        // disabled.
        Assert.Matches("disabled=\"[^\"]*\" id=\"ctl00_Main_btnApproved\"", b.Html);
    }

    [Fact]
    public async Task SearchCases()
    {
        var b = await Browser.LogIn("handlare", "handlare");
        // The GUID suffix makes the search word unique on every run.
        string word = "Sökord" + Guid.NewGuid().ToString("N"), id = await CreateCase(b, "Om " + word);
        Assert.DoesNotContain("chkSearchOthers", (await b.Get("Search.aspx")).Html);
        // An upper-cased query must still match, so the search ignores case.
        Assert.Contains($"{id} Om {word}", (await b.Post("txtSearch=" + word.ToUpper(), "btnSearch")).Text);
        Assert.DoesNotContain(word, (await b.Post("txtSearch=saknas" + word, "btnSearch")).Text);
        // SearchStr in the URL pre-fills the search box.
        Assert.Contains($"value=\"{word}\"", (await b.Get("Search.aspx?SearchStr=" + word)).Html);
        Assert.Contains($"href='Case.aspx?Id={id}&amp;ref=Search.aspx'", b.Html);

        var admin = await Browser.LogIn("admin", "admin");
        admin.Html = b.Html; // posted in a new session
        Assert.DoesNotContain(word, (await admin.Post("txtSearch=" + word, "btnSearch")).Text);
        // Other users' matches appear only with chkSearchOthers ticked.
        Assert.Contains(word, (await admin.Post("txtSearch=" + word, "chkSearchOthers=on", "btnSearch")).Text);
    }

    [Fact]
    public async Task ReadInfo()
    {
        var b = await Browser.LogIn("anvandare", "anvandare");
        // The trailing $ checks that nothing follows the last listed item.
        Assert.Matches("Driftstopp i helgen Ny version $", (await b.Get("info.aspx")).Text);
        Assert.Matches("Hur byter jag lösenord\\? $", (await b.Get("faq.aspx")).Text);
        Assert.Matches("Skrivaren skriver inte ut E-posten synkar inte $", (await b.Get("kb.aspx")).Text);
        // Opens the knowledge-base article linked as E-posten by its infoid.
        await b.Get(Regex.Match(b.Html, "href='(kb.aspx.infoid=\\d+)'>E-posten").Groups[1].Value);
        Assert.Matches("Ärendehantering E-posten synkar inte Ta bort kontot och lägg till det igen. $", b.Text);
    }
}
