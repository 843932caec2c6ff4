/*
 * Confirms a newly created case and offers links to a new case, the start page or the case itself.
 * The id from the query string is kept in a hidden field, so the button handlers still have it
 * after the postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public partial class NewCaseReceipt : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        hiddenCaseID.Value = Request.QueryString["Id"];
        // The id is HTML-encoded before it is shown, because it comes straight from the query
        // string.
        lblCaseID.Text = Server.HtmlEncode(hiddenCaseID.Value);
    }

    protected void btnNewCase_Click(object sender, EventArgs e)
    {
        Response.Redirect("NewCase.aspx");
    }
    protected void btnStart_Click(object sender, EventArgs e)
    {
        Response.Redirect("Start.aspx");
    }
    protected void btnCase_Click(object sender, EventArgs e)
    {
        Response.Redirect("Case.aspx?Id=" + hiddenCaseID.Value);
    }
}
