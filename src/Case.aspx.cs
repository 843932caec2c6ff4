/*
 * Shows one case and lets handlers, decision makers and administrators act on it. Page_Load reads
 * the current user's two role flags for this case from sqlIsCaseContact and combines them with the
 * user's global rights. Global rights decide which buttons are visible, while case roles decide
 * which are enabled and whether description and solution can be edited. Each action passes values
 * to the data sources through Session keys: a handler fills keys such as UpdateCaseStatus,
 * UniversalTime or the document keys, then calls Insert or Update on a data source that reads
 * them. Because Page_Load resets the description and solution keys on every request, only btnSave
 * sends new texts.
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
using System.IO;


public partial class Case : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        User currentUser = Session["UserInfo"] as User;
        //Beslut skriver bara status: ingen beskrivning eller lösning från en tidigare sparning
        Session["UpdateCaseDescription"] = DBNull.Value;
        Session["UpdateCaseSolution"] = DBNull.Value;
        // Both flags come from the first row of sqlIsCaseContact, and the query runs once for each
        // flag. bool.Parse needs text such as True or False. An empty result throws at the row
        // index.
        bool isCaseContact = (bool.Parse((sqlIsCaseContact.Select(DataSourceSelectArguments.Empty) as DataView)[0]["CaseHandler"].ToString()));
        bool IsCaseDecisionMaker = (bool.Parse((sqlIsCaseContact.Select(DataSourceSelectArguments.Empty) as DataView)[0]["CaseDecisionMaker"].ToString()));

        //Ändra till användarrättigheter
        //Hanterare
        btnFininshCase.Visible = currentUser.UserHandler || currentUser.UserAdministrator;
        // btnNotFinished is hidden and disabled for every user, whatever their rights.
        btnNotFinished.Visible = false;
        btnSave.Visible = currentUser.UserHandler || currentUser.UserAdministrator;
        btnDontSave.Visible = currentUser.UserHandler || currentUser.UserAdministrator;
        //Beslutsfattare
        btnApproved.Visible = currentUser.UserDecisionMaker || currentUser.UserAdministrator;
        btnDisApproved.Visible = currentUser.UserDecisionMaker || currentUser.UserAdministrator;

        //Ändra till ärendeanknytning
        //Hanterare
        btnFininshCase.Enabled = (currentUser.UserHandler && isCaseContact) || currentUser.UserAdministrator;
        btnNotFinished.Enabled = false;
        btnSave.Enabled = (currentUser.UserHandler && isCaseContact) || currentUser.UserAdministrator;
        btnDontSave.Enabled = (currentUser.UserHandler && isCaseContact )|| currentUser.UserAdministrator;
        //Beslutsfattare
        btnApproved.Enabled = (currentUser.UserDecisionMaker && IsCaseDecisionMaker) || currentUser.UserAdministrator;
        btnDisApproved.Enabled = (currentUser.UserDecisionMaker && IsCaseDecisionMaker) || currentUser.UserAdministrator;

        ((TextBox)FormView2.FindControl("txtDescription")).ReadOnly = ((currentUser.UserHandler && isCaseContact) || currentUser.UserAdministrator ? false : true);
        ((TextBox)FormView2.FindControl("txtSolution")).ReadOnly = ((currentUser.UserHandler && isCaseContact) || currentUser.UserAdministrator ? false : true);

        // The Enter-key scripts are added only on the first load, because control attributes are
        // kept in view state across postbacks.
        if (!Page.IsPostBack)
        {
            // Pressing Enter in the event box clicks btnAddCaseEvent instead of submitting through
            // the form's default button. ClientID is used because the rendered element id differs
            // from the server id.
            txtCaseEventText.Attributes["onkeydown"] = "if(event.keyCode == 13) { document.getElementById('" + btnAddCaseEvent.ClientID + "').click();return false;} else { return true; }";
            FileUpload1.Attributes["onkeydown"] = "if(event.keyCode == 13) { document.getElementById('" + btnUpload.ClientID + "').click();return false;} else { return true; }";
        }
    }

    protected void btnAddCaseEvent_Click(object sender, EventArgs e)
    {
        // The event time is stored in UTC. The text box is cleared only after the insert, and the
        // upload handler reuses this insert by filling the box first.
        Session["UniversalTime"] = DateTime.Now.ToUniversalTime();
        sqlGetCaseEvents.Insert();
        txtCaseEventText.Text="";
    }
    protected void FormView1_PageIndexChanging(object sender, FormViewPageEventArgs e)
    {

    }
    protected void FormView1_Load(object sender, EventArgs e)
    {
        txtCaseEventText.Focus();
    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // When no file is chosen, nothing is saved, linked or logged.
        if (FileUpload1.FileName == "")
        {
            return;
        }
        //get a new guid for the document guid
        string newDocumentUid = Guid.NewGuid().ToString();
        //generate new file name
        string newFileName = FileUpload1.FileName.Replace(".", "." + newDocumentUid + ".");
        //get the server location to attach file

        string attachFileName = Util.GetFileUploadPath() + newFileName;
        //attach the file
        FileUpload1.SaveAs(attachFileName);
        //case
        Session["NewDocumentId"] = newDocumentUid;
        Session["NewDocumentName"] = Path.GetFileNameWithoutExtension(FileUpload1.FileName);
        // Replace acts on every dot in the name. For example, report.pdf becomes report.<guid>.pdf
        // and a.b.pdf becomes a.<guid>.b.<guid>.pdf. Only this name is stored, without the upload
        // folder.
        Session["NewDocumentPath"] = newFileName;
        // The document row is inserted before the link row, which refers to it by the same GUID.
        sqlDocuments.Insert();
        Session["DocLinkDocumentId"] = newDocumentUid;
        Session["DocLinkLinkType"] = "CSE";
        // The link type CSE and the case's CaseUniqueId tie the document to this case. This
        // requires sqlGetCase to return a row.
        Session["DocLinkLinkId"] = (sqlGetCase.Select(DataSourceSelectArguments.Empty) as DataView)[0]["CaseUniqueId"].ToString();
        sqlDocLinks.Insert();

        Session["UniversalTime"] = DateTime.Now.ToUniversalTime();
        // The upload is logged by putting a generated message in the event text box, running the
        // same event insert, and then clearing the box.
        txtCaseEventText.Text = "Fil: " + Path.GetFileNameWithoutExtension(FileUpload1.FileName) + " lades till ärendet";
        sqlGetCaseEvents.Insert();
        txtCaseEventText.Text="";

        // The document list is reselected and rebound so the new file appears in this same
        // response.
        sqlCaseDocuments.Select(DataSourceSelectArguments.Empty);
        repCaseDocuments.DataBind();
    }
    protected void btnFinishCase_click(object sender, EventArgs e)
    {
        // This page's own URL is passed as ref, so FinishCase can lead back to this case.
        Response.Redirect("FinishCase.aspx?CaseId="+ Request.QueryString["id"] + "&ref=" + "Case.aspx?Id="+ Request.QueryString["id"]);
    }
    protected void btnNotFinished_click(object sender, EventArgs e)
    {
        // This status is set as the string "0", unlike the CaseStatus values used by the decision
        // buttons.
        Session["UpdateCaseStatus"] = "0";
        sqlGetCase.Update();
    }

    protected void btnApproved_click(object sender, EventArgs e)
    {
        // The update takes the status from Session. Description and solution still hold the DBNull
        // set in Page_Load.
        Session["UpdateCaseStatus"] = CaseStatus.Approved;
        sqlGetCase.Update();
    }
    protected void btnNotApproved_Click(object sender, EventArgs e)
    {
        Session["UpdateCaseStatus"] = CaseStatus.NotApproved;
        sqlGetCase.Update();
    }
    protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
    {

    }
    protected void sqlGetCase_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {

    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        Session["UpdateCaseDescription"] = ((TextBox)FormView2.FindControl("txtDescription")).Text;
        Session["UpdateCaseSolution"] = ((TextBox)FormView2.FindControl("txtSolution")).Text;
        // The current status is read back from the case row and sent unchanged with the edited
        // texts.
        Session["UpdateCaseStatus"] = (sqlGetCase.Select(DataSourceSelectArguments.Empty) as DataView)[0]["CaseStatus"];

        sqlGetCase.Update();
    }
    protected void btnDontSave_Click(object sender, EventArgs e)
    {
        // Rebinding reloads the stored values, which discards any unsaved edits in the form.
        DataBind();
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        BackToRefferer();
    }
}
