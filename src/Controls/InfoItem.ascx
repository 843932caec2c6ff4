<%@ Control Language="C#" %>
<asp:Repeater ID="repInfoItem" runat="server" DataSourceID="sqlInfoItem">
    <ItemTemplate><h2><%# Eval("InfoTitle") %></h2><p><%# Eval("InfoText") %></p></ItemTemplate>
</asp:Repeater>
<asp:SqlDataSource ID="sqlInfoItem" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT InfoTitle, InfoText FROM InfoItems WHERE InfoId = @InfoId">
    <SelectParameters><asp:QueryStringParameter Name="InfoId" QueryStringField="infoid" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
