namespace ReservationPortal
{
    public partial class Book
    {
        protected global::System.Web.UI.WebControls.FormView PerformanceForm;

        protected global::System.Web.UI.UpdatePanel PageUpdatePanel;

        protected global::System.Web.UI.WebControls.Repeater SeatMap;

        protected global::System.Web.UI.WebControls.FormView SubmitForm;
    }
}
