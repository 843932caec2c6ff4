<%@ Page Language="C#" CodeFile="NewCase.aspx.cs" Inherits="NewCase" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:Panel ID="Panel1" runat="server" OnLoad="Panel1_Load">
    Ärendets namn: <asp:TextBox ID="txtCaseName" runat="server" /><br />
    Hanterare: <asp:DropDownList ID="cmbHandler" runat="server" DataSourceID="sqlHandlers" DataTextField="UserName" DataValueField="UserId" /><br />
    Beslutsfattare: <asp:DropDownList ID="cmbDecisionMaker" runat="server" DataSourceID="sqlDecisionMakers" DataTextField="UserName" DataValueField="UserId" /><br />
    Bifoga fil: <asp:FileUpload ID="FileUpload1" runat="server" /><br />
    <asp:Button ID="btnSaveCase" runat="server" Text="Spara" OnClick="btnSaveCase_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Avbryt" OnClick="btnCancel_Click" />
</asp:Panel>
<asp:SqlDataSource ID="sqlHandlers" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT UserId, UserName FROM Users WHERE UserHandler" />
<asp:SqlDataSource ID="sqlDecisionMakers" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT UserId, UserName FROM Users WHERE UserDecisionMaker" />
<asp:SqlDataSource ID="sqlCase" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>" OnInserted="sqlCase_Inserted"
    InsertCommand="WITH c AS (INSERT INTO Cases (CaseUniqueId, CaseName, CaseStatus, CaseCreated, CaseCreatedBy)
    SELECT @NewCaseUid, @CaseName, 0, @CurrentUniversalTime, UserId FROM Users WHERE UserLoginName = @UserLoginName RETURNING CaseId),
    h AS (INSERT INTO CaseContacts SELECT CaseId, @Handler, 1 FROM c UNION ALL SELECT CaseId, @DecisionMaker, 2 FROM c)
    SELECT CaseId AS c_id FROM c">
    <InsertParameters>
        <asp:SessionParameter Name="NewCaseUid" SessionField="NewCaseUid" />
        <asp:ControlParameter Name="CaseName" ControlID="txtCaseName" ConvertEmptyStringToNull="false" />
        <asp:SessionParameter Name="CurrentUniversalTime" SessionField="CurrentUniversalTime" Type="DateTime" />
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
        <asp:ControlParameter Name="Handler" ControlID="cmbHandler" Type="Int32" />
        <asp:ControlParameter Name="DecisionMaker" ControlID="cmbDecisionMaker" Type="Int32" />
        <asp:Parameter Name="c_id" Direction="Output" Type="Int32" />
    </InsertParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetCaseEvents" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    InsertCommand="INSERT INTO CaseEvents (CaseId, CaseEventTime, CaseEventText, UserId)
    SELECT @NewCreatedCaseId, @UniversalTime, @NewCaseEventText, UserId FROM Users WHERE UserLoginName = @UserLoginName">
    <InsertParameters>
        <asp:SessionParameter Name="NewCreatedCaseId" SessionField="NewCreatedCaseId" Type="Int32" />
        <asp:SessionParameter Name="UniversalTime" SessionField="UniversalTime" Type="DateTime" />
        <asp:SessionParameter Name="NewCaseEventText" SessionField="NewCaseEventText" />
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
    </InsertParameters>
</asp:SqlDataSource>
<!--#include file="Documents.inc" -->
</asp:Content>
