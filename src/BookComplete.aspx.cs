/*
 * Confirmation page reached after a successful booking; its load handler is empty.
 */
using System;

namespace ReservationPortal
{
    public partial class BookComplete : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
