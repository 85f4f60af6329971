<%@ Page Language="C#" Inherits="admin_ArticlesPicManageAlert" %>
