using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Enums.Controls;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls
{
    [XmlInclude(typeof(SchedulerDisplayEnum))]
    [XmlInclude(typeof(JourEnum))]
    [XmlInclude(typeof(PlanningSlotStatusEnum))]
    [XmlInclude(typeof(SourcePlanningEnum))]
    public abstract partial class PlanningAbstract : FlowControl, ISlidableControl, ISizableControl, IHeightControl, IWorkflowDateWritable, IRequestApiTarget
    {
        #region private members

        #region Properties

        private string internalActionAvantAffichageCreneau;
        private SourcePlanningEnum internalSource;
        private string internalAffichage;
        private string internalEvenements;
        private string internalActionChangementJours;
        private string internalActionCreneauPartiellementReserve;
        private string internalActionCreneauPartiellementPlein;
        private string internalActionCreneauReservable;
        private string internalActionCreneauPlein;
        private string internalActionCreneauReserve;
        private string internalActionCreneauLibre;
        private string internalActionCreneauNonReservable;
        private string internalActionCreneauVierge;
        private string internalFixedHeight;
        private string internalHeightPercent;
        private bool internalAutoriserAgrandissement;
        private string internalHmdDeb;
        private const string DefaultWorkStartHour = "08:00";
        private string internalHmdFin;
        private const string DefaultWorkEndHour = "18:00";
        private string internalIntervalleCreneauMinutes;
        private const int DefaultTimeIntervalInMinutes = 60;
        private bool internalAutoriserPlusieursEvenementsSurUnCreneau;
        private bool internalBloquerCreneauxViergesAnterieursMaintenant;
        private bool internalAfficherCalendrier;
        private SchedulerDisplayEnum internalTypeAffichage;
        private string internalCouleurCreneauLibre;
        private string internalCouleurTexteCreneauLibre;
        private string internalCouleurCreneauReserve;
        private string internalCouleurTexteCreneauReserve;
        private string internalCouleurCreneauNonReservable;
        private string internalCouleurTexteCreneauNonReservable;
        private string internalCouleurCreneauPlein;
        private string internalCouleurTexteCreneauPlein;
        private string internalCouleurCreneauReservable;
        private string internalCouleurTexteCreneauReservable;
        private string internalCouleurCreneauPartiellementPlein;
        private string internalCouleurTexteCreneauPartiellementPlein;
        private string internalCouleurCreneauPartiellementReserve;
        private string internalCouleurTexteCreneauPartiellementReserve;
        private string internalDateCourante;
        private string internalDateDebutDeCalendrier;
        private string internalDateFinDeCalendrier;
        private string internalPremierJourDeLaSemaineAffichee;

        private DateTime internalFromDateTime;
        private DateTime internalToDateTime;

        [JsonIgnore]
        [XmlIgnore]
        private List<PlanningSlotViewModel> planningSlotViewModels;

        private RequestApiDestinationEnum api;

        #endregion

        #region Resulting objects from sources methods 

        /// <summary>
        /// Delegate that allow to call a source genarator method for the current plugin.
        /// </summary>
        /// <param name="workflowContext">Worklow context.</param>
        /// <param name="common">Plugin instance.</param>
        /// <returns>Generated items.</returns>
        private delegate WorkflowResponse<List<PlanningSlotViewModel>> GenerateFromPlanningOffersDelegate(WorkflowContext workflowContext, PlanningAbstract common);

        /// <summary>
        /// Source methods dictionary.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, GenerateFromPlanningOffersDelegate> GenerateFromPlanningOffersCallbacks;

        /// <summary>
        /// Delegate that allow to call a source genarator method for the current plugin.
        /// </summary>
        /// <param name="workflowContext">Worklow context.</param>
        /// <param name="common">Plugin instance.</param>
        /// <returns>Generated items.</returns>
        private delegate WorkflowResponse<List<PlanningSlotViewModel>> GenerateFromPlanningOffersAndReservationsDelegate(WorkflowContext workflowContext, PlanningAbstract common);

        /// <summary>
        /// Source methods dictionary.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, GenerateFromPlanningOffersAndReservationsDelegate> GenerateFromPlanningOffersAndReservationsCallbacks;

        #endregion

        #endregion

        protected internal abstract void SetCalendarDateRangeColors(ICollection<DateRangeColorViewModel> list);

        protected internal abstract void SetDate(DateTime date);

        /// <summary>
        /// Builds the per-API source tables once for all instances. Plain offers are served only
        /// for DispatchUser and DispatchOrderer; offers with reservations only for DispatchOrderer.
        /// Any other destination makes the Generate methods throw NotSupportedException.
        /// </summary>
        static PlanningAbstract()
        {
            GenerateFromPlanningOffersCallbacks = new Dictionary<RequestApiDestinationEnum, GenerateFromPlanningOffersDelegate>
            {
                {RequestApiDestinationEnum.DispatchUser, MutualizedControlSpecificApiImplementations.DispatchUser.Planning.GenerateFromPlanningOffers},
                {RequestApiDestinationEnum.DispatchOrderer, MutualizedControlSpecificApiImplementations.DispatchOrderer.Planning.GenerateFromPlanningOffers},
            };

            GenerateFromPlanningOffersAndReservationsCallbacks = new Dictionary<RequestApiDestinationEnum, GenerateFromPlanningOffersAndReservationsDelegate>
            {
                { RequestApiDestinationEnum.DispatchOrderer, MutualizedControlSpecificApiImplementations.DispatchOrderer.Planning.GenerateFromPlanningOffersAndReservations},
            };
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected PlanningAbstract()
        {
            // Week view is set in code as well as through DefaultValue, so a control built in code
            // starts in week view just like one read from XML that omits the attribute.
            TypeAffichageForce = SchedulerDisplayEnum.WeekView;
            // NotSet is the starting API, and GetValidDestinationApi resolves the real destination
            // when slots are loaded.
            Api = RequestApiDestinationEnum.NotSet;
        }

        internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
        {
            // The default range is the whole current local month: from the 1st at midnight to
            // midnight at the start of the last day. For a 30-day month that is the 1st 00:00 to
            // the 30th 00:00.
            var now = DateTimeTools.GetLocal(workflowContext);
            var startDate = new DateTime(now.Year, now.Month, 1);
            var endDate = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month));
            FromUtcDateTime = startDate;
            ToUtcDateTime = endDate;
            // The range is set before the base reset runs, so the base class already sees a range
            // for this attach.
            base.ResetInternalFlagsBeforeAttach(workflowContext);
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return new WorkflowResponse { Succeeded = true };
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Configured start and end expressions override the month default only when they are set
        /// and parse to a date; an unparsable value leaves that bound as it was.
        /// </summary>
        protected void SetStartAndEndDates(WorkflowContext workflowContext)
        {
            if (!DateDebutDuCalendrier.IsNullOrWhiteSpace())
            {
                var value = WorkflowEngine.ReplaceTagsInternal(workflowContext, DateDebutDuCalendrier, DataSource).ToDateTime(workflowContext);
                if (value != null)
                {
                    FromUtcDateTime = value.Value.ToUtcWithDaylightSavingTimeSupport(workflowContext);
                }
            }
            if (!DateFinDuCalendrier.IsNullOrWhiteSpace())
            {
                var value = WorkflowEngine.ReplaceTagsInternal(workflowContext, DateFinDuCalendrier, DataSource).ToDateTime(workflowContext);
                if (value != null)
                {
                    ToUtcDateTime = value.Value.ToUtcWithDaylightSavingTimeSupport(workflowContext);
                }
            }

            // With only a start date given, the end becomes one month later. For example, a start
            // of 10 March gives an end of 10 April.
            if (!DateDebutDuCalendrier.IsNullOrWhiteSpace() && DateFinDuCalendrier.IsNullOrWhiteSpace())
            {
                ToUtcDateTime = FromUtcDateTime.AddMonths(1);
            }

            // This must come after both bounds are settled, because the current date is clamped to
            // them.
            SetDefaultCurrentDate(workflowContext);
        }

        /// <summary>
        /// Picks the date shown first: the DateCourante expression if it parses, otherwise local
        /// now. It is then clamped into [FromUtcDateTime, ToUtcDateTime]. A date past the end shows
        /// the end, and one before the start shows the start.
        /// </summary>
        private void SetDefaultCurrentDate(WorkflowContext workflowContext)
        {
            var value = DateTimeTools.GetLocal(workflowContext);
            if (!DateCourante.IsNullOrWhiteSpace())
            {
                var evaluatedDate = WorkflowEngine.ReplaceTagsInternal(workflowContext, DateCourante, DataSource).ToDateTime(workflowContext);
                if (evaluatedDate != null)
                {
                    value = evaluatedDate.Value;
                }
            }

            // The comparison is done in UTC because the bounds are stored in UTC. SetDate still
            // receives a local value in every branch.
            var valueToUtc = value.ToUtcWithDaylightSavingTimeSupport(workflowContext);
            if (valueToUtc > ToUtcDateTime)
            {
                SetDate(ToUtcDateTime.UtcToLocal(workflowContext));
                return;
            }
            if (valueToUtc < FromUtcDateTime)
            {
                SetDate(FromUtcDateTime.UtcToLocal(workflowContext));
                return;
            }

            SetDate(value);
        }

        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// The colour setting may hold tags. After they are replaced, a value that does not resolve
        /// to an ARGB colour through the theme falls back to the given default.
        /// </summary>
        private int GetSlotColor(string color, int defaultcolor, WorkflowContext workflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, color, DataSource).ToArgbOrDefault(workflowContext.Engine.Theme, defaultcolor);
        }

        private void FillViewModelColors(WorkflowContext workflowContext)
        {
            // A null or empty slot list leaves nothing to colour, so the theme lookups are
            // skipped.
            if (planningSlotViewModels.IsCollectionNullOrEmpty())
            {
                return;
            }

            // Each status has its own configurable colour. Plein shares the NonReservable theme
            // default, Reservable shares the Libre default, and both partial statuses share
            // partialSlotColor.
            var backgroundColors = new FlowDictionary<PlanningSlotStatusEnum, int>
                                       {
                                           { PlanningSlotStatusEnum.Libre, GetSlotColor(CouleurCreneauLibre, workflowContext.Engine.Theme.planningFreeSlotColor, workflowContext) },
                                           { PlanningSlotStatusEnum.Reserve, GetSlotColor(CouleurCreneauReserve, workflowContext.Engine.Theme.planningReservedSlotColor, workflowContext) },
                                           { PlanningSlotStatusEnum.NonReservable, GetSlotColor(CouleurCreneauNonReservable, workflowContext.Engine.Theme.planningNonReservableSlotColor, workflowContext) },
                                           { PlanningSlotStatusEnum.Plein, GetSlotColor(CouleurCreneauPlein, workflowContext.Engine.Theme.planningNonReservableSlotColor, workflowContext) },
                                           { PlanningSlotStatusEnum.Reservable, GetSlotColor(CouleurCreneauReservable, workflowContext.Engine.Theme.planningFreeSlotColor, workflowContext) },
                                           { PlanningSlotStatusEnum.PartiellementPlein, GetSlotColor(CouleurCreneauPartiellementPlein, workflowContext.Engine.Theme.partialSlotColor, workflowContext) },
                                           { PlanningSlotStatusEnum.PartiellementReserve, GetSlotColor(CouleurCreneauPartiellementReserve, workflowContext.Engine.Theme.partialSlotColor, workflowContext) } 
                                       };
            // Text colours always fall back to the native theme text colour, whatever the status.
            var textColors = new FlowDictionary<PlanningSlotStatusEnum, int>
                                 {
                                     { PlanningSlotStatusEnum.Libre, GetSlotColor(CouleurTexteCreneauLibre, WorkflowTheme.DefaultNativeTextColor, workflowContext) },
                                     { PlanningSlotStatusEnum.Reserve, GetSlotColor(CouleurTexteCreneauReserve, WorkflowTheme.DefaultNativeTextColor, workflowContext) },
                                     { PlanningSlotStatusEnum.NonReservable, GetSlotColor(CouleurTexteCreneauNonReservable, WorkflowTheme.DefaultNativeTextColor, workflowContext) },
                                     { PlanningSlotStatusEnum.Plein, GetSlotColor(CouleurTexteCreneauPlein, WorkflowTheme.DefaultNativeTextColor, workflowContext) },
                                     { PlanningSlotStatusEnum.Reservable, GetSlotColor(CouleurTexteCreneauReservable, WorkflowTheme.DefaultNativeTextColor, workflowContext) },
                                     { PlanningSlotStatusEnum.PartiellementPlein, GetSlotColor(CouleurTexteCreneauPartiellementPlein, WorkflowTheme.DefaultNativeTextColor, workflowContext) },
                                     { PlanningSlotStatusEnum.PartiellementReserve, GetSlotColor(CouleurTexteCreneauPartiellementReserve, WorkflowTheme.DefaultNativeTextColor, workflowContext) }
                                 };

            // Colours are written onto the slot objects, so they must be filled after the final
            // slot list is stored.
            foreach (var viewModel in planningSlotViewModels)
            {
                viewModel.BackgroundColor = backgroundColors.Get(viewModel.Status);
                viewModel.TextColor = textColors.Get(viewModel.Status);
            }
        }

        /// <summary>
        /// Splits the evaluated Evenements text into CSV lines. A '¤' separator takes priority over
        /// line breaks. Text with neither becomes a single line.
        /// </summary>
        private IEnumerable<string> GetEventsCsvLines(WorkflowContext workflowContext)
        {
            var evaluatedEvents = WorkflowEngine.ReplaceTagsInternal(workflowContext, Evenements, DataSource);

            return evaluatedEvents.ContainsChar('¤')
                       ? evaluatedEvents.SplitStrings('¤', true, false)
                       : (evaluatedEvents.SafeContains("\n")
                              ? new List<string>(evaluatedEvents.Split(new[]
                              {
                                       '\n', '\r'
                                   }))
                              : new List<string> { evaluatedEvents });
        }

        /// <summary>
        /// Dispatches to the offers loader registered for the resolved API, passing this control so
        /// the loader can read its settings.
        /// </summary>
        private WorkflowResponse<List<PlanningSlotViewModel>> GenerateFromPlanningOffers(WorkflowContext workflowContext)
        {
            var api = ApiDestinationResolver2.GetValidDestinationApi(this, workflowContext);
            if (!GenerateFromPlanningOffersCallbacks.ContainsKey(api))
            {
                throw new NotSupportedException(api.ToString());
            }
            return GenerateFromPlanningOffersCallbacks[api](workflowContext, this);
        }

        private WorkflowResponse<List<PlanningSlotViewModel>> GenerateFromPlanningOffersAndReservations(WorkflowContext workflowContext)
        {
            var api = ApiDestinationResolver2.GetValidDestinationApi(this, workflowContext);
            if (!GenerateFromPlanningOffersAndReservationsCallbacks.ContainsKey(api))
            {
                throw new NotSupportedException(api.ToString());
            }
            return GenerateFromPlanningOffersAndReservationsCallbacks[api](workflowContext, this);
        }

        /// <summary>
        /// Get the data that is to be displayed from the Mutualized control.
        /// </summary>
        /// <param name="workflowContext">Workflow context.</param>
        /// <returns>Data that is to be displayed.</returns>
        protected WorkflowResponse<List<PlanningSlotViewModel>> GetDataToDisplay(WorkflowContext workflowContext)
        {
            try
            {
                WorkflowResponse<List<PlanningSlotViewModel>> response;
                switch (Source)
                {
#if OTHER_VERSION // GenerateFromInlineCsv: the column layout of the Evenements CSV is written nowhere in this version
                    case SourcePlanningEnum.Csv:
                        response = GenerateFromInlineCsv(workflowContext);
                        break;
#endif
                    case SourcePlanningEnum.OffresPlanningRendezVous:
                        response = GenerateFromPlanningOffers(workflowContext);
                        break;
                    case SourcePlanningEnum.OffresEtReservationsPlanningRendezVous:
                        response = GenerateFromPlanningOffersAndReservations(workflowContext);
                        break;
                    default:
                        throw new NotSupportedException(Source.ToString());
                }

                // no need to go further if it failed
                if (!response.Succeeded)
                {
                    // The failed response is wrapped as a new response, and planningSlotViewModels
                    // keeps its previous value.
                    return new WorkflowResponse<List<PlanningSlotViewModel>>(response);
                }

                if (!ActionAvantAffichageCreneau.IsNullOrWhiteSpace())
                {
                    // Each slot is kept only when the rule resolves true for it. The rule runs
                    // before the list is stored, so filtered-out slots can never be clicked or
                    // coloured.
                    response.Data.RemoveAll(item => !WorkflowStates.ResolveResponse(ActionAvantAffichageCreneau, item, workflowContext));
                }

                // DoClick and the Min/Max time-of-day properties read this field, so they reflect
                // the most recent successful load.
                planningSlotViewModels = response.Data;

                FillViewModelColors(workflowContext);

                return response;
            }
            catch (Exception ex)
            {
                LoggingTools.LogError("Erreur lors de l'appel à GetDataTodisplay", ex, false, workflowContext);
            }

            return new WorkflowResponse<List<PlanningSlotViewModel>> { Succeeded = false, Data = null };
        }

        /// <summary>
        /// Runs ActionChangementJours with the visible days. With no action configured, nothing
        /// happens and a plain result is returned.
        /// </summary>
        protected internal virtual WorkflowStateChangeResult VisibleDatesChanged(ICollection<DateTime> parameter)
        {
            var workflowContext = CreateWorkflowContext();
            if (ActionChangementJours.IsNullOrWhiteSpace())
            {
                return new WorkflowStateChangeResult(workflowContext);
            }
            try
            {
                var uids = new List<DateTime>();
                if (parameter != null)
                {
                    // Times are cut to the day, and the day after the latest one is appended.
                    // Visible days 3 to 7 become 3,4,5,6,7,8, so the last entry works as an
                    // exclusive end.
                    uids.AddRange(parameter.Select(dateTime => dateTime.Date));
                    uids.Add(uids.Max().Date.AddDays(1));
                    // The incoming collection may be unordered; sorting keeps the appended day
                    // last and the list ascending.
                    uids.Sort();
                }

                var viewModel = new DatesViewModel
                {
                    Dates = uids,
                    Label = Id
                };

                ViewModelBase.SetViewModelFlags(workflowContext, viewModel, DataSource);

                var busyState = new WorkflowStates.BusyState(null);
                busyState.SetParameter(viewModel);
                WorkflowStates.CallAction(ActionChangementJours, AutoWaitScreen, this, workflowContext, busyState);

                return new WorkflowStateChangeResult(workflowContext);
            }
            catch (Exception ex)
            {
                // Abort exceptions are rethrown so the workflow abort still takes effect. Every
                // other error is logged and shown to the user, and a normal result is returned.
                if (ReflectionExtensions.IsAbortException(ex))
                {
                    throw;
                }
                LoggingTools.LogError("Erreur lors de l'appel à GetDataTodisplay", ex, true, workflowContext);
                ShowDialog.ShowErrorMessage(workflowContext, ex.Message);
                return new WorkflowStateChangeResult(workflowContext);
            }
        }

        /// <summary>
        /// Runs the action that matches the clicked slot. Without an Id, the click is on a blank
        /// cell and runs ActionCreneauVierge with the clicked time range.
        /// </summary>
        protected internal WorkflowStateChangeResult DoClick(ClickParameter clickParameter)
        {
            if (clickParameter == null)
            {
                throw new ArgumentNullException("Parameter clickParameter is null");
            }

            var workflowContext = CreateWorkflowContext();

            try
            {
                var viewModel = new PlanningSlotViewModel
                                    {
                                        FromUtc = clickParameter.FromUtc,
                                        ToUtc = clickParameter.ToUtc
                                    };

                string actionOfTheDay = ActionCreneauVierge;
                if (clickParameter.Id != null)
                {
                    // The Id is looked up in the last loaded list. An Id that is not there,
                    // including a click before any load, throws; the catch below shows that as an
                    // error message.
                    viewModel = planningSlotViewModels.SafeFirstOrDefault(item => item.Id == clickParameter.Id.Value);
                    if (viewModel == null)
                    {
                        throw new InvalidOperationException(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                @"Clickable timetable slot with ID {0} not found",
                                clickParameter.Id));
                    }

                    // Each status has its own configured action. A status not listed here throws
                    // NotSupportedException.
                    switch (viewModel.Status)
                    {
                        case PlanningSlotStatusEnum.NonReservable:
                            actionOfTheDay = ActionCreneauNonReservable;
                            break;
                        case PlanningSlotStatusEnum.Reserve:
                            actionOfTheDay = ActionCreneauReserve;
                            break;
                        case PlanningSlotStatusEnum.Libre:
                            actionOfTheDay = ActionCreneauLibre;
                            break;
                        case PlanningSlotStatusEnum.Plein:
                            actionOfTheDay = ActionCreneauPlein;
                            break;
                        case PlanningSlotStatusEnum.Reservable:
                            actionOfTheDay = ActionCreneauReservable;
                            break;
                        case PlanningSlotStatusEnum.PartiellementPlein:
                            actionOfTheDay = ActionCreneauPartiellementPlein;
                            break;
                        case PlanningSlotStatusEnum.PartiellementReserve:
                            actionOfTheDay = ActionCreneauPartiellementReserve;
                            break;
                        default:
                            throw new NotSupportedException(viewModel.Status.ToString());
                    }
                }

                // The found slot replaces the blank view model, so the action receives that slot's
                // own times and data, not the times sent with the click.
                ViewModelBase.SetViewModelFlags(workflowContext, viewModel, DataSource);

                var busyState = new WorkflowStates.BusyState(null);
                busyState.SetParameter(viewModel);
                WorkflowStates.CallAction(actionOfTheDay, AutoWaitScreen, this, workflowContext, busyState);

                return new WorkflowStateChangeResult(workflowContext);
            }
            catch (Exception ex)
            {
                if (ReflectionExtensions.IsAbortException(ex))
                {
                    throw;
                }
                LoggingTools.LogError("Erreur lors du DoClick", ex, true, workflowContext);
                ShowDialog.ShowErrorMessage(workflowContext, ex.Message);
                return new WorkflowStateChangeResult(workflowContext);
            }
        }

        /// <summary>
        /// Click and VisibleDatesChanged accept either a typed object or its JSON form. Anything
        /// else throws ArgumentException. Other event types go to the base class.
        /// </summary>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            switch (controlEventType)
            {
                case ControlEventTypeEnum.Click:
                    {
                        var value = parameter as ClickParameter;
                        if (value != null)
                        {
                            return DoClick(value);
                        }
                        var serializedParameter = parameter as string;
                        if (serializedParameter != null)
                        {
                            // The JSON form is deserialised with a fresh context, separate from
                            // the one passed in.
                            return DoClick(JsonTools.Deserialize<ClickParameter>(serializedParameter, CreateWorkflowContext()));
                        }

                        throw new ArgumentException("Invalid parameter or event");
                    }
                case ControlEventTypeEnum.VisibleDatesChanged:
                    {
                        var value = parameter as ICollection<DateTime>;
                        if (value != null)
                        {
                            return VisibleDatesChanged(value);
                        }
                        var serializedParameter = parameter as string;
                        if (serializedParameter != null)
                        {
                            return VisibleDatesChanged(JsonTools.Deserialize<List<DateTime>>(serializedParameter, CreateWorkflowContext()));
                        }

                        throw new ArgumentException("Invalid parameter or event");
                    }

            }

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        [XmlAttribute]
        public string ActionAvantAffichageCreneau
        {
            get { return internalActionAvantAffichageCreneau; }
            set { internalActionAvantAffichageCreneau = value; }
        }

        [XmlAttribute]
        public SourcePlanningEnum Source
        {
            get { return internalSource; }
            set { internalSource = value; }
        }

        [XmlAttribute]
        public string LibelleCreneau
        {
            get { return internalAffichage; }
            set { internalAffichage = value; }
        }

        [XmlAttribute]
        public string Evenements
        {
            get { return internalEvenements; }
            set { internalEvenements = value; }
        }

        [XmlAttribute]
        public string ActionChangementJours
        {
            get { return internalActionChangementJours; }
            set { internalActionChangementJours = value; }
        }

        [XmlAttribute]
        public string ActionCreneauPartiellementReserve
        {
            get { return internalActionCreneauPartiellementReserve; }
            set { internalActionCreneauPartiellementReserve = value; }
        }

        [XmlAttribute]
        public string ActionCreneauPartiellementPlein
        {
            get { return internalActionCreneauPartiellementPlein; }
            set { internalActionCreneauPartiellementPlein = value; }
        }

        [XmlAttribute]
        public string ActionCreneauReservable
        {
            get { return internalActionCreneauReservable; }
            set { internalActionCreneauReservable = value; }
        }

        [XmlAttribute]
        public string ActionCreneauPlein
        {
            get { return internalActionCreneauPlein; }
            set { internalActionCreneauPlein = value; }
        }

        [XmlAttribute]
        public string ActionCreneauReserve
        {
            get { return internalActionCreneauReserve; }
            set { internalActionCreneauReserve = value; }
        }

        [XmlAttribute]
        public string ActionCreneauLibre
        {
            get { return internalActionCreneauLibre; }
            set { internalActionCreneauLibre = value; }
        }

        [XmlAttribute]
        public string ActionCreneauNonReservable
        {
            get { return internalActionCreneauNonReservable; }
            set { internalActionCreneauNonReservable = value; }
        }

        [XmlAttribute]
        public string ActionCreneauVierge
        {
            get { return internalActionCreneauVierge; }
            set { internalActionCreneauVierge = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string FixedHeight
        {
            get { return internalFixedHeight; }
            set { internalFixedHeight = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedFixedHeight
        {
            // Each read evaluates the FixedHeight tags again, so the value can follow the data
            // source.
            get
            {
                var workflowContext = CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, FixedHeight, DataSource);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string HeightPercent
        {
            get { return internalHeightPercent; }
            set { internalHeightPercent = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                var workflowContext = CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, HeightPercent, DataSource);
            }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AutoHeight
        {
            get { return internalAutoriserAgrandissement; }
            set { internalAutoriserAgrandissement = value; }
        }

        [XmlAttribute]
        public string HeureDebutJournees
        {
            get { return internalHmdDeb; }
            set { internalHmdDeb = value; }
        }

        /// <summary>
        /// Only the hour and minute of the parsed value are kept, placed on today's local date;
        /// seconds and the parsed date are dropped. An empty setting means 08:00, and an unparsable
        /// one throws InvalidOperationException.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public DateTime WorkStartTime
        {
            get
            {
                var workflowContext = CreateWorkflowContext();
                var evaluatedWorkStartingHour = WorkflowEngine.ReplaceTagsInternal(workflowContext, HeureDebutJournees, DataSource);
                if (evaluatedWorkStartingHour.IsNullOrWhiteSpace())
                {
                    evaluatedWorkStartingHour = DefaultWorkStartHour;
                }
                var parsedWorkStartingHour = evaluatedWorkStartingHour.ToDateTime(workflowContext);
                if (parsedWorkStartingHour == null)
                {
                    throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture,
                        @"HeureDebutJournees is an invalid DateTime value: '{0}'",
                        evaluatedWorkStartingHour));
                }

                var todayMidnight = DateTimeTools.GetToday(workflowContext);

                return todayMidnight.AddHours(parsedWorkStartingHour.Value.Hour).AddMinutes(parsedWorkStartingHour.Value.Minute);
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public FlowNumeric WorkStartHour
        {
            get
            {
                var workStartTime = WorkStartTime;
                // Decimal hours: 08:30 gives 8 + 30/60 = 8.5.
                return (FlowNumeric)(workStartTime.Hour + (decimal)workStartTime.Minute / 60.0m);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public string WorkStartString
        {
            get
            {
                return WorkStartTime.ToString(DateTimeTools.ShortTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            }
        }

        [XmlAttribute]
        public string HeureFinJournees
        {
            get { return internalHmdFin; }
            set { internalHmdFin = value; }
        }

        /// <summary>
        /// Same rules as WorkStartTime: empty means 18:00, unparsable throws, and only the hour and
        /// minute are kept on today's date.
        /// </summary>
        public DateTime WorkEndTime
        {
            get
            {
                var workflowContext = CreateWorkflowContext();
                var evaluatedWorkEndingHour = WorkflowEngine.ReplaceTagsInternal(workflowContext, HeureFinJournees, DataSource);
                if (evaluatedWorkEndingHour.IsNullOrWhiteSpace())
                {
                    evaluatedWorkEndingHour = DefaultWorkEndHour;
                }
                var parsedWorkEndingHour = evaluatedWorkEndingHour.ToDateTime(workflowContext);
                if (parsedWorkEndingHour == null)
                {
                    throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture,
                        @"HeureFinJournees is an invalid DateTime value: '{0}'",
                        evaluatedWorkEndingHour));
                }

                var todayMidnight = DateTimeTools.GetToday(workflowContext);

                return todayMidnight.AddHours(parsedWorkEndingHour.Value.Hour).AddMinutes(parsedWorkEndingHour.Value.Minute);
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public FlowNumeric WorkEndHour
        {
            get
            {
                var workEndTime = WorkEndTime;
                // 17:45 gives 17 + 45/60 = 17.75.
                return (FlowNumeric)(workEndTime.Hour + (decimal)workEndTime.Minute / 60.0m);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public string WorkEndString
        {
            get
            {
                return WorkEndTime.ToString(DateTimeTools.ShortTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            }
        }

        [XmlAttribute]
        public string IntervalleCreneauMinutes
        {
            get { return internalIntervalleCreneauMinutes; }
            set { internalIntervalleCreneauMinutes = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public int TimeIntervalInMinutes
        {
            // An empty or non-integer setting falls back to 60 minutes.
            get
            {
                var workflowContext = CreateWorkflowContext();
                var value = WorkflowEngine.ReplaceTagsInternal(workflowContext, IntervalleCreneauMinutes, DataSource).ToNullableInt32(workflowContext);
                return value ?? DefaultTimeIntervalInMinutes;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public int SlotCount
        {
            // Number of whole slots in the working day; a partial last slot is dropped and logged.
            // 08:00 to 18:00 is 600 minutes, so 60 gives 10 slots and 45 gives 600/45 = 13.33,
            // which becomes 13 with a log entry.
            get
            {
                var parsedIntervalInMinutes = TimeIntervalInMinutes;
                var workingMinutes = (FlowNumeric)(WorkEndTime - WorkStartTime).TotalMinutes;
                var slotCount = (int)(workingMinutes / (FlowNumeric)parsedIntervalInMinutes);
                if (workingMinutes % (FlowNumeric)parsedIntervalInMinutes > (FlowNumeric)0)
                {
                    LoggingTools.LogError(string.Format(
                        CultureInfo.InvariantCulture,
                        "WorkTime Interval {0} ended with a remainder following the time interval in minutes chosen. You may want to remove these slots by setting the slot interval to a whole hour. The number of slots was rounded to {0}.",
                        (workingMinutes / (FlowNumeric)parsedIntervalInMinutes)), true, CreateWorkflowContext());
                }
                return slotCount;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public int DivisionsPerHour
        {
            // Number of slots per hour. 15 minutes gives 60/15 = 4. An interval above 60 logs an
            // error and returns 1.
            get
            {
                var workflowContext = CreateWorkflowContext();
                var parsedIntervalInMinutes = TimeIntervalInMinutes;
                if (parsedIntervalInMinutes > DefaultTimeIntervalInMinutes)
                {
                    LoggingTools.LogError(string.Format(
                                                        CultureInfo.InvariantCulture,
                                                        "Max interval in minutes exccedeed ({0}). Division count will be wrong",
                                                        parsedIntervalInMinutes), true, workflowContext);
                    return 1;
                }

                var divisionCount = (FlowNumeric)(1.0m / ((decimal)parsedIntervalInMinutes / 60.0m));
                // An interval that does not divide 60 is logged and truncated. 45 minutes gives
                // 1.33, which returns 1.
                if (divisionCount.HaveFloatingPoint)
                {
                    LoggingTools.LogError(string.Format(
                                                        CultureInfo.InvariantCulture,
                                                        "Interval in minutes exccedeed ({0}) does not divide into an hour.",
                                                        parsedIntervalInMinutes), true, workflowContext);
                }
                return (int)divisionCount;
            }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AutoriserPlusieursEvenementsSurUnCreneau
        {
            get { return internalAutoriserPlusieursEvenementsSurUnCreneau; }
            set { internalAutoriserPlusieursEvenementsSurUnCreneau = value; }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool BloquerCreneauxViergesAnterieursMaintenant
        {
            get { return internalBloquerCreneauxViergesAnterieursMaintenant; }
            set { internalBloquerCreneauxViergesAnterieursMaintenant = value; }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AutoriserAffichageDuCalendrier
        {
            get { return internalAfficherCalendrier; }
            set { internalAfficherCalendrier = value; }
        }

        [DefaultValue(SchedulerDisplayEnum.WeekView)]
        [XmlAttribute]
        public SchedulerDisplayEnum TypeAffichageForce
        {
            get { return internalTypeAffichage; }
            set { internalTypeAffichage = value; }
        }

        [XmlAttribute]
        public string CouleurCreneauLibre
        {
            get { return internalCouleurCreneauLibre; }
            set { internalCouleurCreneauLibre = value; }
        }

        [XmlAttribute]
        public string CouleurTexteCreneauLibre
        {
            get { return internalCouleurTexteCreneauLibre; }
            set { internalCouleurTexteCreneauLibre = value; }
        }

        [XmlAttribute]
        public string CouleurCreneauReserve
        {
            get { return internalCouleurCreneauReserve; }
            set { internalCouleurCreneauReserve = value; }
        }

        [XmlAttribute]
        public string CouleurTexteCreneauReserve
        {
            get { return internalCouleurTexteCreneauReserve; }
            set { internalCouleurTexteCreneauReserve = value; }
        }

        [XmlAttribute]
        public string CouleurCreneauNonReservable
        {
            get { return internalCouleurCreneauNonReservable; }
            set { internalCouleurCreneauNonReservable = value; }
        }

        [XmlAttribute]
        public string CouleurTexteCreneauNonReservable
        {
            get { return internalCouleurTexteCreneauNonReservable; }
            set { internalCouleurTexteCreneauNonReservable = value; }
        }

        [XmlAttribute]
        public string CouleurCreneauPlein
        {
            get { return internalCouleurCreneauPlein; }
            set { internalCouleurCreneauPlein = value; }
        }

        [XmlAttribute]
        public string CouleurTexteCreneauPlein
        {
            get { return internalCouleurTexteCreneauPlein; }
            set { internalCouleurTexteCreneauPlein = value; }
        }

        [XmlAttribute]
        public string CouleurCreneauReservable
        {
            get { return internalCouleurCreneauReservable; }
            set { internalCouleurCreneauReservable = value; }
        }

        [XmlAttribute]
        public string CouleurTexteCreneauReservable
        {
            get { return internalCouleurTexteCreneauReservable; }
            set { internalCouleurTexteCreneauReservable = value; }
        }

        [XmlAttribute]
        public string CouleurCreneauPartiellementPlein
        {
            get { return internalCouleurCreneauPartiellementPlein; }
            set { internalCouleurCreneauPartiellementPlein = value; }
        }

        [XmlAttribute]
        public string CouleurTexteCreneauPartiellementPlein
        {
            get { return internalCouleurTexteCreneauPartiellementPlein; }
            set { internalCouleurTexteCreneauPartiellementPlein = value; }
        }

        [XmlAttribute]
        public string CouleurCreneauPartiellementReserve
        {
            get { return internalCouleurCreneauPartiellementReserve; }
            set { internalCouleurCreneauPartiellementReserve = value; }
        }

        [XmlAttribute]
        public string CouleurTexteCreneauPartiellementReserve
        {
            get { return internalCouleurTexteCreneauPartiellementReserve; }
            set { internalCouleurTexteCreneauPartiellementReserve = value; }
        }

        [XmlAttribute]
        public string DateCourante
        {
            get { return internalDateCourante; }
            set { internalDateCourante = value; }
        }

        [XmlAttribute]
        public string DateDebutDuCalendrier
        {
            get { return internalDateDebutDeCalendrier; }
            set { internalDateDebutDeCalendrier = value; }
        }

        [XmlAttribute]
        public string DateFinDuCalendrier
        {
            get { return internalDateFinDeCalendrier; }
            set { internalDateFinDeCalendrier = value; }
        }

        [XmlAttribute]
        public string PremierJourDeLaSemaineAffichee
        {
            get { return internalPremierJourDeLaSemaineAffichee; }
            set { internalPremierJourDeLaSemaineAffichee = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        public DateTime? CurrentDate
        {
            // Null re-runs the default logic, including clamping to the calendar range. A non-null
            // date goes straight to SetDate without clamping.
            set
            {
                if (value == null)
                {
                    SetDefaultCurrentDate(CreateWorkflowContext());
                }
                else
                {
                    var valueToSet = value.Value;
                    SetDate(valueToSet);
                }
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public DateTime FromUtcDateTime
        {
            get { return internalFromDateTime; }
            set { internalFromDateTime = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public DateTime ToUtcDateTime
        {
            get { return internalToDateTime; }
            set { internalToDateTime = value; }
        }

        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        [XmlAttribute]
        public RequestApiDestinationEnum Api
        {
            get { return api; }
            set { api = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        public TimeSpan MinSlotTimeOfDayUtc
        {
            get
            {
                // With no slots loaded, the bounds fall back to the configured working hours.
                if (planningSlotViewModels.IsCollectionNullOrEmpty())
                {
                    return WorkStartTime.TimeOfDay;
                }
                // The earliest slot start time of day, whatever the date.
                return planningSlotViewModels.Select(item => item.FromUtc.TimeOfDay).Min();
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public TimeSpan MaxSlotTimeOfDayUtc
        {
            get
            {
                if (planningSlotViewModels.IsCollectionNullOrEmpty())
                {
                    return WorkEndTime.TimeOfDay;
                }
                // This is the latest slot start, not the latest end, so the last slot's own length
                // is not included.
                return planningSlotViewModels.Select(item => item.FromUtc.TimeOfDay).Max();
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public TimeSpan MinSlotTimeOfDayLocal
        {
            get
            {
                if (planningSlotViewModels.IsCollectionNullOrEmpty())
                {
                    return WorkStartTime.TimeOfDay;
                }
                var workflowContext = CreateWorkflowContext();
                // Each start is converted to local time before taking its time of day, so the
                // result can differ from the UTC variant across a day boundary.
                return planningSlotViewModels.Select(item => item.FromUtc.UtcToLocal(workflowContext).TimeOfDay).Min();
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public TimeSpan MaxSlotTimeOfDayLocal
        {
            get
            {
                if (planningSlotViewModels.IsCollectionNullOrEmpty())
                {
                    return WorkEndTime.TimeOfDay;
                }
                var workflowContext = CreateWorkflowContext();
                return planningSlotViewModels.Select(item => item.FromUtc.UtcToLocal(workflowContext).TimeOfDay).Max();
            }
        }

        #region Classes

        /// <summary>
        /// Payload of a click event. A null Id means a blank cell between FromUtc and ToUtc;
        /// otherwise Id picks a loaded slot.
        /// </summary>
        public class ClickParameter
        {
            private DateTime internalFromUtc;

            public DateTime FromUtc
            {
                get { return internalFromUtc; }
                set { internalFromUtc = value; }
            }

            private DateTime internalToUtc;

            public DateTime ToUtc
            {
                get { return internalToUtc; }
                set { internalToUtc = value; }
            }

            private int? internalId;

            public int? Id
            {
                get { return internalId; }
                set { internalId = value; }
            }
        }

        #endregion
    }
}
