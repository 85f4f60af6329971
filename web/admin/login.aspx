<%@ Page Language="C#" Inherits="admin_Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员登录</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>管理员登录</h3>
<p>用户名 <asp:TextBox ID="Txt_UserName" runat="server" /></p>
<p>密码 <asp:TextBox ID="Txt_UserPass" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="Btn_OK" runat="server" Text="登录" OnClick="Btn_OK_Click" /></p>
</form>
</body>
</html>
