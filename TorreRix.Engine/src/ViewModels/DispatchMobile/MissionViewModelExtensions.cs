using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// What the mobile view models read off a mission, its points, its packages and the driver's
    /// cache. A mission is at its delivery step once its pickup point is completed (or when it has
    /// no pickup point), at its pickup step before.
    /// </summary>
    internal static class MissionViewModelExtensions
    {
        internal static bool IsMissionDelivery(this Mission mission)
        {
            return mission.PickedUpPoint == null || mission.PickedUpPoint.CompletionDate.HasValue;
        }

        internal static bool IsMissionPickup(this Mission mission)
        {
            return !mission.IsMissionDelivery();
        }

        internal static bool IsPickupStep(this Mission mission)
        {
            return mission.IsMissionPickup();
        }

        /// <summary>
        /// The point of the current step.
        /// </summary>
        internal static Point GetPoint(this Mission mission)
        {
            return mission.IsMissionDelivery() ? mission.DeliveryPoint : mission.PickedUpPoint;
        }

        internal static bool IsTracked(this Mission mission)
        {
            return mission.TrackingMode != 0;
        }

        internal static bool IsMissionTracked(this Mission mission)
        {
            return mission.IsTracked();
        }

        internal static bool IsPickedUp(this Mission mission)
        {
            return mission.PickedUpPoint != null && mission.PickedUpPoint.CompletionDate.HasValue;
        }

        /// <summary>
        /// Delivered: with onDeliveryPoint, the delivery point carries its completion date; without,
        /// the order state says delivered.
        /// </summary>
        internal static bool IsDelivered(this Mission mission, bool onDeliveryPoint)
        {
            if (onDeliveryPoint)
                return mission.DeliveryPoint != null && mission.DeliveryPoint.CompletionDate.HasValue;
            return mission.State == OrderStateEnum.Livre.ToString() || mission.State == "LIVRE";
        }

        /// <summary>
        /// The label of the customer of that code in the driver's cache, or null.
        /// </summary>
        internal static string GetCustomerName(this string customerCode, WorkflowContext workflowContext)
        {
            return customerCode.GetCustomerById(workflowContext)?.Label;
        }

        /// <summary>
        /// The reference as the reference view models take it.
        /// </summary>
        internal static PackageReferenceCache Convert(this PackageReference reference)
        {
            return new PackageReferenceCache { Index = reference.Index, IsMandatory = reference.IsMandatory, Label = reference.Label, Value = reference.Value };
        }

        /// <summary>
        /// A step of a transport split into several missions.
        /// </summary>
        internal static bool IsAProperStep(this Mission mission)
        {
            return mission.FragmentParent != null;
        }

        /// <summary>
        /// The step that starts where the whole transport is picked up.
        /// </summary>
        internal static bool IsAFirstStep(this Mission mission)
        {
            return mission.IsAProperStep() && mission.PickedUpPoint != null && mission.FragmentParent.PickedUpPoint != null
                && mission.PickedUpPoint.AddressId == mission.FragmentParent.PickedUpPoint.AddressId;
        }

        /// <summary>
        /// The step that ends where the whole transport is delivered.
        /// </summary>
        internal static bool IsALastStep(this Mission mission)
        {
            return mission.IsAProperStep() && mission.DeliveryPoint != null && mission.FragmentParent.DeliveryPoint != null
                && mission.DeliveryPoint.AddressId == mission.FragmentParent.DeliveryPoint.AddressId;
        }

        /// <summary>
        /// The key of the custom comment field, or the translated "COMMENT" and its number.
        /// </summary>
        internal static string GetCommentLabel(this Mission mission, int index, WorkflowContext workflowContext)
        {
            var field = mission.CustomCommentFields != null && index >= 0 && index < mission.CustomCommentFields.Length ? mission.CustomCommentFields[index] : null;
            if (field != null && !field.key.IsNullOrWhiteSpace())
                return field.key;
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", EmbeddedLocalization.GetTranslation("COMMENT", workflowContext), index + 1);
        }

        internal static string GetRawComment(this Mission mission, int index)
        {
            if (mission == null || mission.CustomCommentFields == null || index < 0 || index >= mission.CustomCommentFields.Length)
                return null;
            return mission.CustomCommentFields[index]?.value;
        }

        /// <summary>
        /// The planned date in local time: the point's local planned date, else its planned date
        /// converted from UTC.
        /// </summary>
        internal static DateTime GetPlannedLocalDate(this Point point, WorkflowContext workflowContext)
        {
            return point.PlannedActionDateLocal != default(DateTime) ? point.PlannedActionDateLocal : point.PlannedActionDate.UtcToLocal(workflowContext);
        }

        /// <summary>
        /// Sort date of a point: when it was done, or when it is planned.
        /// </summary>
        internal static DateTime GetRefDate(this Point point, WorkflowContext workflowContext)
        {
            return point.CompletionDate ?? point.GetPlannedLocalDate(workflowContext);
        }

        /// <summary>
        /// "BEFORE/AT/AFTER date" of the point's planned date, translated.
        /// </summary>
        internal static string FormatHourlyEntry(this Point point, WorkflowContext workflowContext)
        {
            var condition = point.PlannedActionDateCondition == RelDate.Before ? "BEFORE" : point.PlannedActionDateCondition == RelDate.After ? "AFTER" : "AT";
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", EmbeddedLocalization.GetTranslation(condition, workflowContext),
                point.GetPlannedLocalDate(workflowContext).ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo));
        }

        internal static string GetAddressHashCode(this Point point)
        {
            return AddressHash(point.Name, point.StreetNumber, point.Street, point.PostalCode, point.City, point.Country);
        }

        internal static string BuildHashCode(this Point point)
        {
            return point.GetAddressHashCode();
        }

        /// <summary>
        /// Same text for the same place, whatever the case and outer blanks of its parts.
        /// </summary>
        internal static string AddressHash(params string[] parts)
        {
            return string.Join("|", parts.Select(part => (part ?? string.Empty).Trim().ToUpperInvariant()));
        }

        /// <summary>
        /// Packages that already carry a state, a package line of quantity q counting q (0 counts 1).
        /// </summary>
        internal static int CountHandledPackages(this List<Package> packages, WorkflowContext workflowContext)
        {
            if (packages.IsCollectionNullOrEmpty())
                return 0;
            return (int)packages.Where(p => p != null && !p.State.IsNullOrWhiteSpace()).Sum(p => p.Quantity.NearlyEqual(0) ? 1 : p.Quantity);
        }

        /// <summary>
        /// The customer of that code in the signed-in driver's cache, or null.
        /// </summary>
        internal static Customer GetCustomerById(this string customerCode, WorkflowContext workflowContext)
        {
            var customers = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.Clients;
            return customerCode != null && customers != null && customers.ContainsKey(customerCode) ? customers[customerCode] : null;
        }
    }
}
