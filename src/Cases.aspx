<%@ Page Language="C#" CodeFile="Cases.aspx.cs" Inherits="Cases" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:DropDownList ID="cmbShowCases" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbShowCases_SelectedIndexChanged">
    <asp:ListItem Value="0" Text="Öppna" />
    <asp:ListItem Value="1" Text="Avslutade" />
    <asp:ListItem Value="2" Text="Godkända" />
    <asp:ListItem Value="3" Text="Ej godkända" />
    <asp:ListItem Value="0,1,2,3" Text="Alla" />
</asp:DropDownList>
<asp:CheckBox ID="chkShowOthers" runat="server" Text="Visa andras ärenden" AutoPostBack="true" OnCheckedChanged="chkShowOthers_CheckedChanged" />
<asp:GridView ID="GridView1" runat="server" DataSourceID="sqlCases" DataKeyNames="CaseId" AutoGenerateColumns="false"
    OnRowCommand="GridView1_RowCommand" OnRowDataBound="GridView1_RowDataBound" OnDataBound="GridView1_DataBound"
    OnSelectedIndexChanging="GridView1_SelectedIndexChanging">
    <Columns>
        <asp:BoundField DataField="CaseId" HeaderText="Nr" />
        <asp:BoundField DataField="CaseName" HeaderText="Namn" />
        <asp:BoundField DataField="Status" HeaderText="Status" />
        <asp:TemplateField HeaderText="Roll"><ItemTemplate><asp:Label ID="lblRoles" runat="server" /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:Button ID="btnShowCase" runat="server" Text="Visa ärende" OnClick="ShowCase" />
<asp:Button ID="btnNewCase" runat="server" Text="Nytt ärende" OnClick="NewCase" />
<asp:Button ID="btnBack" runat="server" Text="Tillbaka" OnClick="btnBack_Click" />
<asp:SqlDataSource ID="sqlCases" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>" OnSelecting="sqlCases_Selecting"
    SelectCommand="SELECT CaseId, CaseName, CaseStatus, StatusName(CaseStatus) AS Status FROM Cases
    WHERE @ShowOthers OR SeesCase(CaseId, @UserLoginName) ORDER BY CaseId">
    <SelectParameters>
        <asp:ControlParameter Name="ShowOthers" ControlID="chkShowOthers" PropertyName="Checked" Type="Boolean" />
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
    </SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlCaseRoles" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT CaseContactRole FROM CaseContacts WHERE CaseId = @CaseRowId
    AND UserId = (SELECT UserId FROM Users WHERE UserLoginName = @UserLoginName) ORDER BY CaseContactRole">
    <SelectParameters>
        <asp:SessionParameter Name="CaseRowId" SessionField="CaseRowId" Type="Int32" />
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
    </SelectParameters>
</asp:SqlDataSource>
</asp:Content>
