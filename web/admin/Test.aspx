<%@ Page Language="C#" Inherits="admin_Test" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>测试</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>测试</h3>
<asp:Button ID="Button1" runat="server" Text="测试" OnClick="Button1_Click" />
</form>
</body>
</html>
