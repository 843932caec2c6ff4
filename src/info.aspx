<%@ Page Language="C#" CodeFile="Info.aspx.cs" Inherits="Info" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<uc:InfoList ID="InfoList1" runat="server" InfoType="INFO" />
<uc:InfoItem ID="InfoItem1" runat="server" />
</asp:Content>
