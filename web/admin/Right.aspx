<%@ Page Language="C#" Inherits="admin_Right" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站统计</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>网站统计</h3>
<p>文章总数 <asp:Label ID="Label1" runat="server" /></p>
<p>栏目总数 <asp:Label ID="Label2" runat="server" /></p>
<p>文章数 <asp:Label ID="Label3" runat="server" /></p>
<p>图片文章数 <asp:Label ID="Label4" runat="server" /></p>
<p>友情链接数 <asp:Label ID="Label5" runat="server" /></p>
<p>新闻数 <asp:Label ID="Label6" runat="server" /></p>
</form>
</body>
</html>
