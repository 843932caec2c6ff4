<%@ Page Language="C#" CodeFile="LoginPage.aspx.cs" Inherits="LoginPage" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate" OnLoad="Login1_Load" TitleText="Logga in"
    UserNameLabelText="Användarnamn:" PasswordLabelText="Lösenord:" LoginButtonText="Logga in" DisplayRememberMe="false"
    FailureText="Inloggningen misslyckades." />
<asp:SqlDataSource ID="sqlGetUserAuthType" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT UserAuthType FROM Users WHERE UserLoginName = @UserLoginName">
    <SelectParameters><asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" /></SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetUserId" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:db %>"
    SelectCommand="SELECT UserId FROM Users WHERE UserLoginName = @UserLoginName AND UserPassword = @UserPassword">
    <SelectParameters>
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
        <asp:SessionParameter Name="UserPassword" SessionField="UserPassword" />
    </SelectParameters>
</asp:SqlDataSource>
</asp:Content>
