/*
 * Master-page logout: ends the forms ticket and session, then shows the login page.
 */
using System;
using System.Web.Security;

public partial class Site : System.Web.UI.MasterPage
{
    protected void btnLogOut_Click(object sender, EventArgs e)
    {
        FormsAuthentication.SignOut();
        Session.Abandon();
        Response.Redirect("LoginPage.aspx");
    }
}
