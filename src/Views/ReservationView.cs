/*
 * Booking form values, with the chosen seats as one string.
 */
namespace ReservationPortal.Views
{
    public class ReservationView
    {
        public string CustomerName { get; set; }
        public string Address { get; set; }
        public string SelectedSeats { get; set; }
    }
}
