/*
 * Flattens a dock dispatch transport into display-ready values. The constructor copies the
 * transport's identifiers, round, customer, state and counters, and takes the driver code and
 * label when a driver is present. From the delivery point it derives a one-line address, a
 * formatted delivery date and location codes. The source transport is kept in Transport, whose
 * setter is private, so it is fixed after construction. The copied properties stay publicly
 * settable and can drift from it.
 */
using System.Globalization;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.ViewModels.DispatchQuai
{
    public sealed class DispatchTransportViewModel : ViewModelBase
    {
        #region Properties
        /// <summary>
        /// Not assigned by the constructor, so it stays null until a caller sets it.
        /// </summary>
        private string barcodeConfigField;

        private string driverCodeField;

        private int idOM;

        private int transportId;

        private string zoneCodeField;

        private string formattedDeliveryDateField;

        private string roundStepField;

        private int stepField;

        private string sectorCodeField;

        private int? roundIdField;

        private string roundLabelField;

        private string customerCodeField;

        private string addressField;

        private string customerLabelField;

        private string zipCodeField;

        private string agencyCodeField;

        private string cityField;

        private string stateField;

        private string substateField;

        private int itemPositionField;

        private string driverUsernameField;

        private int totalItemsField;

        private API.DispatchQuai.DispatchTransport transport;

        #endregion

        #region Constructors

        /// <summary>
        /// The workflow context goes to the base constructor and to the delivery-date formatter. A
        /// null transport throws NullReferenceException on its first property read.
        /// </summary>
        internal DispatchTransportViewModel(API.DispatchQuai.DispatchTransport transport, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Transport = transport;
            MissionNumber = transport.MissionNumber;
            TransportId = transport.TransportId;
            Step = transport.Step;
            RoundId = transport.RoundId;
            RoundLabel = transport.RoundLabel;
            CustomerCode = transport.CustomerCode;
            CustomerLabel = transport.CustomerLabel;
            AgencyCode = transport.AgencyCode;
            State = transport.State;
            Substate = transport.Substate;
            ItemPosition = transport.ItemPosition;
            TotalItems = transport.TotalItems;

            // Without a driver, DriverCode and DriverUsername remain null rather than empty.
            if (transport.Driver != null)
            {
                DriverCode = transport.Driver.Code;
                DriverUsername = transport.Driver.Label;
            }

            // When the delivery point is null, Address, FormattedDeliveryDate, ZipCode, City,
            // SectorCode and ZoneCode are all left null.
            API.DispatchQuai.DispatchPoint point = transport.DeliveryPoint;
            if (point != default)
            {
                // The builder is borrowed from a shared pool and handed back in the finally block,
                // so it returns to the pool even if formatting the date or an address part throws.
                // ToString must run before the return because the pooled builder may be reused
                // afterwards.
                var asb = StringBuilderPool.Shared.Get();
                try
                {
                    FormattedDeliveryDate = DispatchSubstateClosures.GetFormattedDeliveryDate(point, workflowContext);
                    // Parts are added in a fixed order: street number, street, then the two
                    // address lines. Each part is trimmed and appended with a comma-space
                    // separator, and blank parts are skipped.
                    if (!point.StreetNumber.IsNullOrWhiteSpace())
                        asb.AppendWithSeparator(point.StreetNumber.SafeTrim(), ", ");

                    if (!point.Street.IsNullOrWhiteSpace())
                        asb.AppendWithSeparator(point.Street.SafeTrim(), ", ");

                    // Address lines holding an http or https URL are left out of the displayed
                    // address, as are blank ones.
                    if (!point.AddressLine1.IsNullOrWhiteSpace() && !point.AddressLine1.IsHttpOrHttpsUrl())
                        asb.AppendWithSeparator(point.AddressLine1.SafeTrim(), ", ");

                    if (!point.AddressLine2.IsNullOrWhiteSpace() && !point.AddressLine2.IsHttpOrHttpsUrl())
                        asb.AppendWithSeparator(point.AddressLine2.SafeTrim(), ", ");

                    // If every part was blank or a URL, Address becomes an empty string, not null.
                    Address = asb.ToString();
                }
                finally
                {
                    StringBuilderPool.Shared.Return(asb);
                }

                ZipCode = point.ZipCode;
                City = point.City;
                SectorCode = point.SectorCode;
                ZoneCode = point.OperationZoneCode;
            }

            // RoundStep joins position and total with a single space, formatted with the invariant
            // culture so the digits do not depend on the current culture. For example,
            // ItemPosition 3 and TotalItems 7 give "3 7". A TotalItems of zero or less yields an
            // empty string, whatever ItemPosition holds.
            RoundStep = TotalItems > 0 ? string.Format(CultureInfo.InvariantCulture, "{0} {1}", ItemPosition, TotalItems) : string.Empty;
        }
        #endregion
        #region Properties
        public string BarcodeConfig { get => barcodeConfigField; set => barcodeConfigField = value; }
        public string DriverCode { get => driverCodeField; set => driverCodeField = value; }
        public int MissionNumber { get => idOM; set => idOM = value; }
        public int TransportId { get => transportId; set => transportId = value; }
        public string ZoneCode { get => zoneCodeField; set => zoneCodeField = value; }
        public string FormattedDeliveryDate { get => formattedDeliveryDateField; set => formattedDeliveryDateField = value; }
        public string RoundStep { get => roundStepField; set => roundStepField = value; }
        public int Step { get => stepField; set => stepField = value; }
        public string SectorCode { get => sectorCodeField; set => sectorCodeField = value; }
        public int? RoundId { get => roundIdField; set => roundIdField = value; }
        public string RoundLabel { get => roundLabelField; set => roundLabelField = value; }
        public string CustomerCode { get => customerCodeField; set => customerCodeField = value; }
        public string Address { get => addressField; set => addressField = value; }
        public string CustomerLabel { get => customerLabelField; set => customerLabelField = value; }
        public string ZipCode { get => zipCodeField; set => zipCodeField = value; }
        public string AgencyCode { get => agencyCodeField; set => agencyCodeField = value; }
        public string City { get => cityField; set => cityField = value; }
        public string State { get => stateField; set => stateField = value; }
        public string Substate { get => substateField; set => substateField = value; }
        public int ItemPosition { get => itemPositionField; set => itemPositionField = value; }
        public string DriverUsername { get => driverUsernameField; set => driverUsernameField = value; }
        public int TotalItems { get => totalItemsField; set => totalItemsField = value; }
        internal API.DispatchQuai.DispatchTransport Transport
        {
            get => transport;
            private set => transport = value;
        }
        #endregion
    }
}
