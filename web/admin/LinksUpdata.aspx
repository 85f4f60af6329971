<%@ Page Language="C#" Inherits="admin_LinksUpdata" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑友情链接</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>编辑友情链接</h3>
<p>网站名称 <asp:TextBox ID="Txt_WebName" runat="server" /></p>
<p>网站地址 <asp:TextBox ID="Txt_WebUrl" runat="server" Text="http://" /></p>
<p>LOGO <asp:Label ID="lblMenuName" runat="server" /><asp:Image ID="Image1" runat="server" /></p>
<p><asp:CheckBox ID="CheckBox1" runat="server" Text="更换LOGO (不选文件则改为文字链接)" /> <asp:FileUpload ID="FileUpload1" runat="server" /></p>
<p><asp:Button ID="Btn_save" runat="server" Text="保存" OnClick="Btn_save_Click" /></p>
</form>
</body>
</html>
