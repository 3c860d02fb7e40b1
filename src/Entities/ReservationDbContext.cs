/*
 * EF6 context over the connection string named ReservationDbContext, exposing sets for cinemas,
 * movies and performances.
 */
using System.Data.Entity;

namespace ReservationPortal.Entities
{
    public class ReservationDbContext : DbContext
    {
        public ReservationDbContext() : base("name=ReservationDbContext")
        {
        }

        public DbSet<Cinema> Cinemas { get; set; }
        public DbSet<Movie> Movies { get; set; }
        public DbSet<Performance> Performances { get; set; }
    }
}
