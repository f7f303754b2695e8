<%@ Page Language="C#" AutoEventWireup="true" Inherits="manage_Login" CodeBehind="Login.aspx.cs" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
    <form id="form1" runat="server">
        用户名: <asp:TextBox ID="AdminName" runat="server" />
        密码: <asp:TextBox ID="Password" runat="server" TextMode="Password" />
        <asp:Button ID="LoginBtn" runat="server" Text="登录" OnClick="LoginBtn_Click" />
        <asp:Label ID="Msg" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
