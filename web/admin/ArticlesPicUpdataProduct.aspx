<%@ Page Language="C#" Inherits="admin_ArticlesPicUpdataProduct" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑产品文章</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>编辑产品文章</h3>
<p>栏目 <asp:Label ID="lblMenuName" runat="server" /></p>
<p>标题 <asp:TextBox ID="Txt_Title" runat="server" /></p>
<p>作者 <asp:TextBox ID="Txt_Author" runat="server" /></p>
<p>来源 <asp:TextBox ID="Txt_Source" runat="server" /></p>
<p>关键字 <asp:TextBox ID="Txt_Keywords" runat="server" /></p>
<p>摘要 <asp:TextBox ID="Txt_Description" runat="server" TextMode="MultiLine" /></p>
<p>内容 <textarea id="content1" runat="server" cols="80" rows="12"></textarea></p>
<p><asp:Button ID="Btn_SaveArticles" runat="server" Text="保存" OnClick="Btn_SaveArticles_Click" /></p>
</form>
</body>
</html>
