<%@ Application Language="C#" Inherits="CommonPrePrimary.Global" %>
