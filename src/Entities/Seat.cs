/*
 * A seat's row and number, tied to the reservation that holds it.
 */
namespace ReservationPortal.Entities
{
    public class Seat : IEntity
    {
        public int Id { get; set; }
        public int Row { get; set; }
        public int Number { get; set; }

        public virtual Reservation Reservation { get; set; }
    }
}
