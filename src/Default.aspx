<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="ReservationPortal.Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Program kina</title>
</head>
<body>
    <h1>Program</h1>
    <asp:ListView ID="PerformancesList" runat="server" SelectMethod="PerformancesList_GetData">
        <LayoutTemplate>
            <table>
                <tr><th>Film</th><th>Kino</th><th>Začátek</th><th>Konec</th><th>Volná místa</th><th></th></tr>
                <asp:PlaceHolder ID="itemPlaceholder" runat="server" />
            </table>
        </LayoutTemplate>
        <ItemTemplate>
            <tr>
                <td><%# Eval("MovieName") %></td>
                <td><%# Eval("CinemaName") %></td>
                <td><%# Eval("BeginDate", "{0:d. M. yyyy H:mm}") %></td>
                <td><%# Eval("EndDate", "{0:d. M. yyyy H:mm}") %></td>
                <td><%# Eval("FreeSeats") %> z <%# Eval("TotalSeats") %></td>
                <td><a href="Book.aspx?id=<%# Eval("PerformanceId") %>">Rezervovat</a></td>
            </tr>
        </ItemTemplate>
    </asp:ListView>
</body>
</html>
