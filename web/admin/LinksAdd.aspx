<%@ Page Language="C#" Inherits="admin_LinksAdd" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1"><meta charset="utf-8" /><title>添加友情链接</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>添加友情链接</h3>
<p>网站名称 <asp:TextBox ID="Txt_WebName" runat="server" /></p>
<p>网站地址 <asp:TextBox ID="Txt_WebUrl" runat="server" Text="http://" /></p>
<p>LOGO <asp:FileUpload ID="FileUpload1" runat="server" /> (不选则为文字链接)</p>
<p><asp:Button ID="Btn_save" runat="server" Text="添加" OnClick="Btn_save_Click" /></p>
</form>
</body>
</html>
