using System;
using System.Xml.Serialization;

using Newtonsoft.Json;

using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Context.API.DispatchWeb;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.Mutualized;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    /// <summary>
    /// \~french ViewModel représentant le planning des navettes pour un groupe de missions
    /// \~english ViewModel representing the shuttle schedule for a group of missions
    /// </summary>
    public sealed class ShuttleScheduleViewModel : ViewModelBase, IViewModelConverter<ShuttleScheduleViewModel>
    {
        #region Properties - Propriétés

        private int _pickupAddressId;
        /// <summary>
        /// \~french Identifiant de l'adresse de collecte
        /// \~english Pickup address identifier
        /// </summary>
        public int PickupAddressId { get => _pickupAddressId; set => _pickupAddressId = value; }

        private int _deliveryAddressId;
        /// <summary>
        /// \~french Identifiant de l'adresse de livraison
        /// \~english Delivery address identifier
        /// </summary>
        public int DeliveryAddressId { get => _deliveryAddressId; set => _deliveryAddressId = value; }

        private int _shuttleScheduleGroupId;
        /// <summary>
        /// \~french Identifier du groupe auquel cette navette est associée
        /// \~english Group identifier to which this shuttle belongs
        /// </summary>
        public int ShuttleScheduleGroupId { get => _shuttleScheduleGroupId; set => _shuttleScheduleGroupId = value; }

        private string _pickupFormattedDate;
        /// <summary>
        /// \~french Date formatée - Date de collecte
        /// \~english Formatted date - Pickup date
        /// </summary>
        public string PickupFormattedDate { get => _pickupFormattedDate; set => _pickupFormattedDate = value; }

        private string _pickupFullDate;
        /// <summary>
        /// \~french Date détaillée - Date de collecte
        /// \~english Full date - Pickup date
        /// </summary>
        public string PickupFullDate { get => _pickupFullDate; set => _pickupFullDate = value; }

        private string _deliveryFormattedDate;
        /// <summary>
        /// \~french Date formatée - Date de livraison
        /// \~english Formatted date - Delivery date
        /// </summary>
        public string DeliveryFormattedDate { get => _deliveryFormattedDate; set => _deliveryFormattedDate = value; }

        private string _deliveryFullDate;
        /// <summary>
        /// \~french Date détaillée - Date de livraison
        /// \~english Full date - Delivery date
        /// </summary>
        public string DeliveryFullDate { get => _deliveryFullDate; set => _deliveryFullDate = value; }

        private bool _isAlternativeShuttle;
        /// <summary>
        /// \~french Indique si cette navette appartient à un chemin alternatif
        /// \~english Indicates whether this shuttle belong to an alternative path
        /// </summary>
        public bool IsAlternativeShuttle { get => _isAlternativeShuttle; set => _isAlternativeShuttle = value; }

        /// <summary>
        /// \~french Adresse de collecte
        /// \~english Pickup address
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal MutualizedAddressViewModel PickupAddress
        {
            get
            {
                // Instanciation du contexte de flux de travail avec la locale locale \ time zone locale
                // Instanciate a new workflow context with local culture and timezone
                WorkflowContext wfContext = CreateWorkflowContext();

                // Each read of this property queries the address source again, so callers that
                // need the address several times should keep the returned view model rather than
                // re-read the property.
                WorkflowResponse<Address> adresse = OrdererAddresses.GetAddress(PickupAddressId, wfContext);
                // A failed response is only logged here; execution falls through so that any data
                // the response still carries is used.
                if (!adresse.Succeeded)
                {
                    adresse.LogAsError(wfContext);
                }

                // Null data, whether from a failed lookup or an unknown identifier, yields a null
                // address instead of an exception, so callers must handle null.
                if (adresse.Data == null)
                {
                    // Impossible de trouver la valeur sur le serveur (ou aucun lien avec le serveur)
                    // Cannot find value on the server (or no connection to the server available)
                    return null;
                }

                var vm = new MutualizedAddressViewModel(adresse.Data, wfContext);
                // Copies this view model's flags onto the new address view model so it behaves
                // like its parent.
                SetViewModelFlags(wfContext, vm, this);

                return vm;
            }
        }

        /// <summary>
        /// \~french Adresse de livraison
        /// \~english Delivery address
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal MutualizedAddressViewModel DeliveryAddress
        {
            get
            {
                // Instanciation du contexte de flux de travail avec la locale locale \ time zone locale
                // Instanciate a new workflow context with local culture and timezone
                WorkflowContext wfContext = CreateWorkflowContext();

                // Same flow as the pickup address: a fresh context and a fresh lookup on every
                // read, with nothing cached.
                WorkflowResponse<Address> adresse = OrdererAddresses.GetAddress(DeliveryAddressId, wfContext);
                if (!adresse.Succeeded)
                {
                    // Logged but not thrown; the null check below decides what is returned.
                    adresse.LogAsError(wfContext);
                }

                if (adresse.Data == null)
                {
                    // Impossible de trouver la valeur sur le serveur (ou aucun lien avec le serveur)
                    // Cannot find value on the server (or no connection to the server available)
                    return null;
                }

                var vm = new MutualizedAddressViewModel(adresse.Data, wfContext);
                SetViewModelFlags(wfContext, vm, this);

                return vm;
            }
        }

        #endregion


        #region Constructor - Constructeur

        public ShuttleScheduleViewModel()
        {
        }

        internal ShuttleScheduleViewModel(ShuttleScheduleCache shuttleSchedule, WorkflowContext workflowContext) : base(workflowContext)
        {
            PickupAddressId = shuttleSchedule.PickupAddressId;
            DeliveryAddressId = shuttleSchedule.DeliveryAddressId;
            ShuttleScheduleGroupId = shuttleSchedule.ShuttleScheduleGroupId;
            IsAlternativeShuttle = shuttleSchedule.IsAlternativeShuttle;

            // PickupDate is checked twice: the outer wrapper may be null, and its inner nullable
            // date may be empty. Without a date, both pickup strings stay null.
            if (shuttleSchedule.PickupDate != null && shuttleSchedule.PickupDate.Value.HasValue)
            {
                // The relative text depends on the workflow context, while the full date below
                // always uses the French culture, whatever the context's locale.
                PickupFormattedDate = DateTimeTools.FormatRelativeDate(shuttleSchedule.PickupDate.Value.Value, workflowContext);
                PickupFullDate = shuttleSchedule.PickupDate.Value.Value.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            }

            // Same two-level null check for the delivery date; when it fails, the delivery strings
            // stay null.
            if (shuttleSchedule.DeliveryDate != null && shuttleSchedule.DeliveryDate.Value.HasValue)
            {
                DeliveryFormattedDate = DateTimeTools.FormatRelativeDate(shuttleSchedule.DeliveryDate.Value.Value, workflowContext);
                DeliveryFullDate = shuttleSchedule.DeliveryDate.Value.Value.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            }
        }

        /// <summary>
        /// This overload sets no address or group identifiers, so they stay 0 and the address
        /// properties then look up identifier 0.
        /// </summary>
        internal ShuttleScheduleViewModel(ShuttleSchedule shuttleSchedule, WorkflowContext workflowContext) : base(workflowContext)
        {
            IsAlternativeShuttle = shuttleSchedule.IsAlternativeShuttle;

            if (shuttleSchedule.PickupDate != null && shuttleSchedule.PickupDate.Value.HasValue)
            {
                PickupFormattedDate = DateTimeTools.FormatRelativeDate(shuttleSchedule.PickupDate.Value.Value, workflowContext);
                PickupFullDate = shuttleSchedule.PickupDate.Value.Value.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            }

            if (shuttleSchedule.DeliveryDate != null && shuttleSchedule.DeliveryDate.Value.HasValue)
            {
                DeliveryFormattedDate = DateTimeTools.FormatRelativeDate(shuttleSchedule.DeliveryDate.Value.Value, workflowContext);
                DeliveryFullDate = shuttleSchedule.DeliveryDate.Value.Value.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            }
        }

        /// <summary>
        /// \~french Convertir en ViewModel
        /// \~english Convert to ViewModel
        /// </summary>
        public ShuttleScheduleViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // Anything that is not a ShuttleScheduleCache is cast to ShuttleSchedule; any other
            // type, or null, makes that cast fail or reach the constructor as null.
            ShuttleScheduleCache scheduleCache = toConvert as ShuttleScheduleCache;
            if (scheduleCache != null)
            {
                return new ShuttleScheduleViewModel(scheduleCache, workflowContext);
            }
            else
            {
                return new ShuttleScheduleViewModel((ShuttleSchedule)toConvert, workflowContext);
            }
        }

        #endregion
    }
}
