/*
 * Creates a case, with an optional file attached, and then redirects to its receipt. On first load
 * a GUID is stored in Session["NewCaseUid"], and this GUID ties the attached document to the case
 * before the case insert returns its numeric id. sqlCase_Inserted copies the @c_id output into
 * Session["NewCreatedCaseId"], and the redirect uses it. The save runs in this order: store the
 * file, insert the case, log the upload, redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class NewCase : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The GUID is also regenerated on a postback whose session has lost it.
        if (!Page.IsPostBack || Session["NewCaseUid"] == null)
        {

            //create new case uid
            Session["NewCaseUid"] = Guid.NewGuid().ToString();
            txtCaseName.Attributes["onkeydown"] = "if(event.keyCode == 13) { document.getElementById('" + btnSaveCase.ClientID + "').click();return false;} else { return true; }";
        }
    }

    protected void btnSaveCase_Click(object sender, EventArgs e)
    {

        if (FileUpload1.FileName != "")
        {
            // The file is saved and linked before the case row exists. The link uses NewCaseUid
            // rather than the new numeric id.
            AttachFile();
        }
        // The insert reads this time from a different key than the event insert below uses.
        Session["CurrentUniversalTime"] = DateTime.Now.ToUniversalTime();

        sqlCase.Insert();

        if (FileUpload1.FileName != "")
        {
            // The upload event is logged only after the case insert, which is when the case it
            // belongs to exists.
            Session["UniversalTime"] = System.DateTime.Now.ToUniversalTime();
            Session["NewCaseEventText"] = "Fil: " + System.IO.Path.GetFileNameWithoutExtension(FileUpload1.FileName) + " lades till ärendet";
            sqlGetCaseEvents.Insert();
        }

        // NewCreatedCaseId was filled by sqlCase_Inserted during the insert above.
        Response.Redirect("NewCaseReceipt.aspx?Id=" + Session["NewCreatedCaseId"]);
    }

    private void AttachFile()
    {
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
        Session["NewDocumentName"] = System.IO.Path.GetFileNameWithoutExtension(FileUpload1.FileName);
        Session["NewDocumentPath"] = newFileName;
        sqlDocuments.Insert();
        Session["DocLinkDocumentId"] = newDocumentUid;
        Session["DocLinkLinkType"] = "CSE";
        // The document is linked to the case by its GUID, which is known before the case is
        // inserted.
        Session["DocLinkLinkId"] = Session["NewCaseUid"];
        sqlDocLinks.Insert();
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        BackToRefferer();
    }
    protected void Panel1_Load(object sender, EventArgs e)
    {
        txtCaseName.Focus();
    }

    protected void sqlCase_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        // The insert command must return @c_id as an output parameter, or this lookup fails.
        Session["NewCreatedCaseId"] = e.Command.Parameters["@c_id"].Value;
    }
}
