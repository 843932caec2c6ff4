<%@ Page Language="C#" CodeFile="Start.aspx.cs" Inherits="Start" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<a href="Cases.aspx">Mina ärenden</a><br />
<a href="NewCase.aspx">Nytt ärende</a><br />
<a href="Search.aspx">Sök ärenden</a><br />
<a href="info.aspx">Information</a><br />
<a href="faq.aspx">Vanliga frågor</a><br />
<a href="kb.aspx">Kunskapsbank</a><br />
</asp:Content>
