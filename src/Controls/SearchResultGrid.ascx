<%@ Control Language="C#" %>
<script runat="server">
    public string AsRefferer { get; set; }
</script>
<asp:GridView ID="GridView1" runat="server" DataSourceID="sqlSearch" AutoGenerateColumns="false">
    <Columns>
        <asp:TemplateField HeaderText="Nr"><ItemTemplate><a href='Case.aspx?Id=<%# Eval("CaseId") %>&amp;ref=<%# AsRefferer %>'><%# Eval("CaseId") %></a></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="CaseName" HeaderText="Namn" />
        <asp:BoundField DataField="Status" HeaderText="Status" />
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="sqlSearch" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT CaseId, CaseName, StatusName(CaseStatus) AS Status FROM Cases
    WHERE @SearchString <> '' AND (CaseName ILIKE @SearchString OR CaseDescription ILIKE @SearchString OR CaseSolution ILIKE @SearchString)
    AND (@SearchOthers = 1 OR SeesCase(CaseId, @UserLoginName)) ORDER BY CaseId">
    <SelectParameters>
        <asp:SessionParameter Name="SearchString" SessionField="SearchString" />
        <asp:SessionParameter Name="SearchOthers" SessionField="SearchOthers" Type="Int32" DefaultValue="0" />
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
    </SelectParameters>
</asp:SqlDataSource>
