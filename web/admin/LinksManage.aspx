<%@ Page Language="C#" Inherits="admin_LinksManage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>友情链接管理</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>友情链接管理</h3>
<asp:GridView ID="GVLinks" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" OnPageIndexChanging="GVLinks_PageIndexChanging">
<Columns>
<asp:BoundField DataField="id" HeaderText="编号" />
<asp:BoundField DataField="name" HeaderText="名称" />
<asp:BoundField DataField="url" HeaderText="地址" />
<asp:BoundField DataField="type" HeaderText="LOGO" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/template/images/blank.gif" AlternateText="上移" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/template/images/blank.gif" AlternateText="下移" OnClick="ImageButton2_Click" />
<asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/template/images/blank.gif" AlternateText="编辑" OnClick="ImageButton3_Click" />
<asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="~/template/images/blank.gif" AlternateText="删除" OnClick="ImageButton4_Click" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</form>
</body>
</html>
