/*
 * Logs users in, choosing the check for each user by an authentication type stored for their login
 * name. Login1_Authenticate puts the name in Session, reads the type through sqlGetUserAuthType,
 * and dispatches to a check that returns whether the credentials pass. Credentials reach the
 * database checks through Session keys rather than parameters. This page derives from Page rather
 * than PageBase.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.DirectoryServices;
using System.Security.Permissions;


public partial class LoginPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        (Master.FindControl("lblPageTitle") as Label).Text = "Inloggning"; // Logga in
        (Master.FindControl("btnLogOut") as Button).Visible = false;

    }
    protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
    {
        Session["UserLoginName"] = Login1.UserName;

        DataView dv = (DataView)sqlGetUserAuthType.Select(DataSourceSelectArguments.Empty);
        string authType = "";
        // When no row matches the name, the type stays empty and the database check is used.
        if (dv.Count > 0)
        {
            authType = dv[0][0].ToString();
        }
        // Any other type value matches no case, so e.Authenticated keeps its default of false.
        switch (authType)
        {
            case "" :
                e.Authenticated = AuthenticateDS(Login1.UserName, Login1.Password);
                break;
            case "AD":
                e.Authenticated = AuthenticateAD(Login1.UserName, Login1.Password);
                break;
            case "NDS":
                e.Authenticated = AuthenticateNDS(Login1.UserName, Login1.Password);
                break;
        }
    }

    /// <summary>
    /// Login succeeds when sqlGetUserId returns at least one row for the login name and password
    /// placed in Session.
    /// </summary>
    protected bool AuthenticateDS(string Username, string Password)
    {
        Session["UserLoginName"] = Login1.UserName;
        Session["UserPassword"] = Login1.Password;

        //check username and password agains DS
        DataView dv = sqlGetUserId.Select(DataSourceSelectArguments.Empty) as DataView;
        
        return dv.Count > 0;
    }
    protected bool AuthenticateAD(string Username, string Password)
    {
        try
        {
            Session["UserLoginName"] = Username;
            Session["UserPassword"] = Password;

            // A DirectoryEntry without a path points at the default directory. Reading
            // NativeObject forces a bind with the given credentials, and a failed bind throws,
            // which the catch turns into false.
            using (DirectoryEntry objDomain = new DirectoryEntry())
            {
                objDomain.Username = Username;
                objDomain.Password = Password;
                Object nativeObject = objDomain.NativeObject;
            }

            return true;
         }
         catch (Exception)
         {
             return false;
         }

    }
    protected bool AuthenticateNDS(string Username, string Password)
    {
        // Users whose type is NDS can never log in through this page.
        return false;
    }
    protected void Login1_Load(object sender, EventArgs e)
    {
        Login1.Focus();
    }
}
