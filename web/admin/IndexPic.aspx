<%@ Page Language="C#" Inherits="admin_IndexPic" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>首页图片</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>首页图片</h3>
<p>首页推广图片 <asp:FileUpload ID="FileUpload7" runat="server" /> 链接 <asp:TextBox ID="TextBox7" runat="server" /> <asp:Button ID="Button7" runat="server" Text="上传" OnClick="Button7_Click" /></p>
<p>首页动画图片1 <asp:FileUpload ID="FileUpload1" runat="server" /> 链接 <asp:TextBox ID="TextBox1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /></p>
<p>首页动画图片2 <asp:FileUpload ID="FileUpload2" runat="server" /> 链接 <asp:TextBox ID="TextBox2" runat="server" /> <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" /></p>
<p>首页动画图片3 <asp:FileUpload ID="FileUpload3" runat="server" /> 链接 <asp:TextBox ID="TextBox3" runat="server" /> <asp:Button ID="Button3" runat="server" Text="上传" OnClick="Button3_Click" /></p>
<p>首页动画图片4 <asp:FileUpload ID="FileUpload4" runat="server" /> 链接 <asp:TextBox ID="TextBox4" runat="server" /> <asp:Button ID="Button4" runat="server" Text="上传" OnClick="Button4_Click" /></p>
<p>首页动画图片5 <asp:FileUpload ID="FileUpload5" runat="server" /> 链接 <asp:TextBox ID="TextBox5" runat="server" /> <asp:Button ID="Button5" runat="server" Text="上传" OnClick="Button5_Click" /></p>
<p>首页动画图片6 <asp:FileUpload ID="FileUpload6" runat="server" /> 链接 <asp:TextBox ID="TextBox6" runat="server" /> <asp:Button ID="Button6" runat="server" Text="上传" OnClick="Button6_Click" /></p>

</form>
</body>
</html>
