namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class TransportDetailAbstract
    {
        /// <summary>
        /// Text sizes (in pixels) of the transport detail: the section headers at the list boxes'
        /// default text size (11), the other lines at the rows' size (9).
        /// </summary>
        protected const int TransportOrderHeaderFontSize = 11;

        protected const int TransportOrderAdditionnalInformationFontSize = 9;

        protected const int TransportOrderReturnLabelFontSize = 9;

        protected const int TransportOrderActionsLabelFontSize = 9;
    }
}
