/*
 * With no infoid in the query string, shows the info list with info.aspx set as AsRefferer.
 * Otherwise it hides the list and shows the single info item.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;

public partial class Info : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (Request.QueryString["infoid"] == null || Request.QueryString["infoid"] == "")
        {
            InfoItem1.Visible = false;

            InfoList1.Visible = true;
            InfoList1.AsRefferer = "info.aspx";
        }
        else
        {
            InfoItem1.Visible = true;
            InfoList1.Visible = false;
        }
    }
}
