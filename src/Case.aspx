<%@ Page Language="C#" CodeFile="Case.aspx.cs" Inherits="Case" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:FormView ID="FormView1" runat="server" DataSourceID="sqlGetCase" OnLoad="FormView1_Load">
    <ItemTemplate>Ärende <%# Eval("CaseId") %>: <%# Eval("CaseName") %><br />
    Status: <%# Eval("Status") %>, skapat <%# Eval("CaseCreated") %> av <%# Eval("UserName") %></ItemTemplate>
</asp:FormView>
<%-- Mono binder om efter Page_Load: ReadOnly som där --%>
<asp:FormView ID="FormView2" runat="server" DataSourceID="sqlGetCase">
    <ItemTemplate>Beskrivning:<br /><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Text='<%# Eval("CaseDescription") %>' ReadOnly='<%# !btnSave.Enabled %>' /><br />
    Lösning:<br /><asp:TextBox ID="txtSolution" runat="server" TextMode="MultiLine" Text='<%# Eval("CaseSolution") %>' ReadOnly='<%# !btnSave.Enabled %>' /></ItemTemplate>
</asp:FormView>
<asp:Button ID="btnSave" runat="server" Text="Spara" OnClick="btnSave_Click" />
<asp:Button ID="btnDontSave" runat="server" Text="Spara inte" OnClick="btnDontSave_Click" />
<asp:Button ID="btnFininshCase" runat="server" Text="Avsluta ärendet" OnClick="btnFinishCase_click" />
<asp:Button ID="btnNotFinished" runat="server" Text="Inte avslutat" OnClick="btnNotFinished_click" />
<asp:Button ID="btnApproved" runat="server" Text="Godkänn" OnClick="btnApproved_click" />
<asp:Button ID="btnDisApproved" runat="server" Text="Godkänn inte" OnClick="btnNotApproved_Click" />
<asp:Button ID="btnBack" runat="server" Text="Tillbaka" OnClick="btnBack_Click" />
<h3>Händelser</h3>
<asp:GridView ID="GridView1" runat="server" DataSourceID="sqlGetCaseEvents" />
<asp:TextBox ID="txtCaseEventText" runat="server" />
<asp:Button ID="btnAddCaseEvent" runat="server" Text="Lägg till händelse" OnClick="btnAddCaseEvent_Click" />
<h3>Dokument</h3>
<asp:Repeater ID="repCaseDocuments" runat="server" DataSourceID="sqlCaseDocuments">
    <ItemTemplate><a href='Uploads/<%# Eval("DocumentPath") %>'><%# Eval("DocumentName") %></a><br /></ItemTemplate>
</asp:Repeater>
<asp:FileUpload ID="FileUpload1" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Bifoga fil" OnClick="btnUpload_Click" />
<asp:SqlDataSource ID="sqlGetCase" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT c.*, StatusName(c.CaseStatus) AS Status, u.UserName FROM Cases c LEFT JOIN Users u ON u.UserId = c.CaseCreatedBy WHERE c.CaseId = @Id"
    UpdateCommand="UPDATE Cases SET CaseDescription = COALESCE(@UpdateCaseDescription, CaseDescription),
    CaseSolution = COALESCE(@UpdateCaseSolution, CaseSolution), CaseStatus = @UpdateCaseStatus WHERE CaseId = @Id">
    <SelectParameters><asp:QueryStringParameter Name="Id" QueryStringField="Id" Type="Int32" /></SelectParameters>
    <UpdateParameters>
        <asp:SessionParameter Name="UpdateCaseDescription" SessionField="UpdateCaseDescription" ConvertEmptyStringToNull="false" />
        <asp:SessionParameter Name="UpdateCaseSolution" SessionField="UpdateCaseSolution" ConvertEmptyStringToNull="false" />
        <asp:SessionParameter Name="UpdateCaseStatus" SessionField="UpdateCaseStatus" Type="Int32" />
        <asp:QueryStringParameter Name="Id" QueryStringField="Id" Type="Int32" />
    </UpdateParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlIsCaseContact" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT bool_or(CaseContactRole = 1) IS TRUE AS CaseHandler, bool_or(CaseContactRole = 2) IS TRUE AS CaseDecisionMaker
    FROM CaseContacts WHERE CaseId = @Id AND UserId = (SELECT UserId FROM Users WHERE UserLoginName = @UserLoginName)">
    <SelectParameters>
        <asp:QueryStringParameter Name="Id" QueryStringField="Id" Type="Int32" />
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
    </SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetCaseEvents" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT e.CaseEventTime AS &quot;Tid&quot;, u.UserName AS &quot;Användare&quot;, e.CaseEventText AS &quot;Händelse&quot;
    FROM CaseEvents e JOIN Users u ON u.UserId = e.UserId WHERE e.CaseId = @Id ORDER BY e.CaseEventId"
    InsertCommand="INSERT INTO CaseEvents (CaseId, CaseEventTime, CaseEventText, UserId)
    SELECT @Id, @UniversalTime, @CaseEventText, UserId FROM Users WHERE UserLoginName = @UserLoginName">
    <SelectParameters><asp:QueryStringParameter Name="Id" QueryStringField="Id" Type="Int32" /></SelectParameters>
    <InsertParameters>
        <asp:QueryStringParameter Name="Id" QueryStringField="Id" Type="Int32" />
        <asp:SessionParameter Name="UniversalTime" SessionField="UniversalTime" Type="DateTime" />
        <asp:ControlParameter Name="CaseEventText" ControlID="txtCaseEventText" />
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
    </InsertParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlCaseDocuments" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT d.DocumentName, d.DocumentPath FROM Documents d JOIN DocLinks l ON l.DocumentId = d.DocumentId
    JOIN Cases c ON c.CaseUniqueId = l.LinkId WHERE l.LinkType = 'CSE' AND c.CaseId = @Id">
    <SelectParameters><asp:QueryStringParameter Name="Id" QueryStringField="Id" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<!--#include file="Documents.inc" -->
</asp:Content>
