using System;
using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Controls
{
    public abstract partial class AutocompleteTextBoxAbstract
    {
        /// <summary>
        /// The items of the control's source (its view models) as suggestions, kept by the
        /// control's autocompletion type against the typed text.
        /// </summary>
        public override List<AutocompleteViewModel> QuerySuggestion(string text, WorkflowContext workflowContext)
        {
            List<AutocompleteViewModel> suggestions = GetSuggestionFromViewModels(workflowContext);
            NativeAutocompleteFilter(suggestions, text ?? string.Empty);
            return suggestions;
        }
    }

    public abstract partial class SignatureAbstract
    {
        /// <summary>
        /// A new, unique name for the PNG file of a signature.
        /// </summary>
        protected string GenerateSignatureFileName()
        {
            return string.Format(CultureInfo.InvariantCulture, "Signature_{0}.png", Guid.NewGuid().ToString("N"));
        }
    }

    public abstract partial class PlanningAbstract
    {
        /// <summary>
        /// The first day of the displayed week: PremierJourDeLaSemaineAffichee (tags replaced) as a
        /// day name or number (0 = Sunday); Monday when unset or not a day.
        /// </summary>
        protected DayOfWeek GetFirstDisplayedDayOfTheWeek()
        {
            string day = WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), PremierJourDeLaSemaineAffichee, DataSource);
            DayOfWeek result;
            if (!day.IsNullOrWhiteSpace() && Enum.TryParse(day.Trim(), true, out result) && Enum.IsDefined(typeof(DayOfWeek), result))
            {
                return result;
            }

            return DayOfWeek.Monday;
        }
    }

    public abstract partial class MapAbstract
    {
        /// <summary>
        /// A click on the marker of a transport: the transport becomes the one the context works
        /// on and the crossing-point action runs with it as data source.
        /// </summary>
        public static void DoCrossingPointClick(int transportId, string action, WorkflowContext workflowContext)
        {
            Mission mission = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.Ordres?.Get(transportId);
            if (mission != null)
            {
                OrderStateLabels.SetOrders(workflowContext, new List<Mission> { mission });
            }

            var state = new WorkflowStates.BusyState(workflowContext.GetVariableBag());
            state.SetDataSource(mission);
            WorkflowStates.ExecuteAction(action, true, null, workflowContext, state);
        }
    }
}
