<%@ Page Language="C#" CodeFile="NewCaseReceipt.aspx.cs" Inherits="NewCaseReceipt" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:HiddenField ID="hiddenCaseID" runat="server" />
Ärendet är sparat med nummer <asp:Label ID="lblCaseID" runat="server" />.<br />
<asp:Button ID="btnNewCase" runat="server" Text="Nytt ärende" OnClick="btnNewCase_Click" />
<asp:Button ID="btnStart" runat="server" Text="Start" OnClick="btnStart_Click" />
<asp:Button ID="btnCase" runat="server" Text="Visa ärendet" OnClick="btnCase_Click" />
</asp:Content>
