/*
 * A serializable map point built from an Address. It keeps the address id, the coordinates
 * converted to FlowNumeric, the name, a one-line formatted address, and the point's index, pickup
 * flag and IdOt. Both non-default constructors go through FillViewModel, so every derived field is
 * recomputed from an Address. The copy constructor therefore rebuilds from the source's Adresse
 * rather than copying its public properties. The Address itself is held internally and kept out of
 * JSON and XML output.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;

using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.Map
{
    public class MapPointViewModel
    {
        public MapPointViewModel()
        {
        }

        internal MapPointViewModel(MapPointViewModel pointViewModel)
        {
            if (pointViewModel == null)
            {
                throw new ArgumentNullException(nameof(pointViewModel));
            }

            // The source's Address, not its possibly edited public fields, is the data used here.
            this.FillViewModel(pointViewModel.Adresse, pointViewModel.PointIndex, pointViewModel.IsPickupPoint, pointViewModel.IdOt);
        }

        internal MapPointViewModel(Address address, int pointIndex, bool isPickup, int internalMissionId)
        {
            if (address == null)
            {
                throw new ArgumentNullException(nameof(address));
            }

            this.FillViewModel(address, pointIndex, isPickup, internalMissionId);
        }

        private void FillViewModel(Address address, int pointIndex, bool isPickupPoint, int idOt)
        {
            this.Adresse = address;
            this.AddressId = address.AddressId;
            // The latitude and longitude values are explicitly converted into FlowNumeric for the
            // map.
            this.Latitude = (FlowNumeric)address.Latitude;
            this.Longitude = (FlowNumeric)address.Longitude;
            this.Name = address.Name;

            // The line joins number, street, city and zip with invariant culture, so number 12,
            // street "Main St", city "Springfield" and zip 12345 give "12 Main St - Springfield
            // 12345".
            this.FullAddress = string.Format(
                CultureInfo.InvariantCulture,
                "{0} {1} - {2} {3}",
                address.StreetNumber,
                address.Street,
                address.City,
                address.ZipCode);

            this.PointIndex = pointIndex;
            this.IsPickupPoint = isPickupPoint;
            this.IdOt = idOt;
        }

        public int AddressId { get; set; }

        public FlowNumeric Longitude { get; set; }

        public FlowNumeric Latitude { get; set; }

        public string Name { get; set; }

        public string FullAddress { get; set; }

        public int PointIndex { get; set; }

        public bool IsPickupPoint { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        internal Address Adresse { get; private set; }

        public int IdOt { get; set; }
    }
}
