/*
 * One seat-map cell: its number, row and whether it is reserved.
 */
namespace ReservationPortal.Views
{
    public class SeatMapView
    {
        public int SeatNumber { get; set; }
        public int RowIndex { get; set; }
        public bool IsReserved { get; set; }
    }
}
