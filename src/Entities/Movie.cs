/*
 * Film entity whose Id is what Performance.MovieId refers to.
 */
namespace ReservationPortal.Entities
{
    public class Movie : IEntity
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
