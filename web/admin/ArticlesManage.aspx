<%@ Page Language="C#" Inherits="admin_ArticlesManage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文章管理</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>文章管理</h3>
<asp:GridView ID="GVArticles" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10"
  OnPageIndexChanging="GVArticles_PageIndexChanging" OnPageIndexChanged="GVArticles_PageIndexChanged">
<Columns>
<asp:BoundField DataField="id" HeaderText="编号" />
<asp:BoundField DataField="title" HeaderText="标题" />
<asp:BoundField DataField="author" HeaderText="作者" />
<asp:BoundField DataField="source" HeaderText="来源" />
<asp:BoundField DataField="menuid" HeaderText="栏目" />
<asp:TemplateField HeaderText="推荐"><ItemTemplate><asp:CheckBox ID="Cbox" runat="server" Text='<%# Eval("hot") %>' AutoPostBack="True" OnCheckedChanged="Cbox_CheckedChanged" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/template/images/blank.gif" AlternateText="删除" OnClick="ImageButton1_Click1" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/template/images/blank.gif" AlternateText="编辑" OnClick="ImageButton2_Click" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</form>
</body>
</html>
