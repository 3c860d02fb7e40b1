/*
 * Hands out Entity Framework contexts tied to the current HTTP request. Every context created
 * during a request is kept in HttpContext.Items and disposed together when the request completes.
 * Callers may therefore return unexecuted queries without disposing anything. It needs
 * HttpContext.Current, so it works only on a request thread.
 */
using ReservationPortal.Entities;
using System.Collections.Generic;
using System.Web;

namespace ReservationPortal
{
    public class DbContextManager
    {
        public static ReservationDbContext Create()
        {
            var contexts = HttpContext.Current.Items["DbContext"] as List<ReservationDbContext>;

            if (contexts == null)
            {
                HttpContext.Current.Items["DbContext"] = contexts = new List<ReservationDbContext>();
                // Registered only when the list is first created, so the disposal handler runs
                // once per request.
                HttpContext.Current.AddOnRequestCompleted(DisposeContexts);
            }

            var context = new ReservationDbContext();
            contexts.Add(context);
            return context;
        }

        /// <summary>
        /// Runs at request completion and disposes every context Create handed out during that
        /// request.
        /// </summary>
        private static void DisposeContexts(HttpContext httpContext)
        {
            var contexts = httpContext.Items["DbContext"] as List<ReservationDbContext>;

            if (contexts != null)
            {
                foreach (var context in contexts)
                {
                    context.Dispose();
                }
            }
        }
    }
}
