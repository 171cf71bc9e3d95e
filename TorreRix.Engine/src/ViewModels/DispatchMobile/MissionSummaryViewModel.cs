/*
 * Builds the summary card for one mission or a group of linked missions, turning their points into
 * display text, state, headers and colours. There are two entry points: one works from a pickup or
 * delivery point display, the other from a mission reference. Both pick a representative Mission
 * from LinkedMissions, create a child workflow context whose frame lists every linked mission ID,
 * and then run the Set* helpers in a fixed order. Tag patterns from ViewsModelParams are expanded
 * against that child context and this instance. The text and heading setters turn a blank result
 * into null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public partial class MissionSummaryViewModel : WayPointAndMissionViewModel
    {
        /// <summary>
        /// Builds the card from a point display, which says whether the stop is a pickup or a
        /// delivery and carries its own point and reference date.
        /// </summary>
        internal MissionSummaryViewModel(List<Mission> linkedMissions, PointDisplayViewModel pointDisplay, ViewsModelParams viewsModelParams, WorkflowContext workflowContext) : base(workflowContext)
        {
            // Both constructors require at least one mission, because the first item becomes the
            // representative Mission used by every later step.
            if (linkedMissions.IsCollectionNullOrEmpty())
                throw new ArgumentException("The list must be non empty and WayPoints must be fill.");

            if (pointDisplay == null)
                throw new ArgumentNullException(nameof(pointDisplay));

            if (viewsModelParams == null)
                throw new ArgumentNullException(nameof(viewsModelParams));

            // Pickup versus delivery is decided once, from the point display type.
            IsPickupPoint = pointDisplay.PointDisplayType == ReferencePointEnum.PickUpPoint;
            // RefDate is stored in UTC, with the conversion taking daylight saving time into
            // account through the workflow context.
            RefDate = pointDisplay.RefDate.ToUtcWithDaylightSavingTimeSupport(workflowContext);
            LinkedMissions = linkedMissions;
            Mission = linkedMissions.SafeFirstItem();

            // In a grouped transport, the first mission may have a blank point name. This block
            // then swaps in the first linked mission whose matching point has a name, or keeps the
            // original mission if none has one.
            if (viewsModelParams.IgnoreEmptyAddressPartInGroupedTransport)
            {
                if (linkedMissions.Count > 1)
                {
                    // Missions that do not count as deliveries are handled through their pickup
                    // point.
                    if (Mission.IsMissionDelivery())
                    {
                        if (Mission.DeliveryPoint.Name.IsNullOrWhiteSpace())
                        {
                            // For example, with missions [A (blank name), B ("Depot"), C], Mission
                            // becomes B. The point display object passed in is then changed in
                            // place, so the caller sees the new point and date as well.
                            Mission = LinkedMissions.FirstOrDefault(item => !item.DeliveryPoint.Name.IsNullOrWhiteSpace()) ?? Mission;
                            pointDisplay.InnerMission = Mission;
                            pointDisplay.Point = Mission.DeliveryPoint;
                            pointDisplay.RefDate = Mission.DeliveryPoint.GetRefDate(workflowContext);
                            // RefDate has to be recomputed because the chosen point's date can
                            // differ from the one first read from the display.
                            RefDate = pointDisplay.RefDate.ToUtcWithDaylightSavingTimeSupport(workflowContext);
                        }
                    }
                    else if (Mission.PickedUpPoint.Name.IsNullOrWhiteSpace())
                    {
                        // Same swap as the delivery branch, based on pickup point names.
                        Mission = LinkedMissions.FirstOrDefault(item => !item.PickedUpPoint.Name.IsNullOrWhiteSpace()) ?? Mission;
                        pointDisplay.InnerMission = Mission;
                        pointDisplay.Point = Mission.PickedUpPoint;
                        pointDisplay.RefDate = Mission.PickedUpPoint.GetRefDate(workflowContext);
                        RefDate = pointDisplay.RefDate.ToUtcWithDaylightSavingTimeSupport(workflowContext);
                    }
                }
            }

            // The address is built before the local context exists, because it only reads point
            // fields and needs no tag expansion.
            SetPointDisplayAddress(viewsModelParams, pointDisplay);

            // Every later tag expansion uses this child context, so patterns resolve against the
            // whole group of missions and not only the representative one.
            WorkflowContext localWorkflowContext = CreateLocalWorkflowContextForMission(LinkedMissions.Select(item => item.InternalMissionID).ToList(), workflowContext);

            // SendBack text is produced only when the display's inner mission is flagged for
            // send-back; otherwise it stays null.
            SendBack = pointDisplay.InnerMission.SendBack ? WorkflowEngine.ReplaceTagsInternal(localWorkflowContext, "sendBackString", this) : null;

            SetPointStateAndAction(pointDisplay.PointDisplayType, viewsModelParams, localWorkflowContext);

            SetPointHeading(viewsModelParams, pointDisplay, localWorkflowContext);

            SetActionConditionAndDate(viewsModelParams, pointDisplay.Point, localWorkflowContext);

            SetAdditionalInformation(viewsModelParams, pointDisplay.PointDisplayType, localWorkflowContext);

            SetCustomHeader(viewsModelParams, pointDisplay.PointDisplayType, localWorkflowContext);

            // CommonCtor runs last so it can rely on Mission, State, Address and the other fields
            // set above.
            CommonCtor(viewsModelParams, localWorkflowContext);
        }

        /// <summary>
        /// Builds the card from a mission reference. Unlike the point-display constructor, the
        /// local context is created before the representative swap, and the point display is never
        /// touched.
        /// </summary>
        internal MissionSummaryViewModel(List<Mission> linkedMissions, IMissionReference missionDisplay, ViewsModelParams viewsModelParams, WorkflowContext workflowContext) : base(workflowContext)
        {
            if (linkedMissions.IsCollectionNullOrEmpty())
                throw new ArgumentException("The list must be non empty and WayPoints must be fill.");

            if (missionDisplay == null)
                throw new ArgumentNullException(nameof(missionDisplay));

            if (viewsModelParams == null)
                throw new ArgumentNullException(nameof(viewsModelParams));

            RefDate = missionDisplay.RefDate.ToUtcWithDaylightSavingTimeSupport(workflowContext);
            LinkedMissions = linkedMissions;

            WorkflowContext localWorkflowContext = CreateLocalWorkflowContextForMission(LinkedMissions.Select(item => item.InternalMissionID).ToList(), workflowContext);
            Mission = linkedMissions.SafeFirstItem();

            if (viewsModelParams.IgnoreEmptyAddressPartInGroupedTransport)
            {
                if (linkedMissions.Count > 1)
                {
                    if (Mission.IsMissionDelivery())
                    {
                        if (Mission.DeliveryPoint.Name.IsNullOrWhiteSpace())
                        {
                            Mission = LinkedMissions.FirstOrDefault(item => !item.DeliveryPoint.Name.IsNullOrWhiteSpace()) ?? Mission;
                            missionDisplay.InnerMission = Mission;
                            // This constructor has no Point to update, so only the inner mission
                            // and the date on the reference change.
                            missionDisplay.RefDate = Mission.DeliveryPoint.GetRefDate(workflowContext);
                            RefDate = missionDisplay.RefDate.ToUtcWithDaylightSavingTimeSupport(workflowContext);
                        }
                    }
                    else if (Mission.PickedUpPoint.Name.IsNullOrWhiteSpace())
                    {
                        Mission = LinkedMissions.FirstOrDefault(item => !item.PickedUpPoint.Name.IsNullOrWhiteSpace()) ?? Mission;
                        missionDisplay.InnerMission = Mission;
                        missionDisplay.RefDate = Mission.PickedUpPoint.GetRefDate(workflowContext);
                        RefDate = missionDisplay.RefDate.ToUtcWithDaylightSavingTimeSupport(workflowContext);
                    }
                }
            }

            // Address here can come from a custom pattern, so the local context has to exist
            // already.
            SetMissionDisplayAddress(viewsModelParams, localWorkflowContext);

            SendBack = Mission.SendBack ? WorkflowEngine.ReplaceTagsInternal(localWorkflowContext, "sendBackString", this) : null;

            SetMissionStateAndAction(viewsModelParams, localWorkflowContext);

            // This overload reads the representative mission's own point instead of a point passed
            // in.
            SetActionConditionAndDate(viewsModelParams, localWorkflowContext);

            SetMissionHeading(viewsModelParams, localWorkflowContext);

            // A blank heading is normalized to null, matching how Address is handled.
            if (MissionHeading.IsNullOrWhiteSpace())
                MissionHeading = null;

            SetAdditionalInformation(viewsModelParams, localWorkflowContext);

            SetCustomHeader(viewsModelParams, localWorkflowContext);

            CommonCtor(viewsModelParams, localWorkflowContext);
        }

        /// <summary>
        /// The invariant culture keeps the format stable whatever the UI culture is. Postal code
        /// "1000", city "Town" and country "XX" give "1000 Town (XX)". The same string is also used
        /// as the equality key when the code checks whether a group shares one city.
        /// </summary>
        private static string GetCityDetailsFromPoint(Point point)
        {
            IFormatProvider fp = CultureInfo.InvariantCulture;
            return string.Format(fp, "{0} {1} ({2})", point.PostalCode, point.City, point.Country);
        }

        private void SetPointDisplayAddress(ViewsModelParams viewsModelParams, PointDisplayViewModel pointDisplay)
        {
            // The pooled builder is returned in the finally block, so it also goes back to the
            // pool on the early return below.
            StringBuilder stringBuilder = StringBuilderPool.Shared.Get();
            try
            {
                var city = GetCityDetailsFromPoint(pointDisplay.Point);

                // The address is left unset unless the first-point-details flag is on, there is a
                // single mission, or every linked mission's matching point formats to the same
                // city string.
                if (!viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails && !(CollectionExtensions.SafeListCountEquals(LinkedMissions, 1) || LinkedMissions.TrueForAll(m => pointDisplay.PointDisplayType == ReferencePointEnum.PickUpPoint ? GetCityDetailsFromPoint(m.PickedUpPoint) == city : GetCityDetailsFromPoint(m.DeliveryPoint) == city)))
                    return;

                stringBuilder.Append(city);

                var addressHashCode = pointDisplay.Point.GetAddressHashCode();

                // Street details are added only when the first-point-details flag is on, or when
                // the display is in DetailPoint mode and every linked mission shares the same
                // address hash (or there is just one mission).
                if (viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || (pointDisplay.ShipmentDisplayMode == ShipmentDisplayMode.DetailPoint && (CollectionExtensions.SafeListCountEquals(LinkedMissions, 1) || LinkedMissions.TrueForAll(m => pointDisplay.PointDisplayType == ReferencePointEnum.PickUpPoint ? m.PickedUpPoint.GetAddressHashCode() == addressHashCode : m.DeliveryPoint.GetAddressHashCode() == addressHashCode))))
                {
                    if (!pointDisplay.Point.StreetNumber.IsNullOrWhiteSpace())
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, " {0}", pointDisplay.Point.StreetNumber);

                    if (!pointDisplay.Point.Street.IsNullOrWhiteSpace())
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, " {0}", pointDisplay.Point.Street);

                    // Address lines that are HTTP or HTTPS URLs are left out so that a link never
                    // shows up as part of the address.
                    if (!pointDisplay.Point.AdressLine1.IsNullOrWhiteSpace() && !pointDisplay.Point.AdressLine1.IsHttpOrHttpsUrl())
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, " {0}", pointDisplay.Point.AdressLine1);

                    if (!pointDisplay.Point.AdressLine2.IsNullOrWhiteSpace() && !pointDisplay.Point.AdressLine2.IsHttpOrHttpsUrl())
                        stringBuilder.AppendFormat(CultureInfo.InvariantCulture, " {0}", pointDisplay.Point.AdressLine2);
                }

                // Each part is appended with a leading space, so the result is trimmed and a blank
                // result becomes null.
                Address = stringBuilder.ToString().SafeTrim();

                if (Address.IsNullOrWhiteSpace())
                    Address = null;
            }
            finally
            {
                StringBuilderPool.Shared.Return(stringBuilder);
            }
        }

        /// <summary>
        /// A custom action pattern overrides the built-in state labels completely.
        /// </summary>
        private void SetPointStateAndAction(ReferencePointEnum referencePoint, ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            if (!viewsModelParams.CustomActionPattern.IsNullOrWhiteSpace())
            {
                State = ReplaceTagsForMissions(viewsModelParams.CustomActionPattern, localWorkflowContext).SafeTrim();
                return;
            }

            // State "ProOl" always shows the booked label. Any other state is labelled by the
            // reference point, pickup or delivery.
            State = Mission.State == "ProOl" ? EmbeddedLocalization.GetTranslation("BookedValue", localWorkflowContext) : referencePoint == ReferencePointEnum.PickUpPoint ? EmbeddedLocalization.GetTranslation("ToPickedUpValue", localWorkflowContext) : EmbeddedLocalization.GetTranslation("DeliveryValue", localWorkflowContext);
        }

        /// <summary>
        /// Returns the full street line when the first-point-details flag is on, there is one
        /// mission, or all delivery points share an address hash. Otherwise it returns the city
        /// line if all delivery points share a city. If neither holds, it returns null.
        /// </summary>
        private string GetMissionDisplayDeliveryAddress(ViewsModelParams viewsModelParams)
        {
            var addressHashCode = Mission.DeliveryPoint.GetAddressHashCode();

            if (viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || CollectionExtensions.SafeListCountEquals(LinkedMissions, 1) || LinkedMissions.TrueForAll(m => m.DeliveryPoint.GetAddressHashCode() == addressHashCode))
                return string.Format(CultureInfo.InvariantCulture, "{0} {1} ({2})", Mission.DeliveryPoint.StreetNumber, Mission.DeliveryPoint.Street, Mission.DeliveryPoint.City).Trim(' ');

            var city = GetCityDetailsFromPoint(Mission.DeliveryPoint);
            if (viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || LinkedMissions.TrueForAll(m => GetCityDetailsFromPoint(m.DeliveryPoint) == city))
                return city;

            return null;
        }

        /// <summary>
        /// Mirrors the delivery variant, using pickup points.
        /// </summary>
        private string GetMissionDisplayPickupAddress(ViewsModelParams viewsModelParams)
        {
            var addressHashCode = Mission.PickedUpPoint.GetAddressHashCode();

            if (viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || CollectionExtensions.SafeListCountEquals(LinkedMissions, 1) || LinkedMissions.TrueForAll(m => m.PickedUpPoint.GetAddressHashCode() == addressHashCode))
                return string.Format(CultureInfo.InvariantCulture, "{0} {1} ({2})", Mission.PickedUpPoint.StreetNumber, Mission.PickedUpPoint.Street, Mission.PickedUpPoint.City).Trim(' ');

            var city = GetCityDetailsFromPoint(Mission.PickedUpPoint);
            if (viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || LinkedMissions.TrueForAll(m => GetCityDetailsFromPoint(m.PickedUpPoint) == city))
                return city;

            return null;
        }

        /// <summary>
        /// A custom address pattern takes precedence. Deliveries show only their delivery address,
        /// and other missions may show a pickup-to-delivery route.
        /// </summary>
        private void SetMissionDisplayAddress(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            if (!viewsModelParams.CustomAddressPattern.IsNullOrWhiteSpace())
                Address = ReplaceTagsForMissions(viewsModelParams.CustomAddressPattern, localWorkflowContext).SafeTrim();
            else if (Mission.IsMissionDelivery())
            {
                Address = GetMissionDisplayDeliveryAddress(viewsModelParams);
            }
            else
            {
                var pickupAddress = GetMissionDisplayPickupAddress(viewsModelParams);
                var deliveryAddress = GetMissionDisplayDeliveryAddress(viewsModelParams);
                // If the delivery part is blank or matches the pickup case-insensitively, only the
                // pickup is shown; otherwise the result is "pickup ➪ delivery". If pickup is null
                // and delivery is "X", the format gives " ➪ X", and trimming spaces and arrows
                // leaves "X".
                Address = deliveryAddress.IsNullOrWhiteSpace() || string.Equals(pickupAddress, deliveryAddress, StringComparison.InvariantCultureIgnoreCase) ? pickupAddress : string.Format(CultureInfo.InvariantCulture, "{0} ➪ {1}", pickupAddress, deliveryAddress).Trim(' ', '➪');
            }

            if (Address.IsNullOrWhiteSpace())
                Address = null;
        }

        /// <summary>
        /// A mission state not listed here gives an empty State, not null.
        /// </summary>
        private void SetMissionStateAndAction(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            if (!viewsModelParams.CustomActionPattern.IsNullOrWhiteSpace())
            {
                State = ReplaceTagsForMissions(viewsModelParams.CustomActionPattern, localWorkflowContext).SafeTrim();
                return;
            }

            switch (Mission.State)
            {
                case "ProOl":
                    State = EmbeddedLocalization.GetTranslation("BookedValue", localWorkflowContext);
                    break;
                case "ToBeTransported":
                    State = EmbeddedLocalization.GetTranslation("ToPickedUpValue", localWorkflowContext);
                    break;
                case "ToDeliverAndTransported":
                case "ToDeliver":
                    State = EmbeddedLocalization.GetTranslation("DeliveryValue", localWorkflowContext);
                    break;
                default:
                    State = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// A custom date pattern is expanded against the group; otherwise the given point formats
        /// its own hourly entry.
        /// </summary>
        private void SetActionConditionAndDate(ViewsModelParams viewsModelParams, Point point, WorkflowContext localWorkflowContext)
        {
            ActionConditionAndDate = !viewsModelParams.CustomDatePattern.IsNullOrWhiteSpace() ? ReplaceTagsForMissions(viewsModelParams.CustomDatePattern, localWorkflowContext) : point.FormatHourlyEntry(localWorkflowContext);
        }

        private void SetActionConditionAndDate(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            ActionConditionAndDate = !viewsModelParams.CustomDatePattern.IsNullOrWhiteSpace() ? ReplaceTagsForMissions(viewsModelParams.CustomDatePattern, localWorkflowContext) : Mission.GetPoint().FormatHourlyEntry(localWorkflowContext);
        }

        /// <summary>
        /// Only a pickup display with a pickup pattern, or a delivery display with a delivery
        /// pattern, sets CustomHeader. Any other combination leaves it untouched.
        /// </summary>
        private void SetCustomHeader(ViewsModelParams viewsModelParams, ReferencePointEnum referencePoint, WorkflowContext localWorkflowContext)
        {
            if (referencePoint == ReferencePointEnum.PickUpPoint && !viewsModelParams.CustomPickupHeader.IsNullOrWhiteSpace())
            {
                CustomHeader = ReplaceTagsForMissions(viewsModelParams.CustomPickupHeader, localWorkflowContext).SafeTrim();
                return;
            }

            if (referencePoint != ReferencePointEnum.DeliveryPoint || viewsModelParams.CustomDeliveryHeader.IsNullOrWhiteSpace())
                return;
            CustomHeader = ReplaceTagsForMissions(viewsModelParams.CustomDeliveryHeader, localWorkflowContext).SafeTrim();
        }

        /// <summary>
        /// The pickup header is used when every linked mission is a pickup, or when the
        /// first-point-details flag is on. If both patterns qualify, the pickup one wins because it
        /// is checked first.
        /// </summary>
        private void SetCustomHeader(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            if ((viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || LinkedMissions.TrueForAll(item => item.IsMissionPickup())) && !viewsModelParams.CustomPickupHeader.IsNullOrWhiteSpace())
            {
                CustomHeader = ReplaceTagsForMissions(viewsModelParams.CustomPickupHeader, localWorkflowContext).SafeTrim();
            }
            else if ((viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || LinkedMissions.TrueForAll(item => item.IsMissionDelivery())) && !viewsModelParams.CustomDeliveryHeader.IsNullOrWhiteSpace())
            {
                CustomHeader = ReplaceTagsForMissions(viewsModelParams.CustomDeliveryHeader, localWorkflowContext).SafeTrim();
            }
        }

        /// <summary>
        /// Follows the same selection rules as the point-based SetCustomHeader, but for the
        /// extra-information patterns.
        /// </summary>
        private void SetAdditionalInformation(ViewsModelParams viewsModelParams, ReferencePointEnum referencePoint, WorkflowContext localWorkflowContext)
        {
            if (referencePoint == ReferencePointEnum.PickUpPoint && !viewsModelParams.CustomPickupExtraInformation.IsNullOrWhiteSpace())
            {
                AdditionalInformation = ReplaceTagsForMissions(viewsModelParams.CustomPickupExtraInformation, localWorkflowContext).SafeTrim();
                return;
            }

            if (referencePoint != ReferencePointEnum.DeliveryPoint || viewsModelParams.CustomDeliveryExtraInformation.IsNullOrWhiteSpace())
                return;
            AdditionalInformation = ReplaceTagsForMissions(viewsModelParams.CustomDeliveryExtraInformation, localWorkflowContext).SafeTrim();
        }

        /// <summary>
        /// Follows the same precedence as the mission-based SetCustomHeader: the pickup pattern
        /// first, then the delivery pattern.
        /// </summary>
        private void SetAdditionalInformation(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            if ((viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || LinkedMissions.TrueForAll(item => item.IsMissionPickup())) && !viewsModelParams.CustomPickupExtraInformation.IsNullOrWhiteSpace())
            {
                AdditionalInformation = ReplaceTagsForMissions(viewsModelParams.CustomPickupExtraInformation, localWorkflowContext).SafeTrim();
            }
            else if ((viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || LinkedMissions.TrueForAll(item => item.IsMissionDelivery())) && !viewsModelParams.CustomDeliveryExtraInformation.IsNullOrWhiteSpace())
            {
                AdditionalInformation = ReplaceTagsForMissions(viewsModelParams.CustomDeliveryExtraInformation, localWorkflowContext).SafeTrim();
            }
        }

        /// <summary>
        /// Creates a child context so the filters set here stay off the caller's context. The
        /// mission IDs go into the current frame's FiltreIdOt list, and FiltreIdOm gets an empty
        /// list.
        /// </summary>
        private static WorkflowContext CreateLocalWorkflowContextForMission(List<int> idOts, WorkflowContext workflowContext)
        {
            var context = workflowContext.CreateNextContext();
            context.GetCurrentFrame().SetList(ElementMetierEnum.FiltreIdOt, idOts);
            context.GetCurrentFrame().SetList(ElementMetierEnum.FiltreIdOm, new List<int>());
            return context;
        }

        /// <summary>
        /// All tag patterns are expanded with this instance as the model, so they can read the
        /// properties set so far. What they can read therefore depends on the order of the Set*
        /// calls.
        /// </summary>
        private string ReplaceTagsForMissions(string str, WorkflowContext localWorkflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(localWorkflowContext, str, this);
        }

        /// <summary>
        /// Service colours are used only when service colouring applies, the representative mission
        /// has a background colour, and the whole group shares it (or the first-point-details flag
        /// is on). Otherwise a late driver gets a coral bottom band, and tracking turns one band
        /// pale green.
        /// </summary>
        private void SetColors(ViewsModelParams viewsModelParams, WorkflowContext localWorkflowContext)
        {
            if (HasServiceColor(viewsModelParams, localWorkflowContext) && Mission.ServiceBackgroundColor.HasValue && (viewsModelParams.ShowGroupedPointDisplaysFirstPointDetails || LinkedMissions.TrueForAll(item => Mission.ServiceBackgroundColor == item.ServiceBackgroundColor)))
            {
                BackgroundTopColor = Mission.ServiceBackgroundColor.Value;
                BackgroundBottomColor = Mission.ServiceBackgroundColor.Value;
            }
            else if (IsDriverLate)
            {
                BackgroundTopColor = IsTracked ? WorkflowTheme.PaleGreenRgb : WorkflowTheme.WhiteRgb;
                BackgroundBottomColor = WorkflowTheme.LightCoralRgb;
            }
            else
            {
                BackgroundTopColor = WorkflowTheme.WhiteRgb;
                BackgroundBottomColor = IsTracked ? WorkflowTheme.PaleGreenRgb : WorkflowTheme.LightGrayRgb;
            }

            // Unlike the background check, the text colour ignores the first-point-details flag:
            // every linked mission has to share the representative's text colour, or the text
            // falls back to black.
            TextColor = HasServiceColor(viewsModelParams, localWorkflowContext) && Mission.ServiceTextColor.HasValue && LinkedMissions.TrueForAll(item => Mission.ServiceTextColor == item.ServiceTextColor) ? Mission.ServiceTextColor.Value : WorkflowTheme.BlackRgb;
        }

        public int BackgroundTopColor { get; set; }

        public int BackgroundBottomColor { get; set; }

        public int TextColor { get; set; }

        public bool HasComment { get; set; }

        public string MissionNumber { get; set; }

        public string MissionHeading { get; set; }

        public string ActionConditionAndDate { get; set; }

        public string Address { get; set; }

        public string State { get; set; }

        public string StateCode { get; set; }

        public string SendBack { get; set; }

        public bool PackageAddingAllowed { get; set; }

        public bool ScanRequired { get; set; }

        public bool AllowMultiSelect { get; set; }

        public string AdditionalInformation { get; set; }

        public string CustomHeader { get; set; }

        public bool HideIcons { get; set; }

        public bool IsTracked { get; set; }

        public bool IsDriverLate { get; set; }

        /// <summary>
        /// Set only by the point-display constructor.
        /// </summary>
        internal FlowBoolean IsPickupPoint { get; set; }

        public DateTime? ReadingDateUtc { get; set; }

        /// <summary>
        /// Derived from ReadingDateUtc and left out of both JSON and XML output.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal bool IsReaded => ReadingDateUtc.HasValue;

        [JsonIgnore]
        [XmlIgnore]
        internal OrderViewModel OrderViewModel
        {
            get
            {
                // Each read builds a fresh context and model, with the view-model flags copied
                // from this card. Callers therefore get a new instance every time.
                var context = CreateWorkflowContext();
                var model = new OrderViewModel(Mission, context);
                SetViewModelFlags(context, model, this);
                return model;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal List<OrderViewModel> OrderViewModels
        {
            get
            {
                // One order model is built per linked mission, all sharing a single new context,
                // and the flags are then set on the whole list in one call.
                var context = CreateWorkflowContext();
                var models = new List<OrderViewModel>();
                foreach (var mission in LinkedMissions)
                    models.Add(new OrderViewModel(mission, context));

                SetViewModelsFlags(context, models, this);
                return models;
            }
        }

        /// <summary>
        /// The representative mission chosen in the constructor. The setters read it instead of
        /// LinkedMissions when a single value is needed.
        /// </summary>
        internal Mission Mission { get; private set; }

        /// <summary>
        /// The full group given to the constructor. It is used for the context ID filter and for
        /// every "all missions agree" check.
        /// </summary>
        internal List<Mission> LinkedMissions { get; private set; }

        /// <summary>
        /// Display options and tag patterns that the constructors read but never change.
        /// </summary>
        internal class ViewsModelParams
        {
            public bool MultiSelect { get; set; }

            public bool UseServiceColor { get; set; }

            public bool HideIcons { get; set; }

            /// <summary>
            /// When true, grouped cards show the representative mission's details even if the
            /// linked missions differ.
            /// </summary>
            public bool ShowGroupedPointDisplaysFirstPointDetails { get; set; }

            public string CustomAddressPattern { get; set; }

            public string CustomNamePattern { get; set; }

            public string CustomPickupExtraInformation { get; set; }

            public string CustomDeliveryExtraInformation { get; set; }

            public string CustomPickupHeader { get; set; }

            public string CustomDeliveryHeader { get; set; }

            public string CustomNumberPattern { get; set; }

            public string CustomDatePattern { get; set; }

            public string CustomActionPattern { get; set; }

            /// <summary>
            /// Turns on the constructors' swap to a linked mission with a named point when the
            /// first one's point name is blank.
            /// </summary>
            public bool IgnoreEmptyAddressPartInGroupedTransport { get; set; }
        }
    }
}
