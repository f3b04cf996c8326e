using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class UserControls_ClientIdUC
{
    protected HtmlGenericControl divAuto;
    protected HtmlTableCell tdClientId;
    protected HtmlGenericControl divGroupId;
    protected DropDownList ddlGroupId;
    protected HtmlGenericControl divBetween;
    protected HtmlGenericControl divUserId;
    protected TextBox txtAuto;
}
