namespace ReservationPortal
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.ListView PerformancesList;
    }
}
