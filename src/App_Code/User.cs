/*
 * Loads one login's handler, decision-maker and administrator flags from the Users table through
 * an Npgsql data source, with one query per construction. When no row matches, all three flags
 * stay false.
 */
using System.Configuration;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

public class User
{
    public bool UserHandler;
    public bool UserDecisionMaker;
    public bool UserAdministrator;

    public User(string userLoginName)
    {
        SqlDataSource sqlUser = new SqlDataSource("Npgsql", ConfigurationManager.ConnectionStrings["db"].ConnectionString,
            "SELECT UserHandler, UserDecisionMaker, UserAdministrator FROM Users WHERE UserLoginName = @UserLoginName");
        sqlUser.SelectParameters.Add("UserLoginName", userLoginName);
        DataView dv = sqlUser.Select(DataSourceSelectArguments.Empty) as DataView;
        // Columns are read by position, so the SELECT list order must match the three fields;
        // casting assumes non-null boolean columns.
        if (dv.Count > 0)
        {
            UserHandler = (bool)dv[0][0];
            UserDecisionMaker = (bool)dv[0][1];
            UserAdministrator = (bool)dv[0][2];
        }
    }
}
