/*
 * One screening of a movie in a cinema; the foreign keys CinemaId and MovieId back the virtual
 * navigation properties, and Reservations lists its bookings.
 */
using System;
using System.Collections.Generic;

namespace ReservationPortal.Entities
{
    public class Performance : IEntity
    {
        public int Id { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }

        public int CinemaId { get; set; }
        public virtual Cinema Cinema { get; set; }
        public int MovieId { get; set; }
        public virtual Movie Movie { get; set; }

        public virtual ICollection<Reservation> Reservations { get; set; }
    }
}
