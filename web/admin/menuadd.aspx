<%@ Page Language="C#" Inherits="admin_menuadd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加菜单</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>添加菜单</h3>
<p>菜单名称 <asp:TextBox ID="MenuName" runat="server" MaxLength="16" /></p>
<p>连接地址 <asp:TextBox ID="MenuUrl" runat="server" Text="http://" /></p>
<p><asp:RadioButton ID="RdbWen" runat="server" GroupName="kind" Text="文章类型" Checked="true" />
<asp:RadioButton ID="RdbTu" runat="server" GroupName="kind" Text="图片类型" />
<asp:RadioButton ID="RdbDan" runat="server" GroupName="kind" Text="单页类型" />
<asp:RadioButton ID="RdbXin" runat="server" GroupName="kind" Text="新闻类型" /></p>
<p><asp:Button ID="BtnAddMenu" runat="server" Text="添加" OnClick="BtnAddMenu_Click1" /></p>
</form>
</body>
</html>
