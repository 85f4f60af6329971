<%@ Page Language="C#" Inherits="admin_ArticlesPicAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加图片文章</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>添加图片文章</h3>
<p>栏目 <asp:DropDownList ID="DDLTop" runat="server" /></p>
<p>标题 <asp:TextBox ID="Txt_Title" runat="server" /></p>
<p>作者 <asp:TextBox ID="Txt_Author" runat="server" /></p>
<p>来源 <asp:TextBox ID="Txt_Source" runat="server" /></p>
<p>关键字 <asp:TextBox ID="Txt_Keywords" runat="server" /></p>
<p>摘要 <asp:TextBox ID="Txt_Description" runat="server" TextMode="MultiLine" /></p>
<p>内容 <textarea id="content1" runat="server" cols="80" rows="12"></textarea></p>
<p>缩略图 <asp:FileUpload ID="FileUpload1" runat="server" /></p>
<p><asp:Button ID="Btn_SaveArticles" runat="server" Text="发布图片文章" OnClick="Btn_SaveArticles_Click" /></p>
<h4>产品文章</h4>
<p>价格 <asp:TextBox ID="Txt_Price" runat="server" /></p>
<p>推广连接 <asp:TextBox ID="Txt_SendUrl" runat="server" /></p>
<p>产品图片1 <asp:FileUpload ID="FileUpload2" runat="server" /></p>
<p>产品图片2 <asp:FileUpload ID="FileUpload3" runat="server" /></p>
<p>产品图片3 <asp:FileUpload ID="FileUpload4" runat="server" /></p>
<p>产品图片4 <asp:FileUpload ID="FileUpload5" runat="server" /></p>
<p>产品图片5 <asp:FileUpload ID="FileUpload6" runat="server" /></p>
<p>产品图片6 <asp:FileUpload ID="FileUpload7" runat="server" /></p>
<p><asp:Button ID="Btn_SaveProduct" runat="server" Text="发布产品文章" OnClick="Btn_SaveProduct_Click" /></p>
</form>
</body>
</html>
