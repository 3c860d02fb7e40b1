/*
 * Lists performances starting today or later, each with its cinema, movie and seat counts, for the
 * page's ListView.
 */
using ReservationPortal.Entities;
using ReservationPortal.Views;
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ReservationPortal
{
    public partial class Default : System.Web.UI.Page
    {
        public IQueryable<PerformanceView> PerformancesList_GetData()
        {
            ReservationDbContext context = DbContextManager.Create();

            // The query is returned unexecuted and runs when the list binds, while the per-request
            // context is still open. DateTime.Today is the server's local date, so showings from
            // earlier today still appear. Free seats are capacity minus reserved seats, e.g.
            // 5×10=50 minus 7 taken gives 43.
            return context.Performances
                .Where(p => p.BeginDate >= DateTime.Today)
                .Select(p => new PerformanceView()
                {
                    PerformanceId = p.Id,
                    BeginDate = p.BeginDate,
                    EndDate = p.EndDate,
                    CinemaId = p.CinemaId,
                    CinemaName = p.Cinema.Name,
                    MovieId = p.MovieId,
                    MovieName = p.Movie.Name,
                    MovieDescription = p.Movie.Description,
                    FreeSeats = p.Cinema.Rows * p.Cinema.SeatsInRow - (p.Reservations.Sum(r => (int?)r.Seats.Count()) ?? 0),
                    TotalSeats = p.Cinema.Rows * p.Cinema.SeatsInRow
                });
        }
    }
}
