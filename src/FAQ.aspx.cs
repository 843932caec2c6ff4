/*
 * With no infoid in the query string, shows the FAQ list with faq.aspx set as AsRefferer. With an
 * infoid, shows the single item instead of the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class FAQ : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (Request.QueryString["infoid"] == null || Request.QueryString["infoid"] == "")
        {
            InfoItem1.Visible = false;

            FAQList1.Visible = true;
            FAQList1.AsRefferer = "faq.aspx";
        }
        else
        {
            InfoItem1.Visible = true;
            FAQList1.Visible = false;
        }
    }
}
