/*
 * Exercises the running site through its HTML alone: Programme scrapes the listing table into
 * Screening records, SeatMap scrapes one screening's seat map, and Book replays the booking form's
 * postback. The tests that post read counts and seats from the pages before posting and check the
 * same pages again afterwards, so they never touch the database directly. All requests go through
 * one shared HttpClient and block on its tasks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ReservationPortal.Tests
{
    /// <summary>
    /// The site's jobs over HTTP, as its users reach them, against a site started by test.sh with a
    /// freshly seeded database. The seed is random, so expectations come from what the pages show.
    /// </summary>
    public class SiteTests
    {
        /// <summary>
        /// Relative URLs below resolve against this base, so a SITE_URL with a path needs its
        /// trailing slash, or the last segment of that path is replaced.
        /// </summary>
        static readonly HttpClient Client = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8090/") };

        class Screening
        {
            public int Id, Free, Total;
            public string Movie, Cinema;
            public DateTime Begin;
        }

        /// <summary>
        /// A non-success status makes GetStringAsync throw, and .Result surfaces that as an
        /// AggregateException, failing the test on any error page.
        /// </summary>
        static string Get(string url) => Client.GetStringAsync(url).Result;

        /// <summary>
        /// Matches each listing row as movie, cinema, begin time, one skipped cell, free and total
        /// seats as "N z M", then the booking link's id; a row without a Book.aspx link is not
        /// matched. For example, cells "5 z 40" and a link to Book.aspx?id=7 give Free 5, Total 40
        /// and Id 7. A begin time in any other format makes ParseExact throw FormatException.
        /// </summary>
        static List<Screening> Programme() =>
            Regex.Matches(Get("Default.aspx"), @"<td>(.*?)</td>\s*<td>(.*?)</td>\s*<td>(.*?)</td>\s*<td>.*?</td>\s*<td>(\d+) z (\d+)</td>\s*<td><a href=""Book.aspx\?id=(\d+)"">")
                .Cast<Match>()
                .Select(m => new Screening
                {
                    Movie = m.Groups[1].Value,
                    Cinema = m.Groups[2].Value,
                    Begin = DateTime.ParseExact(m.Groups[3].Value, "d. M. yyyy H:mm", CultureInfo.InvariantCulture),
                    Free = int.Parse(m.Groups[4].Value),
                    Total = int.Parse(m.Groups[5].Value),
                    Id = int.Parse(m.Groups[6].Value)
                })
                .ToList();

        /// <summary>
        /// Single throws when the id is missing from the listing or appears twice.
        /// </summary>
        static int FreeSeats(int id) => Programme().Single(s => s.Id == id).Free;

        /// <summary>Every seat of the seat map by "row,number", true where it is booked.</summary>
        static Dictionary<string, bool> SeatMap(int id) =>
            Regex.Matches(Get("Book.aspx?id=" + id), @"Řada (\d+):(.*?)</div>", RegexOptions.Singleline).Cast<Match>()
                .SelectMany(row => Regex.Matches(row.Groups[2].Value, @"<span class=""(\w+)"">(\d+)</span>").Cast<Match>()
                    .Select(seat => new { Key = row.Groups[1].Value + "," + seat.Groups[2].Value, Booked = seat.Groups[1].Value == "obsazeno" }))
                .ToDictionary(s => s.Key, s => s.Booked);

        /// <summary>
        /// Posts the booking form back with its hidden fields and the button's name; returns where
        /// the browser ends up and the text of the page's ValidationSummary.
        /// </summary>
        static (string Url, string Errors) Book(int id, string name, string seats)
        {
            string url = "Book.aspx?id=" + id;
            // Hidden inputs are matched in the order name, id, value and are HTML-decoded, because
            // the page encodes their values and the body below URL-encodes them again. A duplicate
            // name would make ToDictionary throw.
            var fields = Regex.Matches(Get(url), @"<input type=""hidden"" name=""([^""]+)"" id=""[^""]+"" value=""([^""]*)""").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            fields["SubmitForm$CustomerName"] = name;
            fields["SubmitForm$Address"] = "Třída Svobody 1, Praha";
            fields["SubmitForm$SelectedSeats"] = seats;
            // Sending the button's name and caption makes the server treat this post as a click on
            // the insert button.
            fields["SubmitForm$InsertButton"] = "Rezervovat";
            string body = string.Join("&", fields.Select(f => f.Key + "=" + WebUtility.UrlEncode(f.Value)));
            var response = Client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
            var summary = Regex.Match(response.Content.ReadAsStringAsync().Result, @"<div id=""ErrorSummary""[^>]*>(.*?)</div>", RegexOptions.Singleline);
            // HttpClient follows redirects by default, so RequestUri is the final page:
            // BookComplete after a successful booking, Book.aspx again after a refusal. Errors is
            // empty when no summary div is rendered.
            return (response.RequestMessage.RequestUri.PathAndQuery, summary.Groups[1].Value);
        }

        [Fact]
        public void Programme_ListsSeededScreeningsFromToday()
        {
            var programme = Programme();

            // A regex mismatch in Programme would give zero rows, which fails here instead of
            // passing unnoticed in Assert.All.
            Assert.InRange(programme.Count, 10, 19);
            Assert.All(programme, s =>
            {
                Assert.True(s.Begin >= DateTime.Today);
                Assert.InRange(s.Free, 0, s.Total);
            });
        }

        [Fact]
        public void Book_ShowsScreeningAndItsSeatMap()
        {
            var screening = Programme().Last();

            string page = Get("Book.aspx?id=" + screening.Id);
            var seats = SeatMap(screening.Id);

            Assert.Contains("<h1>" + screening.Movie + "</h1>", page);
            Assert.Contains("Kino: " + screening.Cinema, page);
            Assert.Equal(screening.Total, seats.Count);
            // Booked seats in the map must equal Total minus Free from the listing.
            Assert.Equal(screening.Total - screening.Free, seats.Count(s => s.Value));
        }

        [Fact]
        public void Booking_SavesSeatsAndLandsOnConfirmation()
        {
            // Fewer than two free seats yields fewer chosen keys, and the Free - 2 check below
            // then fails. Seats are sent as "row,number" pairs joined by semicolons, for example
            // "3,4;3,5".
            var screening = Programme().First();
            var chosen = SeatMap(screening.Id).Where(s => !s.Value).Select(s => s.Key).Take(2).ToList();

            var (url, _) = Book(screening.Id, "Jana Nováková", string.Join(";", chosen));

            Assert.Matches(@"^/BookComplete\.aspx\?id=\d+$", url);
            var seats = SeatMap(screening.Id);
            Assert.All(chosen, s => Assert.True(seats[s]));
            // Exactly the two booked seats leave the free count.
            Assert.Equal(screening.Free - 2, FreeSeats(screening.Id));
        }

        [Fact]
        public void Booking_RefusesWrongInputWithMessage()
        {
            var screening = Programme()[1];
            var seats = SeatMap(screening.Id);
            // Needs at least two listed screenings, and the second one needs both a free and a
            // booked seat, or First throws.
            string free = seats.First(s => !s.Value).Key, booked = seats.First(s => s.Value).Key;

            // The cases are a name containing a particular word, seats not in row,number form, row
            // 999, an already booked seat, the same seat twice and an empty name, each with the
            // message the summary must contain.
            foreach (var (name, selected, message) in new[]
            {
                ("Jan xxx", free, "Jméno obsahuje nepovolená slova!"),
                ("Jan Novák", "1;2", "Neplatný formát definice sedadel!"),
                ("Jan Novák", "999,1", "Neplatná čísla vybraných sedadel!"),
                ("Jan Novák", booked, "Vybraná sedadla si mezitím zarezervoval již někdo jiný!"),
                ("Jan Novák", free + ";" + free, "Sedadlo je vybráno vícekrát!"),
                ("", free, "Zadejte jméno!"),
            })
            {
                var (url, errors) = Book(screening.Id, name, selected);

                // A refused post stays on the booking page rather than redirecting.
                Assert.Equal("/Book.aspx?id=" + screening.Id, url);
                Assert.Contains(message, errors);
            }
            // None of the refused posts may have booked anything.
            Assert.Equal(screening.Free, FreeSeats(screening.Id));
        }

        [Fact]
        public void Confirmation_ShowsTextAndLinkBack()
        {
            // Requests the confirmation page directly, without booking first.
            string page = Get("BookComplete.aspx?id=1");

            Assert.Contains("vaše rezervace byla uložena", page);
            Assert.Contains(@"<a href=""Default.aspx"">", page);
        }
    }
}
