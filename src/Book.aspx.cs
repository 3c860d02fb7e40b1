/*
 * Serves the booking page for the one performance named by the "id" query string. It shows that
 * performance's details and free-seat count, draws a seat map marking taken seats, and takes a
 * reservation form. On submit, the form is bound and its name checked, the seat string is parsed,
 * and then, under a static lock, the performance and its reserved seats are reloaded, the seats
 * are validated and the reservation is saved. After saving, the user is redirected to the
 * confirmation page. Every database context comes from DbContextManager and lives until the
 * request ends.
 */
using ReservationPortal.Entities;
using ReservationPortal.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.ModelBinding;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ReservationPortal
{
    public partial class Book : Page
    {
        /// <summary>
        /// Static, so one lock object is shared by every request handled in this application
        /// domain.
        /// </summary>
        static object reservationLocker = new object();

        /// <summary>
        /// Re-read from the query string on every use; a missing or non-numeric id makes int.Parse
        /// throw.
        /// </summary>
        public int PerformanceId => int.Parse(Request.QueryString["id"]);

        public PerformanceView PerformanceForm_GetItem([QueryString] int id)
        {
            var context = DbContextManager.Create();

            // The nullable Sum turns a performance with no reservations into null, which ?? makes
            // 0; e.g. 10 rows of 12 seats with reservations of 3 and 2 seats gives 120 total and
            // 115 free.
            return context.Performances
                .Where(p => p.Id == PerformanceId)
                .Select(p => new PerformanceView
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
                })
                .Single();
        }

        public void SubmitForm_InsertItem()
        {
            var reservationView = new ReservationView();
            // Fills the view from posted form values; binding problems land in ModelState rather
            // than throwing.
            TryUpdateModel<ReservationView>(reservationView);

            // Name errors do not stop the method, so seat errors are still collected and shown
            // alongside them.
            if (reservationView.CustomerName == null)
            {
                ModelState.AddModelError("CustomerName", "Zadejte jméno!");
            }
            else if (reservationView.CustomerName.Contains("xxx"))
            {
                ModelState.AddModelError("xxx", "Jméno obsahuje nepovolená slova!");
            }

            lock (reservationLocker)
            //zdrojovy text za lockem se muze zpracovavat pouze jednim vlaknem (threadem v jeden okamzik). Pokud vlakno pokusi o vstup, misto aktivity je uspano, dokud neni uvolnen zamek (lock variable)
            //v tomto pripade (lock variable) zamezi vice poziadavkam zapisovat/cist do db v jeden okamzik
            {
                ReservationDbContext context = DbContextManager.Create();
                // Loading reserved seats inside the lock means a reservation saved by an earlier
                // lock holder is already visible to the conflict check.
                Performance performance = GetPerformanceWithSeats(context);
                List<Seat> seats = ExtractSeats(reservationView);
                ValidateSeats(seats, performance);
                
                // Valid only if binding, name and seat checks added no error; otherwise nothing is
                // added or saved.
                if (ModelState.IsValid)
                {
                    var reservation = new Reservation()
                    {
                        CreatedDate = DateTime.UtcNow,
                        CustomerName = reservationView.CustomerName,
                        Address = reservationView.Address,
                        PerformanceId = PerformanceId,
                        Seats = seats
                    };
                    // Adding to the tracked performance's collection makes SaveChanges insert the
                    // reservation with its seats and fill in reservation.Id, which the redirect
                    // then uses.
                    performance.Reservations.Add(reservation);
                    context.SaveChanges();

                    Response.Redirect(string.Format("~/BookComplete.aspx?id={0}", reservation.Id));               
                }
            }
        }

        private Performance GetPerformanceWithSeats(ReservationDbContext context)
        {
            // The includes bring cinema dimensions and all reserved seats in one query; Single
            // throws if no performance has this id.
            return context.Performances.Include("Cinema").Include("Reservations.Seats")
                 .Where(p => p.Id == PerformanceId).Single();
        }

        private void ValidateSeats(List<Seat> seats, Performance performance)
        {
            // Seats are 1-based; in an 8-row cinema with 10 seats per row, "9,1" or "3,11" fails.
            if (seats.Any(s => s.Row < 1 || s.Number < 1 || s.Row > performance.Cinema.Rows || s.Number > performance.Cinema.SeatsInRow))
            {
                ModelState.AddModelError("InvalidNumbers", "Neplatná čísla vybraných sedadel!");
            }

            // Flattens the seats of every existing reservation into one list for the conflict
            // test.
            var reservedSeats = performance.Reservations.SelectMany(r => r.Seats).ToList();
            
            // A seat listed twice in the same request would be saved twice.
            if (seats.GroupBy(s => new { s.Row, s.Number }).Any(g => g.Count() > 1))
            {
                ModelState.AddModelError("Duplicate", "Sedadlo je vybráno vícekrát!");
            }

            // Each requested seat is compared by row and number with every reserved seat. An empty
            // request list adds no error here.
            if (seats.Any(s => reservedSeats.Any(r => r.Number == s.Number && r.Row == s.Row)))
            {
                ModelState.AddModelError("Conflict", "Vybraná sedadla si mezitím zarezervoval již někdo jiný!");//validujeme a v podstate si dam a error kdyz rezervace neni mozna -tedy porusi nam moznost integrity dat
            }
        }
        
        public IEnumerable<SeatMapRowView> SeatMap_GetData()
        {
            ReservationDbContext context = DbContextManager.Create();
            var performance = GetPerformanceWithSeats(context);

            var reservedSeats = performance.Reservations.SelectMany(r => r.Seats).ToList();
                        
            // Indexes run from 0, so 1 is added; 2 rows of 3 seats yield rows 1–2, each with seats
            // 1–3.
            return Enumerable.Range(0, performance.Cinema.Rows)//pro kazdy radek 0 .. rows-1
              .Select(r => new SeatMapRowView
              {
                  RowIndex = r + 1,
                  Seats = Enumerable.Range(0, performance.Cinema.SeatsInRow)
                      .Select(c => new SeatMapView()
                      {
                          SeatNumber = c + 1,
                          RowIndex = r + 1,
                          IsReserved = reservedSeats.Any(i => i.Number == c + 1 && i.Row == r + 1)
                      })
                     .ToList()
              })
              .ToList();
        }

        private List<Seat> ExtractSeats(ReservationView view)
        {
            // Expects "row,number" pairs separated by ";", for example "2,5;2,6". A string that
            // does not match, or no string at all, yields an empty list, so int.Parse below only
            // sees digits.
            if (!Regex.IsMatch(view.SelectedSeats ?? "", @"^[0-9]+,[0-9]+(;[0-9]+,[0-9]+)*$"))
            {
                ModelState.AddModelError("InvalidNumberFormat", "Neplatný formát definice sedadel!");
                return new List<Seat>();
            }

            // "2,5;2,6" splits into ["2","5"] and ["2","6"], giving seats (row 2, number 5) and
            // (row 2, number 6).
            return view.SelectedSeats
                .Split(';')
                .Select(i => i.Split(','))
                .Select(p => new Seat() { Row = int.Parse(p[0]), Number = int.Parse(p[1]) })
                .ToList();
        }
    }
}
