<%@ Page Language="C#" CodeFile="KB.aspx.cs" Inherits="KB" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<uc:InfoList ID="KBList1" runat="server" InfoType="KB" />
<uc:InfoItem ID="InfoItem1" runat="server" />
</asp:Content>
