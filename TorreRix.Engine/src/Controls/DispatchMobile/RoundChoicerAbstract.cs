/*
 * Builds the choice list of round dates: GetListToDisplay fetches waypoints filtered by Etat and
 * FiltrerSuivantContexte, groups them by date into a string-keyed map and an int-keyed archived
 * map, and turns each entry into a RoundAvailableDatesViewModel. The resulting list becomes
 * ViewModels and gets its flags set against DataSource. FillData pairs this with the dates a
 * subclass reports as selected. A hidden control skips both paths and returns success. Height and
 * Mandatory are strings whose tags are resolved on each read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.Common;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class RoundChoicerAbstract: FlowControl, ISlidableControl, ISizableControl, IGraphicalListInput, IOptionalValueControl, IHeightControl, IUserInputControl
    {
        /// <summary>
        /// Defaults are set here, so XmlAttribute values loaded afterwards replace them.
        /// </summary>
        protected RoundChoicerAbstract()
        {
            FiltrerSuivantContexte = true;
            Etat = TrackedStatusEnum.NonTracke;
        }

        /// <summary>
        /// The null check comes before the visibility check, so a null argument throws even on a
        /// hidden control. When the control is visible, the subclass's selected dates are copied
        /// into a list and handed to the list-taking overload.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            if (!ControlVisible)
            {
                return new WorkflowResponse { Succeeded = true };
            }
            return FillData(parameters, new List<RoundDateViewModel>(GetSelectedDates()));
        }

        /// <summary>
        /// Subclasses report which dates are currently selected, and FillData consumes them.
        /// </summary>
        protected abstract IEnumerable<RoundDateViewModel> GetSelectedDates();

        [XmlAttribute]
        public TrackedStatusEnum Etat { get; set; }

        [XmlAttribute]
        public bool FiltrerSuivantContexte { get; set; }

        protected WorkflowResponse<List<RoundAvailableDatesViewModel>> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
                throw new ArgumentNullException("workflowContext");

            // A hidden control returns an empty list and leaves ViewModels as it was.
            if (!ControlVisible)
            {
                return new WorkflowResponse<List<RoundAvailableDatesViewModel>>
                {
                    Succeeded = true,
                    Data = new List<RoundAvailableDatesViewModel>()
                };
            }

            var tagWorkflowContext = workflowContext;
            // Both filters go onto one options object before the fetch, so the waypoint query
            // applies the tracking state and the context filter together.
            var trackingOptions = new TrackingFilters.TrackingOptions();
            trackingOptions.SetFilter(Etat);
            trackingOptions.SetFilter(FiltrerSuivantContexte);
            //on récupère les tournées
            var roundsResponse = TrackingFilters.FetchWayPoints(tagWorkflowContext, trackingOptions);
            // On failure the error is carried into a response of the list type, and ViewModels is
            // not touched.
            if (!roundsResponse.Succeeded)
            {
                return new WorkflowResponse<List<RoundAvailableDatesViewModel>>(roundsResponse);
            }

            var roundsByDate = new FlowDictionary<string, DatesViewModel>();
            var roundArchivedByDate = new FlowDictionary<int, DatesViewModel>();
            // Fills both maps from the fetched waypoints: regular dates are keyed by string,
            // archived ones by int.
            WayPointQueries.ListeDesDates(roundsResponse.Data, roundsByDate, roundArchivedByDate);

            WorkflowResponse<List<RoundAvailableDatesViewModel>> response = new WorkflowResponse<List<RoundAvailableDatesViewModel>>
            {
                Succeeded = true,
                Data = new List<RoundAvailableDatesViewModel>()
            };

            // Regular dates are added first, in the map's enumeration order, and archived dates
            // follow, so two regular dates and one archived date give three entries with the
            // archived one last.
            foreach (var round in roundsByDate)
            {
                response.Data.Add(new RoundAvailableDatesViewModel(round.Value, round.Key, workflowContext));
            }

            foreach (var archivedRound in roundArchivedByDate)
            {
                response.Data.Add(new RoundAvailableDatesViewModel(archivedRound.Value, archivedRound.Key, workflowContext));
            }

            // ViewModels and the returned Data are the same list, so the flags set next apply to
            // what the caller receives.
            ViewModels = response.Data;
            ViewModelBase.SetViewModelsFlags(workflowContext, ViewModels, DataSource);

            return response;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string FixedHeight { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                var context = CreateWorkflowContext();
                var s = FixedHeight;
                return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, s, DataSource);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string HeightPercent { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                var context = CreateWorkflowContext();
                var s = HeightPercent;
                return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, s, DataSource);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight { get; set; }

        #region IListInput Membres

        [XmlIgnore]
        [JsonIgnore]
        public ElementMetierEnum BusinessObject
        {
            // Always reports the round-id filter, whatever the current data.
            get { return ElementMetierEnum.FiltreIdTournee; }
        }

        #endregion

        #region IUserInputControl Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string Mandatory
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Mandatory is written out whenever it holds a value, so a false value survives a save
            // and reload.
            return !Mandatory.IsNullOrWhiteSpace();
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool ComputedMandatory
        {
            get
            {
                // When Engine is null, no tag replacement is attempted and the raw Mandatory text
                // is parsed as is.
                string value;
                if (Engine != null)
                {
                    var context = CreateWorkflowContext();
                    value = WorkflowEngine.ReplaceTagsInternal(context, this.Mandatory, DataSource);
                }
                else
                {
                    value = this.Mandatory;
                }

                return FlowBoolean.FromString(value, true);
            }
        }

        #endregion

        #region IUserInputControl Membres

        [XmlAttribute]
        public string DisplayName { get; set; }

        #endregion

        #region IOptionalValueControl Members

        [XmlIgnore]
        [JsonIgnore]
        public IList ViewModels
        {
            get;
            private set;
        }
        #endregion
    }
}
