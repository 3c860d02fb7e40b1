/*
 * Flattened row for showing one performance: its times, cinema and movie details copied out of the
 * entities, plus free and total seat counts.
 */
using System;

namespace ReservationPortal.Views
{
    public class PerformanceView
    {
        public int PerformanceId { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public int CinemaId { get; set; }
        public string CinemaName { get; set; }
        public int MovieId { get; set; }
        public string MovieName { get; set; }
        public string MovieDescription { get; set; }
        public int FreeSeats { get; set; }
        public int TotalSeats { get; set; }
    }
}
