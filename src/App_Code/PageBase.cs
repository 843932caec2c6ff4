/*
 * Base page that, on each load, puts the signed-in login name and its role flags into session
 * before normal loading runs.
 */
using System;
using System.Web.UI;

public class PageBase : Page
{
    protected override void OnLoad(EventArgs e)
    {
        Session["UserLoginName"] = Context.User.Identity.Name;
        Session["UserInfo"] = new User(Context.User.Identity.Name);
        base.OnLoad(e);
    }

    public void BackToRefferer()
    {
        // Without a ref query value the user goes to Start.aspx.
        Response.Redirect(Request.QueryString["ref"] ?? "Start.aspx");
    }
}
