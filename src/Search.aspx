<%@ Page Language="C#" CodeFile="Search.aspx.cs" Inherits="Search" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:TextBox ID="txtSearch" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Sök" OnClick="Button1_Click" />
<asp:CheckBox ID="chkSearchOthers" runat="server" Text="Sök i andras ärenden" />
<uc:SearchResultGrid ID="SearchResultGrid1" runat="server" />
</asp:Content>
