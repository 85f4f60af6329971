<%@ Page Language="C#" Inherits="Error" %>
