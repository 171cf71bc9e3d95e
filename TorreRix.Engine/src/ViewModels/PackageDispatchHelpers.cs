using System;
using System.Globalization;
using System.IO;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// Addresses, schedules and files of the web (DispatchWeb) view models.
    /// </summary>
    internal static class PackageDispatchHelpers
    {
        /// <summary>
        /// The address carries coordinates (at least one of them non-zero).
        /// </summary>
        internal static bool UseGeoXY(Address address)
        {
            return address?.GeoXY != null && (address.GeoXY.Latitude != 0d || address.GeoXY.Longitude != 0d);
        }

        /// <summary>
        /// Start of the first appointment slot of the side (pickup or delivery) the schedule
        /// belongs to; the shipment's creation date when the slot has no start.
        /// </summary>
        internal static DateTime GetStartDate(ShipmentSchedule schedule, Shipment shipment, WorkflowContext workflowContext)
        {
            var slot = GetSlot(schedule, shipment);
            if (slot?.Begin != null && slot.Begin.Value.HasValue)
                return slot.Begin.Value.Value;
            return shipment.CreationDate ?? DateTimeTools.GetLocal(workflowContext);
        }

        /// <summary>
        /// "start - end" of that slot in the full date and time format (start alone without an end).
        /// </summary>
        internal static string FormatScheduleDate(ShipmentSchedule schedule, Shipment shipment, WorkflowContext workflowContext)
        {
            var start = GetStartDate(schedule, shipment, workflowContext).ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            var slot = GetSlot(schedule, shipment);
            if (slot?.End == null || !slot.End.Value.HasValue)
                return start;
            return string.Format(CultureInfo.InvariantCulture, "{0} - {1}", start, slot.End.Value.Value.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo));
        }

        private static AppointmentTimeSlot GetSlot(ShipmentSchedule schedule, Shipment shipment)
        {
            return ReferenceEquals(schedule, shipment.DeliverySchedules) ? shipment.DeliveryAppointmentTimeSlot1 : shipment.PickupAppointmentTimeSlot1;
        }

        /// <summary>
        /// Name of the downloaded copy of a proof of delivery: its id followed by its extension.
        /// </summary>
        internal static string GetFileLocalName(ProofOfDelivery file)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", file.DocID, Path.GetExtension(file.DocName ?? file.LibelleFichier ?? string.Empty));
        }
    }
}
