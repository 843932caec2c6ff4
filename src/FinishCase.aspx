<%@ Page Language="C#" CodeFile="FinishCase.aspx.cs" Inherits="FinishCase" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:FormView ID="FormView1" runat="server" DataSourceID="sqlFinishCase" DataKeyNames="CaseId" DefaultMode="Edit">
    <EditItemTemplate>Ärende <%# Eval("CaseId") %>: <%# Eval("CaseName") %><br />
    Lösning:<br /><asp:TextBox ID="txtSolution" runat="server" TextMode="MultiLine" Text='<%# Bind("CaseSolution") %>' /><br />
    <asp:Button ID="btnFinish" runat="server" CommandName="Update" Text="Avsluta ärendet" /></EditItemTemplate>
</asp:FormView>
<a href="<%= Server.HtmlEncode(Request.QueryString["ref"]) %>">Tillbaka</a>
<asp:SqlDataSource ID="sqlFinishCase" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT CaseId, CaseName, CaseSolution FROM Cases WHERE CaseId = @CaseId"
    UpdateCommand="UPDATE Cases SET CaseSolution = @CaseSolution, CaseStatus = 1 WHERE CaseId = @CaseId">
    <SelectParameters><asp:QueryStringParameter Name="CaseId" QueryStringField="CaseId" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
</asp:Content>
