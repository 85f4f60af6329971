<%@ Page Language="C#" Inherits="admin_StaticIndex" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>生成静态页面</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>生成静态页面</h3>
<p><asp:Button ID="Btn_index" runat="server" Text="生成首页" OnClick="Btn_index_Click" /> <asp:Label ID="Label1" runat="server" /></p>
<p><asp:Button ID="Btn_Articles_all" runat="server" Text="生成全部文章" OnClick="Btn_Articles_all_Click" /> <asp:Label ID="Label2" runat="server" /></p>
<p><asp:Button ID="Btn_Menu_All" runat="server" Text="生成全部栏目列表" OnClick="Btn_Menu_All_Click" /> <asp:Label ID="Label3" runat="server" /></p>
</form>
</body>
</html>
