/*
 * Memberless marker interface that Movie, Performance, Reservation and Seat implement.
 */
namespace ReservationPortal.Entities
{
    public interface IEntity
    {
    }
}
