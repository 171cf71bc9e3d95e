/*
 * Steps through a list of map points one at a time and exposes the selected point, its 1-based
 * position and a localized description. The selection is a nullable index that starts as null,
 * meaning no point is selected. Every assignment through CurrentListIndex clamps the index into
 * the list and then refreshes CurrentPointViewModel, so the two stay in step. Next and Prev play a
 * beep unless the engine options turn it off, then move the index. UpdatePoints swaps in a new
 * list and clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

using TorreRix.Engine.Core.Interfaces;

using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.Map
{
    public class MapNavigationViewModel : ViewModelBase
    {
        [JsonIgnore]
        [XmlIgnore]
        private List<MapPointViewModel> points;

        [XmlIgnore]
        [JsonIgnore]
        private int? currentListIndex;

        public MapNavigationViewModel(List<MapPointViewModel> pointList, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            if (pointList == null)
            {
                throw new ArgumentNullException(nameof(pointList));
            }

            // The constructor writes the fields directly, so the clamping setter does not run and
            // no point is selected until Next or Prev is called.
            this.points = pointList;
            this.currentListIndex = null;
            this.CurrentPointViewModel = null;
        }

        [JsonIgnore]
        [XmlIgnore]
        private int? CurrentListIndex
        {
            get
            {
                return this.currentListIndex;
            }

            set
            {
				// A null index becomes 0, so the first Next or Prev on an unselected list selects
				// the first point. With an empty list, 0 then falls to the upper bound and becomes
				// -1, and the point lookup yields null.
				if (value == null || value < 0)
                {
                    this.currentListIndex = 0;
                }
                //On limite le nombre possible selon la liste des points
                else if (value >= points.Count)
                {
                    // Values past the end stick at the last point, so Next on the last of 5 points
                    // keeps index 4.
                    this.currentListIndex = points.Count - 1;
                }
                else
                {
                    this.currentListIndex = value;
                }

                this.DoPositionChanged();
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public int CurrentPosition
        {
            get
            {
                // The position is 1-based. Index 2 gives 3, and no selection also gives 1, so
                // IsFirstPosition is true before any point is chosen.
                return (this.CurrentListIndex + 1) ?? 1;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public MapPointViewModel CurrentPointViewModel { get; private set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsFirstPosition
        {
            get
            {
                return this.CurrentPosition == 1;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsLastPosition
        {
            get
            {
                // The position is compared with SafeListCount of the list rather than Count.
                return this.CurrentPosition == this.points.SafeListCount();
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public string Description
        {
            get
            {
                var workflowContext = this.CreateWorkflowContext();
                var currentIndex = this.CurrentListIndex;

				// With no selection, the description is the translation for "no point selected".
				// It is null when an index is set but there is no point at it, as with an empty
				// list.
				if (currentIndex == null)
                {
                    return EmbeddedLocalization.GetTranslation("map.point.aucun.point.selectionne", workflowContext);
                }
				else if (this.CurrentPointViewModel == null)
                {
                    return null;
                }
                else
                {
                    var label = EmbeddedLocalization.GetTranslation(this.CurrentPointViewModel.IsPickupPoint ? "map.point.enlevement" : "map.point.livraison", workflowContext);

                    // For example, index 1 of 5 on a delivery point gives the delivery label
                    // followed by "2/5".
                    var desc = string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} {1}/{2}",
                        label,
                        this.CurrentPosition,
                        this.points.Count);

                    return desc;
                }
            }
        }

        private void DoPositionChanged()
        {
            int? index = this.CurrentListIndex;
            // ElementAtOrDefault returns null for an out-of-range index such as -1 instead of
            // throwing.
            MapPointViewModel item = index == null ? null : this.points.ElementAtOrDefault(index.Value);
            this.CurrentPointViewModel = item;
        }

        public void Next()
        {
            var workflowContext = this.CreateWorkflowContext();

            if (!workflowContext.Engine.Options.DesactiverBipSonoreAuClick)
            {
                WorkflowEngine.PlatformSpecific.PlayBeepSound(workflowContext);
            }

            int? currentIndex = this.CurrentListIndex;

            // A null index stays null here, and the setter then turns it into 0.
            this.CurrentListIndex = currentIndex == null ? null : currentIndex + 1;
        }

        public void Prev()
        {
            var workflowContext = this.CreateWorkflowContext();

            if (!workflowContext.Engine.Options.DesactiverBipSonoreAuClick)
            {
                WorkflowEngine.PlatformSpecific.PlayBeepSound(workflowContext);
            }

            int? currentIndex = this.CurrentListIndex;

            // Index 0 minus 1 is clamped back to 0, so Prev on the first point stays there.
            this.CurrentListIndex = currentIndex == null ? null : currentIndex - 1;
        }

        public void UpdatePoints(List<MapPointViewModel> pointList)
        {
            // The field is written directly because the setter would turn null into 0. Resetting
            // the index and then refreshing leaves CurrentPointViewModel null for the new list.
            this.points = pointList;
            this.currentListIndex = null;
            this.DoPositionChanged();
        }
    }
}
