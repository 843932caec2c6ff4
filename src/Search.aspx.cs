/*
 * Search page that passes the term to SearchResultGrid1 as a LIKE pattern in
 * Session["SearchString"], wrapped in percent signs. A SearchStr query parameter can prefill the
 * search on first load. Administrators can also search other users' items through
 * Session["SearchOthers"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Search : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        User currentUser = Session["UserInfo"] as User;
        this.chkSearchOthers.Visible = currentUser != null && currentUser.UserAdministrator;

		SearchResultGrid1.AsRefferer = "Search.aspx";
        if (!Page.IsPostBack)
        {
            txtSearch.Attributes["onkeydown"] = "if(event.keyCode == 13) { document.getElementById('" + btnSearch.ClientID + "').click();return false;} else { return true; }";
            if(Request.QueryString["SearchStr"] != null && Request.QueryString["SearchStr"] != "")
            {
                // For example, SearchStr=printer stores %printer% and shows printer in the box.
                // Any percent signs inside the term are also stripped from the box.
                Session["SearchString"] = "%" + Request.QueryString["SearchStr"] + "%";
                txtSearch.Text = Session["SearchString"].ToString().Replace("%","");
            }
            else
            {
                Session["SearchString"] = "";
            }
        }
        txtSearch.Focus();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The stored value carries the % wrappers, so any non-empty box differs from it and is
        // wrapped again. An empty box with an empty stored value keeps the empty value.
        if (txtSearch.Text != Convert.ToString(Session["SearchString"]))
        {
            Session["SearchString"] = "%" + txtSearch.Text + "%";
            txtSearch.Text = Session["SearchString"].ToString().Replace("%", "");
        }

        // The value is 1 only when the box is shown to an administrator and checked. In every
        // other case it is 0.
        if( chkSearchOthers.Visible && chkSearchOthers.Checked)
        {
            Session["SearchOthers"] = 1;
        }
        else
        {
            Session["SearchOthers"] = 0;
        }
    }
}
