/*
 * Screening hall whose capacity is Rows × SeatsInRow; seats are addressed by 1-based row and seat
 * number.
 */
using System.Collections.Generic;

namespace ReservationPortal.Entities
{
    public class Cinema : IEntity
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Rows { get; set; }
        public int SeatsInRow { get; set; }

        public virtual ICollection<Performance> Performances { get; set; }
    }
}
