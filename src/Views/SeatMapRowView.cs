/*
 * One seat-map row: its index and the seats in it.
 */
using System.Collections.Generic;

namespace ReservationPortal.Views
{
    public class SeatMapRowView
    {
        public int RowIndex { get; set; }
        public List<SeatMapView> Seats { get; set; }
    }
}
