<%@ Page Language="C#" Inherits="admin_Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站后台管理</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>网站后台管理</h3>
<ul style="float:left; width:180px;">
<li><a href="Right.aspx" target="main">网站统计</a></li>
<li><a href="Admin.aspx" target="main">管理员帐号</a></li>
<li><a href="WebInfo.aspx" target="main">网站信息</a></li>
<li><a href="IndexPic.aspx" target="main">首页图片</a></li>
<li><a href="menuadd.aspx" target="main">添加菜单</a></li>
<li><a href="menumanage.aspx" target="main">菜单管理</a></li>
<li><a href="ArticlesAdd.aspx" target="main">添加文章</a></li>
<li><a href="ArticlesManage.aspx" target="main">文章管理</a></li>
<li><a href="ArticlesPicAdd.aspx" target="main">添加图片文章</a></li>
<li><a href="ArticlesPicManage.aspx" target="main">图片文章管理</a></li>
<li><a href="LinksAdd.aspx" target="main">添加友情链接</a></li>
<li><a href="LinksManage.aspx" target="main">友情链接管理</a></li>
<li><a href="StaticIndex.aspx" target="main">生成静态页面</a></li>
</ul>
<iframe name="main" src="Right.aspx" style="width:75%; height:600px; border:0;"></iframe>
</form>
</body>
</html>
