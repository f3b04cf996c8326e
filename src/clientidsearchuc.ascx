<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="clientidsearchuc.ascx.cs" Inherits="UserControls_ClientIdUC" %>
<div id="divAuto" runat="server">
    <table>
        <tr>
            <td id="tdClientId" runat="server">Client Id</td>
            <td><div id="divGroupId" runat="server"><asp:DropDownList ID="ddlGroupId" runat="server" /></div></td>
            <td><div id="divBetween" runat="server"></div></td>
            <td><div id="divUserId" runat="server"><asp:TextBox ID="txtAuto" runat="server" /></div></td>
        </tr>
    </table>
</div>
