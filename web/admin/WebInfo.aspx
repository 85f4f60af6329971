<%@ Page Language="C#" Inherits="admin_WebInfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站信息</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>网站信息</h3>
<p>网站名称 <asp:TextBox ID="Txt_WebName" runat="server" /></p>
<p>公司名称 <asp:TextBox ID="Txt_CompanyName" runat="server" /></p>
<p>邮箱 <asp:TextBox ID="Txt_Email" runat="server" /></p>
<p>QQ <asp:TextBox ID="Txt_QQ" runat="server" /></p>
<p>电话 <asp:TextBox ID="Txt_Phone" runat="server" /></p>
<p>所有电话 <asp:TextBox ID="Txt_AllPhone" runat="server" /></p>
<p>邮编 <asp:TextBox ID="Txt_PostCode" runat="server" /></p>
<p>地址 <asp:TextBox ID="Txt_Address" runat="server" /></p>
<p>描述 <asp:TextBox ID="Txt_Description" runat="server" TextMode="MultiLine" /></p>
<p>关键字 <asp:TextBox ID="Txt_KeyWords" runat="server" /></p>
<p>备案信息 <asp:TextBox ID="Txt_Record" runat="server" /></p>
<p><asp:Button ID="Btn_save" runat="server" Text="保存" OnClick="Btn_save_Click" /></p>
</form>
</body>
</html>
