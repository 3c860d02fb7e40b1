<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Book.aspx.cs" Inherits="ReservationPortal.Book" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Rezervace</title>
    <style>.obsazeno { color: red; text-decoration: line-through; }</style>
</head>
<body>
    <form id="BookForm" runat="server">
        <asp:ScriptManager ID="ScriptManager" runat="server" />
        <asp:FormView ID="PerformanceForm" runat="server" SelectMethod="PerformanceForm_GetItem">
            <ItemTemplate>
                <h1><%# Eval("MovieName") %></h1>
                <p><%# Eval("MovieDescription") %></p>
                <p>
                    Kino: <%# Eval("CinemaName") %><br />
                    Začátek: <%# Eval("BeginDate", "{0:d. M. yyyy H:mm}") %><br />
                    Konec: <%# Eval("EndDate", "{0:d. M. yyyy H:mm}") %><br />
                    Volná místa: <%# Eval("FreeSeats") %> z <%# Eval("TotalSeats") %>
                </p>
            </ItemTemplate>
        </asp:FormView>
        <asp:UpdatePanel ID="PageUpdatePanel" runat="server">
            <ContentTemplate>
                <h2>Sedadla</h2>
                <asp:Repeater ID="SeatMap" runat="server" SelectMethod="SeatMap_GetData">
                    <ItemTemplate>
                        <div>
                            Řada <%# Eval("RowIndex") %>:
                            <asp:Repeater runat="server" DataSource='<%# Eval("Seats") %>'>
                                <ItemTemplate><span class="<%# (bool)Eval("IsReserved") ? "obsazeno" : "volne" %>"><%# Eval("SeatNumber") %></span> </ItemTemplate>
                            </asp:Repeater>
                        </div>
                    </ItemTemplate>
                </asp:Repeater>
                <h2>Rezervace</h2>
                <asp:ValidationSummary ID="ErrorSummary" runat="server" />
                <asp:FormView ID="SubmitForm" runat="server" DefaultMode="Insert" InsertMethod="SubmitForm_InsertItem">
                    <InsertItemTemplate>
                        Jméno: <asp:TextBox ID="CustomerName" runat="server" Text='<%# Bind("CustomerName") %>' />
                        <asp:RequiredFieldValidator runat="server" ControlToValidate="CustomerName" ErrorMessage="Zadejte jméno!" Text="*" /><br />
                        Adresa: <asp:TextBox ID="Address" runat="server" Text='<%# Bind("Address") %>' /><br />
                        Sedadla (řada,číslo;řada,číslo): <asp:TextBox ID="SelectedSeats" runat="server" Text='<%# Bind("SelectedSeats") %>' />
                        <asp:RequiredFieldValidator runat="server" ControlToValidate="SelectedSeats" ErrorMessage="Zadejte sedadla!" Text="*" /><br />
                        <asp:Button ID="InsertButton" runat="server" CommandName="Insert" Text="Rezervovat" />
                    </InsertItemTemplate>
                </asp:FormView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <p><a href="Default.aspx">Zpět na program</a></p>
    </form>
</body>
</html>
