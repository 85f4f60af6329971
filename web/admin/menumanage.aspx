<%@ Page Language="C#" Inherits="menumanage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>菜单管理</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>菜单管理</h3>
<asp:Label ID="Lbl_MenuALL" runat="server" />
</form>
</body>
</html>
