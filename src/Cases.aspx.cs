/*
 * Lists cases filtered by status, marks each row with the current user's roles on that case, and
 * opens the chosen case. The chosen case id travels in Session["SelectedCaseId"]. DataBound sets
 * it to the first row, a row click posts a Select command that RowCommand uses to overwrite it,
 * and ShowCase redirects with it. Every select on sqlCases filters it by the status values in
 * cmbShowCases.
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

public partial class Cases : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        User currentUser = Session["UserInfo"] as User;
        // Only administrators see the option to include other users' cases. A missing user hides
        // it.
        this.chkShowOthers.Visible = currentUser != null && currentUser.UserAdministrator;
        if (GridView1.Rows.Count > 0)
        {
            GridView1.SelectedIndex = 0;
            btnShowCase.Enabled = true;
        }
        else
        {
            btnShowCase.Enabled = false;
        }
        
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {        
        if (e.CommandName == "Select")            
        {                 
            // CommandArgument holds the row index, which is mapped to that row's data key.
            Session["SelectedCaseId"] = GridView1.DataKeys[Convert.ToInt32(e.CommandArgument)].Value;

        }
    }
    protected void NewCase(object sender, EventArgs e)
    {
        Response.Redirect("NewCase.aspx?ref=Cases.aspx");
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if(e.Row.RowType == DataControlRowType.DataRow)
        {
            // The whole row is made clickable by emitting the same postback a Select button would
            // send, with the argument Select$ followed by the row index.
            e.Row.Attributes.Add("onClick", Page.ClientScript.GetPostBackEventReference(GridView1, "Select$" + e.Row.RowIndex));
            //For each row, get the rolews this user has on this case
            Session["CaseRowId"] = (e.Row.DataItem as DataRowView)["CaseId"];

            DataView dv = sqlCaseRoles.Select(DataSourceSelectArguments.Empty) as DataView;
            if (dv != null)
                foreach (DataRow dr in dv.Table.Rows)
                {
                    // Null roles are skipped, and roles other than handler or decision maker add
                    // nothing.
                    if (!(dr[0] is DBNull))
                    {
                        switch ((CaseContactRole)Convert.ToInt32(dr[0]))
                        {
                            case CaseContactRole.Handler:
                                SetRoleLabelText((e.Row.FindControl("lblRoles") as Label), "H");
                                break;
                            case CaseContactRole.DecisionMaker:
                                SetRoleLabelText((e.Row.FindControl("lblRoles") as Label), "B");
                                break;
                            default:
                                break;
                        }
                    }
                }
        }
    }

    private static void SetRoleLabelText(Label lbl, string roleLetter)
    {
        // For example, a handler who is also a decision maker gets H and then B, so the label
        // shows "H / B".
        if (lbl.Text.Length > 0)
        {
            lbl.Text = lbl.Text + " / " + roleLetter;
        }
        else
        {
            lbl.Text += roleLetter;
        }
    }

    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        if (GridView1.Rows.Count > 0)
        {
                // After every bind the first case is preselected, so ShowCase works even without a
                // row click.
                Session["SelectedCaseId"] = GridView1.DataKeys[0].Value;
        }      
    }
    protected void GridView1_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        //Under Mono binds listan om vid val och DataBound väljer då första raden; RowCommand har valt ärendet
        e.Cancel = true;
    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session["SelectedCaseId"] = GridView1.DataKeys[GridView1.SelectedIndex].Value;
    }

    protected void ShowCase(object sender, EventArgs e)
    {
        // If no case id was ever stored, the Id parameter is empty.
        Response.Redirect("Case.aspx?Id=" + Session["SelectedCaseId"] + "&ref=Cases.aspx");
    }


    protected void sqlCases_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        // The dropdown value is placed as-is inside the IN list, so each item value must be a
        // comma-separated list of status codes. For example, 0,1 gives CaseStatus in(0,1).
        sqlCases.FilterExpression = "CaseStatus in(" + cmbShowCases.SelectedValue + ")";
    }
    protected void cmbShowCases_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Selecting again applies the new status filter.
        sqlCases.Select(DataSourceSelectArguments.Empty);
    }
    protected void sqlCaseRoles_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {

    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        BackToRefferer();
    }
    protected void chkShowOthers_CheckedChanged(object sender, EventArgs e)
    {
        // The case query runs again so the new checkbox state takes effect.
        sqlCases.Select(DataSourceSelectArguments.Empty);
    }
}
