<%@ Control Language="C#" %>
<script runat="server">
    public string AsRefferer { get; set; }
    public string InfoType { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        sqlInfoList.SelectParameters["InfoType"].DefaultValue = InfoType;
    }
</script>
<asp:Repeater ID="repInfoList" runat="server" DataSourceID="sqlInfoList">
    <ItemTemplate><a href='<%# AsRefferer %>?infoid=<%# Eval("InfoId") %>'><%# Eval("InfoTitle") %></a><br /></ItemTemplate>
</asp:Repeater>
<asp:SqlDataSource ID="sqlInfoList" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT InfoId, InfoTitle FROM InfoItems WHERE InfoType = @InfoType ORDER BY InfoId">
    <SelectParameters><asp:Parameter Name="InfoType" /></SelectParameters>
</asp:SqlDataSource>
