<%@ Page Language="C#" Inherits="admin_Admin" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员帐号</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>管理员帐号</h3>
<p>原用户名 <asp:TextBox ID="Txt_UserName" runat="server" /></p>
<p>新用户名 <asp:TextBox ID="Txt_Name" runat="server" /></p>
<p>新密码 <asp:TextBox ID="Txt_UserPass" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="Btn_SaveArticles" runat="server" Text="保存" OnClick="Btn_SaveArticles_Click" /></p>
</form>
</body>
</html>
