using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public partial class MissionViewModel
    {
        public MissionViewModel()
        {
        }

        /// <summary>
        /// A mission as the transport detail shows it: its pickup and delivery points, then the
        /// reduced or the full display the parameters ask for.
        /// </summary>
        internal MissionViewModel(MissionViewModelParameters parameters, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Mission = parameters.Mission;
            SizesByUnit = new List<string>();
            References = new List<string>();
            ReadingDateUtc = Mission.TransportLastSeenByDriverUtcDate;
            PickupAnomalyCode = Mission.PickupAnomalyCode;
            DeliveryAnomalyCode = Mission.DeliveryAnomalyCode;
            EnableMapsLink = parameters.DisplayMapsLink;
            ShowLocationCoord = parameters.DisplayGeocodage;
            AirWaybillNumber = Mission.AirWaybillNumber;
            Header = parameters.HideMissionNumber
                ? Mission.CustomerLabel
                : string.Format(CultureInfo.InvariantCulture, "{0} {1}", Mission.MissionNumber, Mission.CustomerLabel).SafeTrim();

            PickupPoint = CreatePoint(parameters, Mission.PickedUpPoint, EnlevementLivraisonEnum.Enlevement, workflowContext);
            DeliveryPoint = CreatePoint(parameters, Mission.DeliveryPoint, EnlevementLivraisonEnum.Livraison, workflowContext);

            if (parameters.MinimalisticDisplay)
                SetMinimalisticDisplay(workflowContext);
            else
                SetFullDisplay(parameters, workflowContext);
        }

        private PointViewModel CreatePoint(MissionViewModelParameters parameters, API.DispatchMobile.Point point, EnlevementLivraisonEnum display, WorkflowContext workflowContext)
        {
            if (point == null)
                return null;
            var pointViewModel = new PointViewModel(new PointViewModel.PointViewModelParameters
            {
                Mission = Mission,
                Point = point,
                PointDisplay = display,
                DisplayGeocodage = parameters.DisplayGeocodage,
                DisplayMapsLink = parameters.DisplayMapsLink,
                ShowNavigationIcon = parameters.ShowNavigationIcon,
                MinimalisticDisplay = parameters.MinimalisticDisplay,
                HidePackageReferenceLabel = parameters.HidePackageReferenceLabel,
                HideComments = parameters.HideComments,
                HideService = parameters.HideService,
                HidePackageBarcodes = parameters.HidePackageBarcodes,
                HidePackages = parameters.HidePackages,
                HideMissionNumber = parameters.HideMissionNumber,
                HideCashOnDelivery = parameters.HideCashOnDelivery,
            }, workflowContext);
            SetViewModelFlags(workflowContext, pointViewModel, this);
            return pointViewModel;
        }

        /// <summary>
        /// Vehicle, trailer and handler assigned to the mission, when it has a vehicle detail.
        /// </summary>
        private void SetVehicle(WorkflowContext workflowContext)
        {
            var vehicle = Mission.VehicleDetail;
            HasVehicle = vehicle != null;
            if (vehicle == null)
                return;
            VehicleTypeCode = vehicle.VehicleTypeCode;
            VehicleRegistration = vehicle.VehicleRegistration;
            VehicleCode = vehicle.VehicleCode;
            VehicleLabel = vehicle.VehicleLabel;
            TrailerRegistration = vehicle.TrailerRegistration;
            TrailerCode = vehicle.TrailerCode;
            TrailerLabel = vehicle.TrailerLabel;
            HandlerCode = vehicle.HandlerCode;
            HandlerLabel = vehicle.HandlerLabel;
        }

        /// <summary>
        /// Service and buying price unless hidden; the cash on delivery unless hidden or absent.
        /// </summary>
        private void SetServiceAndPayment(MissionViewModelParameters parameters, WorkflowContext workflowContext)
        {
            if (!parameters.HideService)
            {
                ServiceLabel = Mission.ServiceLabel;
                BuyingPrice = (FlowNumeric)Mission.BuyingPrice;
                BuyingPriceDetail = string.Format(CultureInfo.InvariantCulture, "{0} {1}", Mission.BuyingPrice, Mission.BuyCurrencySymbol ?? "€");
            }

            if (!parameters.HideCashOnDelivery && Mission.CashOnDelivery)
                SetPayment(workflowContext);
        }

        /// <summary>
        /// One "label : value" line per reference that has a value.
        /// </summary>
        private void SetReferences(WorkflowContext workflowContext)
        {
            References = new List<string>();
            AddReference(Mission.Reference1Label, Mission.Reference1Value);
            AddReference(Mission.Reference2Label, Mission.Reference2Value);
            AddReference(Mission.Reference3Label, Mission.Reference3Value);
        }

        private void AddReference(string label, string value)
        {
            if (!value.IsNullOrWhiteSpace())
                References.Add(string.Format(CultureInfo.InvariantCulture, "{0} : {1}", label, value).SafeTrim());
        }

        /// <summary>
        /// Customer from the driver's cache (else the mission's label), the ordering party and the
        /// person in charge.
        /// </summary>
        private void SetCustomerAndOrderer(WorkflowContext workflowContext)
        {
            var customer = Mission.CustomerCode.GetCustomerById(workflowContext);
            CustomerLabel = customer != null ? customer.Label : Mission.CustomerLabel;
            CustomerFamilyCode = customer?.FamilyCode;

            var orderer = Mission.OrderingParty;
            HasOrderer = orderer != null && !orderer.Name.IsNullOrWhiteSpace();
            if (HasOrderer)
            {
                OrdererName = orderer.Name;
                OrdererCode = orderer.Code;
                OrdererPhone1 = orderer.Phone1;
                OrdererPhone2 = orderer.Phone2;
                OrdererPhone3 = orderer.Phone3;
                OrdererEmail = orderer.Email;
            }

            HasPersonInCharge = Mission.PersonInCharge != null;
            if (HasPersonInCharge)
            {
                PersonInCharge = new PersonInChargeViewModel(Mission.PersonInCharge);
                SetViewModelFlags(workflowContext, PersonInCharge, this);
            }
        }
    }
}
