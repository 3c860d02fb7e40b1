/*
 * One customer's booking for a performance, tied to it by PerformanceId alone, with the seats it
 * holds in Seats.
 */
using System;
using System.Collections.Generic;

namespace ReservationPortal.Entities
{
    public class Reservation : IEntity
    {
        public int Id { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CustomerName { get; set; }
        public string Address { get; set; }

        public int PerformanceId { get; set; }

        public virtual ICollection<Seat> Seats { get; set; }
    }
}
