<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="ClientIdUC" Src="~/clientidsearchuc.ascx" %>
<%@ Import Namespace="LORVETRO" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (SessionManager.GetLoggedinUser == null)
        {
            SessionManager.GetLoggedinUser = new LoggedinUser { UserInfo = new UserInfo { IPOWEBConString = ConfigurationManager.ConnectionStrings["IPOWEB"].ConnectionString, WEBADMINConString = ConfigurationManager.ConnectionStrings["WEBADMIN"].ConnectionString } };
        }
        if (!IsPostBack)
        {
            ucClientId.BindGroupId();
        }
    }

    protected void btnCheck_Click(object sender, EventArgs e)
    {
        string strClientId = ucClientId.ClientId, strGroupId = ucClientId.GroupId;
        lblResult.Text = Server.HtmlEncode(strClientId + " in " + strGroupId + ": mapped " + ucClientId.ValidateClientId(strClientId, strGroupId)
            + ", active " + ucClientId.ValidateClientIdInactive(strClientId, strGroupId)
            + ", product 1 " + ucClientId.ValidateProductAllowed(strClientId, strGroupId, 1)
            + ", ODIN " + ucClientId.IsOdinUser(strClientId, strGroupId)
            + ", UCC " + ucClientId.ValidateUCC(strClientId, strGroupId));
    }

    protected void btnClear_Click(object sender, EventArgs e)
    {
        ucClientId.ClearFields();
        lblResult.Text = string.Empty;
    }
</script>
<html>
<body>
    <form runat="server">
        <uc:ClientIdUC ID="ucClientId" runat="server" />
        <asp:Button ID="btnCheck" runat="server" Text="Check" OnClick="btnCheck_Click" />
        <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
        <p><asp:Label ID="lblResult" runat="server" /></p>
    </form>
</body>
</html>
