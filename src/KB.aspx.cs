/*
 * With no infoid in the query string, shows the knowledge list with kb.aspx set as AsRefferer.
 * Otherwise it shows only the single item.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class KB : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["infoid"] == null || Request.QueryString["infoid"] == "")
        {
            InfoItem1.Visible = false;

            KBList1.Visible = true;
            KBList1.AsRefferer = "kb.aspx";
        }
        else
        {
            InfoItem1.Visible = true;
            KBList1.Visible = false;
        }
    }
}
