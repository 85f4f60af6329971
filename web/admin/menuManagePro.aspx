<%@ Page Language="C#" Inherits="admin_menuManagePro" %>
