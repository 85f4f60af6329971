<%@ Page Language="C#" Inherits="InterFace" %>
