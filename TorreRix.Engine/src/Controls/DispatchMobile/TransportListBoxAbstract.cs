/*
 * Turns missions into the rows of a selectable list and handles clicks on those rows. Missions
 * come either from a typed data source or from a mission query. They are expanded into mission and
 * point display items and merged into groups whose key is built from the fields chosen in
 * GroupTransportBy. Single-mission point groups are then moved next to their partner, and each
 * group becomes a ViewModel, with at most DisplayLimit rows kept in ViewModels. Click,
 * double-click and FillData all start from the derived class's GetSelectedMissions, wrapped by
 * InternalGetSelectedMissions. Each ViewModel can carry several missions, so selecting one grouped
 * row acts on every mission merged into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.BusinessObjects;
using TorreRix.Engine.Controls.List;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Exceptions;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Services;
using TorreRix.Engine.Services.DispatchMobile;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    [XmlInclude(typeof(EnlevementLivraisonEnum))]
    [XmlInclude(typeof(MissionFieldsGroupEnum))]
    public abstract partial class TransportListBoxAbstract : TransportListBoxBase, IGraphicalListInput, IOptionalValueControl, IClickable
    {
        /// <summary>
        /// Holds the Data of the last response built by GetListToDisplay, after truncation, whether
        /// or not that response succeeded. It is skipped by both XML and JSON serialization.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public IList ViewModels { get; private set; }

        /// <summary>
        /// Builds the rows from this control's own settings, multiselect flag and DataSource, then
        /// trims the list. For example, 250 built rows with a DisplayLimit of 100 keep only rows 0
        /// to 99. A null context throws before anything is queried.
        /// </summary>
        protected WorkflowResponse<List<ViewModel>> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext is null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            // The control passes itself as the IMissionDisplaySettings, so every grouping, filter
            // and sort setting read by the static pipeline comes from this instance's properties.
            WorkflowResponse<List<ViewModel>> response = StaticGetListToDisplay(workflowContext, this, EnableMultiselect, DataSource);
            if (response.Succeeded)
            {
                //Pour raison de volume de données, on limite le nombre d'éléments affiché pour éviter toute erreur sur appareil mobile.
                bool limit = response.Data.SafeListCount() > DisplayLimit;
                if (limit)
                {
                    response.Data = response.Data.GetRange(0, DisplayLimit).ToList();
                }
            }

            // Assigned on failure too, so ViewModels always reflects the latest call rather than
            // the last successful one.
            ViewModels = response.Data;

            return response;
        }

        /// <summary>
        /// Derived classes return the rows currently selected by the user. A null return is
        /// accepted and becomes an empty list.
        /// </summary>
        protected abstract List<TransportListBoxAbstract.ViewModel> GetSelectedMissions();

        /// <summary>
        /// Wraps GetSelectedMissions so an exception never escapes to the UI path. On exception the
        /// response fails, asks to reload the current form and stop the user interface, and its
        /// Data is left unset. The exception is logged as a warning rather than rethrown.
        /// </summary>
        private WorkflowResponse<List<ViewModel>> InternalGetSelectedMissions(WorkflowContext workflowContext)
        {
            WorkflowResponse<List<ViewModel>> response;

            try
            {
                response = new WorkflowResponse<List<ViewModel>>()
                {
                    Succeeded = true
                };

                // Turning null into an empty list lets FillData treat "nothing selected" and "no
                // answer" the same way in its mandatory check.
                response.Data = this.GetSelectedMissions() ?? new List<ViewModel>();
            }
            catch (Exception ex)
            {
                string message = $"Erreur lors de la récupération des transports sélectionnés dans {nameof(TransportListBoxAbstract)}";

                Exception innerException = ex;

                response = new WorkflowResponse<List<ViewModel>>()
                {
                    Succeeded = false,
                    ReloadCurrentForm = true,
                    StopUserInterface = true
                };
                // The caught exception is passed along so the log keeps its stack, while the
                // message names only this class.
                LoggingTools.LogWarn(message, innerException, workflowContext);
            }

            return response;
        }

        /// <summary>
        /// Builds a fresh FillDataContext from CreateWorkflowContext, with this control as Sender,
        /// and reads the selection. If reading fails, the error is logged and OnClick is not run at
        /// all. Otherwise the selection is stored into the context by
        /// FillContextBySelectedItemsOnClick and the OnClick value is executed.
        /// </summary>
        public WorkflowStateChangeResult DoClick()
        {
            FillDataContext context = new FillDataContext(CreateWorkflowContext())
            {
                Sender = this
            };

            WorkflowResponse<List<TransportListBoxAbstract.ViewModel>> selectionResponse = InternalGetSelectedMissions(context);

            if (!selectionResponse.Succeeded)
            {
                selectionResponse.LogAsError(context);
                return new WorkflowStateChangeResult(context);
            }

            // When DataSourcePathOnClick is blank, the data source handed over is the selected row
            // list itself; otherwise it is resolved from the control's DataSource.
            FillAndExecuteFromUserInterface(FillContextBySelectedItemsOnClick, OnClick, context, GetDataSourceOnClick(context, selectionResponse.Data));

            return new WorkflowStateChangeResult(context);
        }

        /// <summary>
        /// Same sequence as DoClick, except that OnDoubleClick is executed. A failed selection
        /// likewise returns without running anything.
        /// </summary>
        public WorkflowStateChangeResult DoDoubleClick()
        {
            FillDataContext context = new FillDataContext(CreateWorkflowContext())
            {
                Sender = this
            };

            WorkflowResponse<List<TransportListBoxAbstract.ViewModel>> selectionResponse = InternalGetSelectedMissions(context);

            if (!selectionResponse.Succeeded)
            {
                selectionResponse.LogAsError(context);
                return new WorkflowStateChangeResult(context);
            }

            FillAndExecuteFromUserInterface(FillContextBySelectedItemsOnClick, OnDoubleClick, context, GetDataSourceOnClick(context, selectionResponse.Data));

            return new WorkflowStateChangeResult(context);
        }

        /// <summary>
        /// Pushes the missions behind the given rows into the context. A mandatory control with no
        /// rows shows an error dialog instead, unless input validity checks are disabled on the
        /// context. Grouped rows are flattened, so two rows carrying 3 and 1 missions add 4
        /// missions to OrderStateLabels.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            if (ComputedMandatory && viewModels.IsListNullOrEmpty() && workflowContext.DisableInputValidity is false)
            {
                return ShowDialog.ShowErrorDialog(workflowContext, EmbeddedLocalization.GetTranslation(DispatchMobileLocalizationKeys.ERROR_OBLIGATION_DE_SELECTION_POUR_CONTROLE, workflowContext));
            }

            List<Mission> missionList = new List<Mission>();
            // The loop casts each element of the non-generic list to ViewModel, so any element of
            // another type throws InvalidCastException.
            foreach (ViewModel viewModel in viewModels)
            {
                // Rows without linked missions are skipped rather than failing, so they contribute
                // nothing to the context.
                if (viewModel.LinkedMissions.IsCollectionNullOrEmpty()) { continue; }
                missionList.AddRange(viewModel.LinkedMissions);
            }

            OrderStateLabels.AddAssociatedMissions(workflowContext, missionList);

            return new WorkflowResponse()
            {
                Succeeded = true
            };
        }

        /// <summary>
        /// Entry point used when the form collects its data. A hidden control reports success
        /// without touching the context. A visible one reads the current selection and forwards it
        /// to the overload above.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            if (workflowContext is null)
            {
                throw new ArgumentNullException("workflowContext");
            }

            if (ControlVisible is false)
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            WorkflowResponse<List<ViewModel>> response = InternalGetSelectedMissions(workflowContext);
            // Stops here whenever the selection response is flagged to be handed back, so the
            // mandatory check and mission flattening are skipped.
            if (response.ReturnThisResponseToCaller)
            {
                return response;
            }

            return FillData(workflowContext, response.Data);
        }

        /// <summary>
        /// The eight helpers below share one shape: resolve workflow tags in one grouping filter
        /// setting, then split the result on '¤' into codes. GetGroupHash compares those codes with
        /// the mission's service, customer, customer family or state.
        /// </summary>
        private static IEnumerable<string> GetServicesToExcludeForGrouping(WorkflowContext workflowContext, IMissionDisplaySettings control)
        {
            return TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTransportExceptForServices, null), '¤', true, false);
        }

        /// <summary>
        /// Include list of service codes. When set, only missions whose service code appears here
        /// can be grouped.
        /// </summary>
        private static IEnumerable<string> GetServicesToGroupOn(WorkflowContext workflowContext, IMissionDisplaySettings control)
        {
            return TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTransportOnlyForServices, null), '¤', true, false);
        }

        /// <summary>
        /// Exclusion list of customer codes, checked after the customer include list.
        /// </summary>
        private static IEnumerable<string> GetCustomersToExcludeForGrouping(WorkflowContext workflowContext, IMissionDisplaySettings control)
        {
            return TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTransportExceptForCustomers, null), '¤', true, false);
        }

        /// <summary>
        /// Include list of customer codes.
        /// </summary>
        private static IEnumerable<string> GetCustomersToGroupOn(WorkflowContext workflowContext, IMissionDisplaySettings control)
        {
            return TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTransportOnlyForCustomers, null), '¤', true, false);
        }

        /// <summary>
        /// Exclusion list of customer family codes. The family is looked up from the mission's
        /// customer code.
        /// </summary>
        private static IEnumerable<string> GetCustomersFamiliesToExcludeForGrouping(WorkflowContext workflowContext, IMissionDisplaySettings control)
        {
            return TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTransportExceptForCustomerFamilies, null), '¤', true, false);
        }

        /// <summary>
        /// Include list of customer family codes.
        /// </summary>
        private static IEnumerable<string> GetCustomersFamiliesToGroupOn(WorkflowContext workflowContext, IMissionDisplaySettings control)
        {
            return TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTransportOnlyForCustomerFamilies, null), '¤', true, false);
        }

        /// <summary>
        /// Exclusion list of mission state codes.
        /// </summary>
        private static IEnumerable<string> GetOrderStatesToExcludeForGrouping(WorkflowContext workflowContext, IMissionDisplaySettings control)
        {
            return TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTransportExceptForStateCodes, null), '¤', true, false);
        }

        /// <summary>
        /// Include list of mission state codes, the last filter checked before the key is built.
        /// </summary>
        private static IEnumerable<string> GetOrderStatesToGroupOn(WorkflowContext workflowContext, IMissionDisplaySettings control)
        {
            return TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTransportOnlyForStateCodes, null), '¤', true, false);
        }

        /// <summary>
        /// Appends one line per enabled flag, in a fixed order, so two missions share a key only if
        /// every selected field matches. For example, with CodeClient and Etat set, customer "A"
        /// and state "B" give the lines "A" then "B". A null field still adds an empty line, which
        /// keeps later fields in their position.
        /// </summary>
        private static void ComputeMissionBaseHash(IMissionDisplaySettings control, IMissionReference display, System.Text.StringBuilder hash)
        {
            if ((control.GroupTransportBy & MissionFieldsGroupEnum.CodeClient) != 0)
            {
                hash.AppendLine(display.InnerMission.CustomerCode);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.CodeAgence) != 0)
            {
                hash.AppendLine(display.InnerMission.AgencyCode);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.CodePrestation) != 0)
            {
                hash.AppendLine(display.InnerMission.ServiceCode);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Reference1) != 0)
            {
                hash.AppendLine(display.InnerMission.Reference1Value);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Reference2) != 0)
            {
                hash.AppendLine(display.InnerMission.Reference2Value);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Reference3) != 0)
            {
                hash.AppendLine(display.InnerMission.Reference3Value);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Recepisse) != 0)
            {
                hash.AppendLine(display.InnerMission.Receipt);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Etat) != 0)
            {
                hash.AppendLine(display.InnerMission.State);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.SousEtat) != 0)
            {
                hash.AppendLine(display.InnerMission.Substate);
            }
        }

        /// <summary>
        /// With PointEnlevement set, the Point_Libre constant is appended in two cases: for a
        /// mission display when PickupPointIsDeliveryPoint holds, and for a pickup point display.
        /// Because &amp;&amp; binds tighter than ||, these are two separate alternatives. Otherwise
        /// an empty line is appended when delivery points are grouped too. When they are not, the
        /// mission id is appended, and since it is unique the item stays alone.
        /// </summary>
        private static void ComputeMissionPickupPointHash(IMissionDisplaySettings control, IMissionReference display, System.Text.StringBuilder hash)
        {
            if ((control.GroupTransportBy & MissionFieldsGroupEnum.PointEnlevement) != 0)
            {
                if (display is MissionDisplayViewModel && MissionHistoryQueries.PickupPointIsDeliveryPoint(display.InnerMission) || (display is PointDisplayViewModel && (display as PointDisplayViewModel).PointDisplayType == ReferencePointEnum.PickUpPoint))
                {
                    hash.AppendLine(DispatchMobileLocalizationKeys.Point_Libre);
                }
                else if ((control.GroupTransportBy & MissionFieldsGroupEnum.PointLivraison) != 0) //si c'est un groupage de point d'enlèvement et de livraison on complète avec un séparateur
                {
                    hash.AppendLine();
                }
                else //sinon on prend l'ID de la mission qui sera différent pour ne pas grouper
                {
                    hash.AppendLine(display.InnerMission.InternalMissionID.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            // Adds the pickup address hash independently of the PointEnlevement handling above.
            // Both can contribute lines to the same key.
            if ((control.GroupTransportBy & MissionFieldsGroupEnum.AdresseEnlevementHashcode) != 0)
            {
                hash.AppendLine(AddressConverter.ComputeHashCode(display.InnerMission.PickedUpPoint));
            }
        }

        /// <summary>
        /// Mirror of the pickup method for the delivery side, using DeliveryPointIsPickupPoint, the
        /// DeliveryPoint display type and the delivery address hash.
        /// </summary>
        private static void ComputeMissionDeliveryPointHash(IMissionDisplaySettings control, IMissionReference display, System.Text.StringBuilder hash)
        {
            if ((control.GroupTransportBy & MissionFieldsGroupEnum.PointLivraison) != 0)
            {
                if (display is MissionDisplayViewModel && MissionHistoryQueries.DeliveryPointIsPickupPoint(display.InnerMission) || (display is PointDisplayViewModel && (display as PointDisplayViewModel).PointDisplayType == ReferencePointEnum.DeliveryPoint))
                {
                    hash.AppendLine(DispatchMobileLocalizationKeys.Point_Libre);
                }
                else if ((control.GroupTransportBy & MissionFieldsGroupEnum.PointEnlevement) != 0) //si c'est un groupage de point d'enlèvement et de livraison on complète avec un séparateur
                {
                    hash.AppendLine();
                }
                else //sinon on prend l'ID de la mission qui sera différent pour ne pas grouper
                {
                    hash.AppendLine(display.InnerMission.InternalMissionID.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.AdresseLivraisonHashcode) != 0)
            {
                hash.AppendLine(AddressConverter.ComputeHashCode(display.InnerMission.DeliveryPoint));
            }
        }

        /// <summary>
        /// Appends fields of the reference point for each enabled flag. Postal code, city and
        /// country go on one '¤'-joined line, and street number and street on another. That way
        /// these pairs and triples match only as a whole.
        /// </summary>
        private static void ComputePointHash(IMissionDisplaySettings control, Point point, System.Text.StringBuilder hash)
        {
            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Nom) != 0)
            {
                hash.AppendLine(point.Name);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Ville) != 0)
            {
                hash.AppendLine(ParsingTools.JoinWithSeparator('¤', new object[] { point.PostalCode, point.City, point.Country }));
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Adresse1) != 0)
            {
                hash.AppendLine(point.AdressLine1);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Adresse2) != 0)
            {
                hash.AppendLine(point.AdressLine2);
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.Rue) != 0)
            {
                hash.AppendLine(ParsingTools.JoinWithSeparator('¤', new object[] { point.StreetNumber, point.Street }));
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.ConditionHoraireProchaineAction) != 0)
            {
                hash.AppendLine(MissionHistoryQueries.FormatCondition(point.PlannedActionDateCondition));
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.IdAdresse) != 0)
            {
                // Invariant culture keeps the address id text independent of the thread culture,
                // so equal ids always give equal keys.
                hash.AppendLine(point.AddressId.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if ((control.GroupTransportBy & MissionFieldsGroupEnum.AdresseHashcode) != 0)
            {
                hash.AppendLine(AddressConverter.ComputeHashCode(point));
            }
        }

        /// <summary>
        /// Builds the full group key: mission fields, planned date, pickup, delivery, then
        /// reference point fields. The builder is borrowed from the shared pool and returned in
        /// finally, so it goes back even if a field access throws.
        /// </summary>
        private static string ComputeGroupHash(IMissionDisplaySettings control, IMissionReference display)
        {
            System.Text.StringBuilder hash = Tools.StringBuilderPool.Shared.Get();
            try
            {
                ComputeMissionBaseHash(control, display, hash);

                if ((control.GroupTransportBy & MissionFieldsGroupEnum.DateHeureProchaineAction) != 0)
                {
                    // A fixed format and the French culture make the date line identical for equal
                    // dates, whatever the current culture is.
                    hash.AppendLine(display.RefDate.ToString(Tools.DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo));
                }

                ComputeMissionPickupPointHash(control, display, hash);

                ComputeMissionDeliveryPointHash(control, display, hash);

                // A point display supplies its own point, and a mission display supplies its
                // reference point from MissionHistoryQueries. When there is no point, the point
                // fields are simply left out of the key.
                Point point = (display as PointDisplayViewModel)?.Point ?? (display is MissionDisplayViewModel ? MissionHistoryQueries.GetReferencePoint((display as MissionDisplayViewModel).InnerMission) : null);
                if (point != null)
                {
                    ComputePointHash(control, point, hash);
                }

                // The string is produced before finally hands the builder back to the pool, so
                // later reuse of the builder cannot alter the returned key.
                return hash.ToString();
            }
            finally
            {
                Tools.StringBuilderPool.Shared.Return(hash);
            }
        }

        /// <summary>
        /// Returns null for "do not group": when grouping is off, or when an include or exclusion
        /// filter rejects the mission. A blank filter setting is not applied. For example, an
        /// include list of "S1¤S2" and a mission with service S3 give null, so that mission gets
        /// its own row.
        /// </summary>
        private static string GetGroupHash(WorkflowContext workflowContext, IMissionDisplaySettings control, IMissionReference display)
        {
            if (control.GroupTransportBy == MissionFieldsGroupEnum.Aucun)
            {
                return null;
            }

            if (!String.IsNullOrWhiteSpace(control.GroupTransportOnlyForServices) && !(GetServicesToGroupOn(workflowContext, control).SafeContains(display.InnerMission.ServiceCode, true)))
            {
                return null;
            }

            if (!String.IsNullOrWhiteSpace(control.GroupTransportExceptForServices) && GetServicesToExcludeForGrouping(workflowContext, control).SafeContains(display.InnerMission.ServiceCode, true))
            {
                return null;
            }

            if (!String.IsNullOrWhiteSpace(control.GroupTransportOnlyForCustomers) && !(GetCustomersToGroupOn(workflowContext, control).SafeContains(display.InnerMission.CustomerCode, true)))
            {
                return null;
            }

            if (!String.IsNullOrWhiteSpace(control.GroupTransportExceptForCustomers) && GetCustomersToExcludeForGrouping(workflowContext, control).SafeContains(display.InnerMission.CustomerCode, true))
            {
                return null;
            }

            // The customer family is fetched through RequestApiRegistry at each check, so a
            // mission tested by both family filters is looked up twice.
            if (!String.IsNullOrWhiteSpace(control.GroupTransportOnlyForCustomerFamilies) && !(GetCustomersFamiliesToGroupOn(workflowContext, control).SafeContains(RequestApiRegistry.GetCustomerFamilyCode(display.InnerMission.CustomerCode, workflowContext), true)))
            {
                return null;
            }

            if (!String.IsNullOrWhiteSpace(control.GroupTransportExceptForCustomerFamilies) && GetCustomersFamiliesToExcludeForGrouping(workflowContext, control).SafeContains(RequestApiRegistry.GetCustomerFamilyCode(display.InnerMission.CustomerCode, workflowContext), true))
            {
                return null;
            }

            if (!String.IsNullOrWhiteSpace(control.GroupTransportOnlyForStateCodes) && !(GetOrderStatesToGroupOn(workflowContext, control).SafeContains(display.InnerMission.State, true)))
            {
                return null;
            }

            if (!String.IsNullOrWhiteSpace(control.GroupTransportExceptForStateCodes) && GetOrderStatesToExcludeForGrouping(workflowContext, control).SafeContains(display.InnerMission.State, true))
            {
                return null;
            }

            return ComputeGroupHash(control, display);
        }

        /// <summary>
        /// Walks the display items in their given order. With grouping off, every item gets its own
        /// group and a null Hash. Otherwise a non-blank key joins the first existing group with the
        /// same key. A group's Display is the first item that created it, and group order follows
        /// first appearance.
        /// </summary>
        internal static List<DisplayGroup> GroupDisplay(WorkflowContext workflowContext, IMissionDisplaySettings control, IEnumerable<IMissionReference> list)
        {
            IMissionReference displayViewModel;

            List<DisplayGroup> toReturn = new List<DisplayGroup>();
            foreach (IMissionReference item in list)
            {
                displayViewModel = item;

                if (control.GroupTransportBy == MissionFieldsGroupEnum.Aucun)
                {
                    toReturn.Add(new DisplayGroup()
                    {
                        Display = displayViewModel,
                        LinkedMissions = new List<Mission>()
                        {
                            displayViewModel.InnerMission
                        }
                    });

                    continue;
                }

                string hash = GetGroupHash(workflowContext, control, displayViewModel);
                if (!hash.IsNullOrWhiteSpace())
                {
                    // Linear search over the groups built so far, so the cost grows with the
                    // square of the item count.
                    DisplayGroup group = toReturn.FirstOrDefault(group => group.Hash == hash);

                    if (group is not null)
                    {
                        group.LinkedMissions.Add(displayViewModel.InnerMission);
                        continue;
                    }
                }

                // A null or blank key still gets a new group. Blank keys skip the lookup above, so
                // later items never join such a group.
                toReturn.Add(new DisplayGroup()
                {
                    Display = displayViewModel,
                    Hash = hash,
                    LinkedMissions = new List<Mission>()
                    {
                        displayViewModel.InnerMission
                    }
                });
            }

            // Reordering must follow grouping, because it relies on the final group membership to
            // find each mission's partner.
            return CleanGroupDisplay(toReturn);
        }

        /// <summary>
        /// Scans for point groups holding exactly one mission, then looks for another group (with a
        /// different Display) that holds the same Mission instance. A pickup group found after its
        /// partner is moved in front, and a delivery group found before it is moved behind. After
        /// each move the scan starts over, and it ends once a full pass moves nothing.
        /// </summary>
        private static List<DisplayGroup> CleanGroupDisplay(List<DisplayGroup> toReturn)
        {
            //on doit réordonnancer les TdP si possible (si il n'ont plus de mission couplé et il n'est pas collé)

            bool restart;
            do
            {
                restart = false;

                for (int i = 0; i < toReturn.Count && !restart; i++)
                {
                    DisplayGroup group1 = toReturn[i];

                    // Groups that merged several missions are never moved, since they have no
                    // single partner.
                    if (group1.LinkedMissions.Count == 1 && group1.Display is PointDisplayViewModel)
                    {
                        for (int j = 0; j < toReturn.Count && !restart; j++)
                        {
                            foreach (Mission m in toReturn[j].LinkedMissions)
                            {
                                // Matching uses reference identity, so a partner is found only
                                // when both groups hold the very same Mission object.
                                if (!Object.ReferenceEquals(toReturn[j].Display, group1.Display) && Object.ReferenceEquals(m, group1.LinkedMissions[0]))
                                {
                                    ReferencePointEnum pointType = (group1.Display as PointDisplayViewModel).PointDisplayType;

                                    if (pointType == ReferencePointEnum.PickUpPoint && i > j)
                                    {
                                        DisplayGroup tmp = group1;
                                        toReturn.Remove(tmp);
                                        // Traced: [A, M, B, P], with pickup P at 3 and partner M
                                        // at 1. Removing P leaves M at 1, and inserting at j - 1 =
                                        // 0 gives [P, A, M, B]. With the partner at 0 the index is
                                        // -1, so P goes to the front.
                                        int indexInsert = j - 1;
                                        if (indexInsert < 0)
                                        {
                                            toReturn.Insert(0, tmp);
                                        }
                                        else if (indexInsert >= toReturn.Count)
                                        {
                                            toReturn.Add(tmp);
                                        }
                                        else
                                        {
                                            toReturn.Insert(indexInsert, tmp);
                                        }

                                        restart = true;
                                        break;
                                    }
                                    else if (pointType == ReferencePointEnum.DeliveryPoint && i < j)
                                    {
                                        DisplayGroup tmp = group1;
                                        toReturn.Remove(tmp);
                                        // Traced: [D, M, A], with delivery D at 0 and partner M at
                                        // 1. Removing D gives [M, A], and inserting at 1 gives [M,
                                        // D, A]. With the partner last, the index equals Count
                                        // after removal, so D is appended.
                                        int indexInsert = j;
                                        if (indexInsert < 0)
                                        {
                                            toReturn.Insert(0, tmp);
                                        }
                                        else if (indexInsert >= toReturn.Count)
                                        {
                                            toReturn.Add(tmp);
                                        }
                                        else
                                        {
                                            toReturn.Insert(indexInsert, tmp);
                                        }

                                        restart = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            while (restart);

            return toReturn;
        }

        /// <summary>
        /// Only click and double-click are handled here. Both ignore the given parameter and
        /// context and build their own context. Every other event goes to the base class.
        /// </summary>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            switch (controlEventType)
            {
                case ControlEventTypeEnum.Click:
                    return DoClick();
                case ControlEventTypeEnum.DoubleClick:
                    return DoDoubleClick();
                default:
                    return base.CallControlEvent(controlEventType, parameter, workflowContext);
            }
        }

        /// <summary>
        /// When UseDataSourceInsteadOfContext is set, a data source that is an enumerable of
        /// OrderViewModel, MissionViewModel or MissionSummaryViewModel is used as is, checked in
        /// that order. An empty enumerable of those types still matches and yields no missions. Any
        /// other data source falls through to a query built from the control's context and hide
        /// flags.
        /// </summary>
        private static WorkflowResponse<List<Mission>> GetMissionList(WorkflowContext workflowContext, IMissionDisplaySettings control, object dataSource)
        {
            IEnumerable<OrderViewModel> orderViewModelSource;
            IEnumerable<MissionViewModel> missionViewModelSource;

            if (control.UseDataSourceInsteadOfContext &&
            (orderViewModelSource = dataSource as IEnumerable<OrderViewModel>) != null)
            {
                return new WorkflowResponse<List<Mission>>()
                {
                    Succeeded = true,
                    Data = orderViewModelSource.SafeConvertAll(item => item.Mission)
                };
            }

            if (control.UseDataSourceInsteadOfContext &&
                (missionViewModelSource = dataSource as IEnumerable<MissionViewModel>) != null)
            {
                return new WorkflowResponse<List<Mission>>()
                {
                    Succeeded = true,
                    Data = missionViewModelSource.SafeConvertAll(item => item.Mission)
                };
            }

            if (control.UseDataSourceInsteadOfContext &&
                (dataSource as IEnumerable<MissionSummaryViewModel>) is IEnumerable<MissionSummaryViewModel> missionSummaryViewModelSource)
            {
                return new WorkflowResponse<List<Mission>>()
                {
                    Succeeded = true,
                    Data = missionSummaryViewModelSource.SafeConvertAll(item => item.Mission)
                };
            }

            MissionQueries.MissionQueryOptions options = new MissionQueries.MissionQueryOptions();
            options.SetUseContext(control.UseContext);
            options.SetHideTrackedTransport(control.HideTrackedTransport);
            options.SetHideMutualizedRegularTransport(control.HideMutualizedRegularTransport);

            return MissionQueries.GetMissionList(workflowContext, options);
        }

        /// <summary>
        /// Pipeline: load missions, read the excluded pickup and delivery address ids, expand the
        /// missions into display items through GetMissionsRatachables with the forced display type
        /// and sort settings, group them, then build the rows. Being static, it can run for any
        /// IMissionDisplaySettings, not just this control.
        /// </summary>
        internal static WorkflowResponse<List<ViewModel>> StaticGetListToDisplay(WorkflowContext workflowContext, IMissionDisplaySettings control, bool multiselect, object dataSource)
        {
            WorkflowResponse<List<Mission>> missionListResponse = GetMissionList(workflowContext, control, dataSource);

            if (!missionListResponse.Succeeded)
            {
                // A failed mission load is wrapped into a response of the view-model type, and no
                // grouping is attempted.
                return new WorkflowResponse<List<ViewModel>>(missionListResponse);
            }

            // Falling back to an empty string gives SplitToInts a non-null input when no exclusion
            // is configured or the tag resolves to null.
            string pickupPointIdsDisabled = WorkflowEngine.ReplaceTagsInternal(workflowContext, control.ExcludedPickupAddressIds, dataSource) ?? string.Empty;
            string deliveryPointIdsDisabled = WorkflowEngine.ReplaceTagsInternal(workflowContext, control.ExcludedDeliveryAddressIds, dataSource) ?? string.Empty;

            OrderStateLabels.IntIndexState missionsParams = new OrderStateLabels.IntIndexState();
            missionsParams.SetPickupPointIdsDisabled(StringExtensions.SplitToInts(pickupPointIdsDisabled, '¤', workflowContext));
            missionsParams.SetDeliveryPointIdsDisabled(StringExtensions.SplitToInts(deliveryPointIdsDisabled, '¤', workflowContext));

            return DisplayGroupToViewModel
            (
                groups: GroupDisplay
                (
                    workflowContext,
                    control,
                    OrderStateLabels.GetMissionsRatachables
                    (
                        workflowContext,
                        missionListResponse.Data,
                        DisplayTypeResolver.ResolveMissionType(control.ForcedTransportDisplayType),
                        WorkflowEngine.ReplaceTagsInternal(workflowContext, control.Sort, dataSource),
                        control.PointTypeSort,
                        missionsParams
                    )
                ),
                workflowContext,
                control,
                multiselect
            );
        }

        /// <summary>
        /// Each group becomes one row. Mission displays are always kept. Point displays are dropped
        /// when OnlyDisplayPointType is Enlevement and the point is a delivery point, or when it is
        /// Livraison and the point is a pickup point. A Display of any other type throws
        /// NotSupportedException.
        /// </summary>
        private static WorkflowResponse<List<ViewModel>> DisplayGroupToViewModel(List<DisplayGroup> groups, WorkflowContext workflowContext, IMissionDisplaySettings control, bool multiselect)
        {
            WorkflowResponse<List<ViewModel>> response = new WorkflowResponse<List<ViewModel>>()
            {
                Succeeded = true,
                Data = new List<ViewModel>()
            };

            foreach (DisplayGroup group in groups)
            {
                MissionDisplayViewModel missionDisplayViewModel = group.Display as MissionDisplayViewModel;
                if (missionDisplayViewModel != null)
                {
                    response.Data.Add(new ViewModel(group.LinkedMissions, missionDisplayViewModel, CreateViewsModelParams(control, multiselect), workflowContext));
                }
                else
                {
                    PointDisplayViewModel pointDisplayViewModel = group.Display as PointDisplayViewModel;
                    if (pointDisplayViewModel != null)
                    {
                        if (
                            (
                            control.OnlyDisplayPointType == EnlevementLivraisonEnum.Enlevement &&
                            pointDisplayViewModel.PointDisplayType == ReferencePointEnum.DeliveryPoint
                            )
                            ||
                            (
                            control.OnlyDisplayPointType == EnlevementLivraisonEnum.Livraison &&
                            pointDisplayViewModel.PointDisplayType == ReferencePointEnum.PickUpPoint
                            ))
                        {
                            /* Rien executer */
                        }
                        else
                        {
                            response.Data.Add(new ViewModel(group.LinkedMissions, pointDisplayViewModel, CreateViewsModelParams(control, multiselect), workflowContext));
                        }
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
            }

            // Flags are set once over the complete row list, after every row exists.
            TorreRix.Engine.ViewModels.ViewModelBase.SetViewModelsFlags(workflowContext, response.Data, null);
            return response;
        }

        /// <summary>
        /// Copies the control's display options into a new parameter object. It is built again for
        /// each group, so no two rows share the same instance.
        /// </summary>
        private static MissionSummaryViewModel.ViewsModelParams CreateViewsModelParams(IMissionDisplaySettings control, bool multiselect)
        {
            MissionSummaryViewModel.ViewsModelParams toReturn = new MissionSummaryViewModel.ViewsModelParams();

            toReturn.MultiSelect = multiselect;
            toReturn.HideIcons = control.HideAllIcons;
            toReturn.UseServiceColor = control.ShowServiceColor;
            toReturn.CustomAddressPattern = control.CustomAddressDetailLabel;
            toReturn.CustomNamePattern = control.CustomAddressNameLabel;
            toReturn.CustomPickupExtraInformation = control.AdditionalPickupLabel;
            toReturn.CustomDeliveryExtraInformation = control.AdditionalDeliveryLabel;
            toReturn.CustomPickupHeader = control.PickupHeader;
            toReturn.CustomDeliveryHeader = control.DeliveryHeader;
            toReturn.CustomNumberPattern = control.CustomMissionIdLabel;
            toReturn.CustomDatePattern = control.CustomPlannedDateLabel;
            toReturn.CustomActionPattern = control.CustomTransportStatusLabel;
            toReturn.ShowGroupedPointDisplaysFirstPointDetails = control.DisplayCompleteAddressOfFirstGroupedTransport;
            toReturn.IgnoreEmptyAddressPartInGroupedTransport = control.IgnoreEmptyAddressPartInGroupedTransport;

            return toReturn;
        }

        /// <summary>
        /// Display is the item that opened the group and provides the row's look. Hash is the key
        /// used for merging, null when grouping is off. LinkedMissions lists every mission merged
        /// into the group, in arrival order.
        /// </summary>
        internal class DisplayGroup
        {
            public IMissionReference Display { get; set; }
            public string Hash { get; set; }
            public List<Mission> LinkedMissions { get; set; }
        }

        // gets/sets

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DataSourcePathOnClick { get; set; } = null;

        /// <summary>
        /// With no path configured, the caller's default (the selected rows) is used. Otherwise the
        /// path is resolved against the control's DataSource, not against the selection.
        /// </summary>
        private object GetDataSourceOnClick(WorkflowContext workflowContext, object defaultDataSource)
        {
            if (DataSourcePathOnClick.IsNullOrWhiteSpace())
            {
                return defaultDataSource;
            }

            return DelimiterTables.ResolvePath(DataSource, DataSourcePathOnClick, workflowContext);
        }

        /// <summary>
        /// Value executed by DoClick through FillAndExecuteFromUserInterface after the selection is
        /// filled in.
        /// </summary>
        [XmlAttribute]
        public string OnClick { get; set; } = null;

        /// <summary>
        /// Value executed by DoDoubleClick, in the same way as OnClick.
        /// </summary>
        [XmlAttribute]
        public string OnDoubleClick { get; set; } = null;

        /// <summary>
        /// Always UnOrdre, whatever the rows contain. It is not serialized.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public ElementMetierEnum BusinessObject { get { return ElementMetierEnum.UnOrdre; } }
    }
}
