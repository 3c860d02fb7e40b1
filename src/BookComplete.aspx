<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BookComplete.aspx.cs" Inherits="ReservationPortal.BookComplete" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Rezervace dokončena</title>
</head>
<body>
    <h1>Děkujeme, vaše rezervace byla uložena.</h1>
    <p><a href="Default.aspx">Zpět na program</a></p>
</body>
</html>
