using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;

namespace TorreRix.Engine
{
    public static partial class GenericContainerExtensions
    {
        internal static void DetachChildren(this IGraphicalContainer a, WorkflowContext ctx, bool includeOnlyDirty)
        {
            if (a == null)
            {
                throw new ArgumentNullException(nameof(a));
            }

            // An empty or null child list detaches nothing.
            if (CollectionExtensions.IsCollectionNullOrEmpty(a.Contenu))
            {
                return;
            }
            
            // The count is read again on each pass, so the loop follows a list that changes while
            // children detach.
            for (int i = 0; i < CollectionExtensions.SafeListCount(a.Contenu); i++)
            {
                var fc = a.Contenu[i];
                // CurrentControl is set before each detach so that code run during the detach sees
                // the child being processed.
                ctx.CurrentControl = fc;
                fc.InternalDettach(ctx, includeOnlyDirty);
            }
        }

        /// <summary>
        /// Recursively find child flow controls that belong to the groups
        /// </summary>
        /// <param name="a">The browsing container, could be anything derived from IInnerControls</param>
        /// <param name="groups">The list of group names</param>
        /// <returns>A list of flow controls that belongs to the specified groups</returns>
        internal static List<FlowControl> CollectControlsByGroup(this IGraphicalContainer a, List<string> groups)
        {
            if (a == null) { throw new ArgumentNullException(nameof(a)); }
            List<FlowControl> cl = new List<FlowControl>();
            a.InternalFindChildFlowControlsFromGroup(groups, cl);
            return cl;
        }

        /// <summary>
        /// Recursively find child flow controls that belong to the groups
        /// </summary>
        /// <param name="a">The browsing container, could be anything derived from IInnerControls</param>
        /// <param name="groups">The list of group names</param>
        /// <param name="cl">The list of flow controls that belongs to the specified groups</param>
        private static void InternalFindChildFlowControlsFromGroup(this IInnerControls a, ICollection<string> groups, ICollection<FlowControl> cl)
        {
            if (a == null)
            {
                throw new ArgumentNullException(nameof(a));
            }

            foreach (var fc in a.Contenu)
            {
                // Group holds several names that SplitStrings separates; one shared name with the
                // requested list is enough to match.
                if (!TorreRix.Engine.Core.ExtensionMethods.StringExtensions.IsNullOrWhiteSpace(fc.Group)
                    && TorreRix.Engine.Core.ExtensionMethods.CollectionExtensions.IntersectAny(groups, fc.Group.SplitStrings()))
                {
                    cl.Add(fc);
                }
                // Matching does not stop recursion: a matched container is added and its children
                // are searched too, parents before their children.
                if (!(fc is IGraphicalContainer c))
                {
                    continue;
                }
                InternalFindChildFlowControlsFromGroup(c, groups, cl);
            }
        }

        /// <summary>
        /// Recursively find child flow controls whose Id is in the list
        /// </summary>
        /// <param name="a">The browsing container, could be anything derived from IInnerControls</param>
        /// <param name="groups">The list of ids</param>
        /// <returns>A list of flow controls that have one of the specified ids</returns>
        internal static List<FlowControl> CollectControlsById(this IGraphicalContainer a, List<string> groups)
        {
            if (a == null) { throw new ArgumentNullException(nameof(a)); }
            List<FlowControl> cl = new List<FlowControl>();
            a.InternalFindChildFlowControlsFromId(groups, cl);
            return cl;
        }

        /// <summary>
        /// Recursively find child flow controls whose Id is in the list
        /// </summary>
        /// <param name="a">The browsing container, could be anything derived from IInnerControls</param>
        /// <param name="groups">The list of ids</param>
        /// <param name="cl">The list of flow controls that have one of the specified ids</param>
        private static void InternalFindChildFlowControlsFromId(this IInnerControls a, ICollection<string> groups, ICollection<FlowControl> cl)
        {
            if (a == null)
            {
                throw new ArgumentNullException(nameof(a));
            }

            foreach (var fc in a.Contenu)
            {
                // Every control carrying a requested id is collected, so duplicate ids give
                // several results.
                if (groups.Contains(fc.Id))
                {
                    cl.Add(fc);
                }
                if (!(fc is IGraphicalContainer c))
                {
                    continue;
                }
                InternalFindChildFlowControlsFromId(c, groups, cl);
            }
        }

        /// <summary>
        /// Recursively find a child flow control by means of its Id
        /// </summary>
        /// <param name="a">The browsing container, could be anything derived from IInnerControls</param>
        /// <param name="id">The name of the id to find</param>
        /// <returns>The flow control that has the specified id</returns>
        internal static FlowControl FindControlById(this IGraphicalContainer a, string id)
        {
            if (a == null)
            {
                throw new ArgumentNullException(nameof(a));
            }

            // The search is depth first and returns the first match in child order; null means no
            // control in the tree has that id.
            foreach (var fc in a.Contenu)
            {
                if (fc.Id == id)
                {
                    var retElem = fc;
                    return retElem;
                }
                if (!(fc is IGraphicalContainer ac))
                {
                    continue;
                }
                var subElem = ac.FindControlById(id);
                if (subElem != null)
                {
                    var retElem = subElem;
                    return retElem;
                }
            }

            return null;
        }

        internal delegate IWorkflowResponse ChildProcessor(IGraphicalContainer a, FlowControl fc);

        internal static IWorkflowResponse ProcessChildren<T>(this T a, ChildProcessor dlg, bool skipHidden, bool callOnlyOnContainers)
            where T : IGraphicalContainer
        {
            // Comparing with default(T) covers both a null reference and a default value type
            // implementing the interface.
            if (EqualityComparer<T>.Default.Equals(a, default(T)))
            {
                throw new ArgumentNullException(nameof(a));
            }

            if (dlg == null)
            {
                throw new ArgumentNullException(nameof(dlg));
            }
            // Avoid allocation if possible
            if (CollectionExtensions.IsCollectionNullOrEmpty(a.Contenu))
            {
                return new WorkflowResponse { Succeeded = true };
            }
            // Skip hidden controls
            if (skipHidden && !a.ControlVisible)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            bool magicalPanel = a is AutoFillPanelAbstract;
            bool isAutoSize = (a as IHeightControl)?.AutoHeight ?? false;
            // Count is read on every iteration, so children appended by the delegate are also
            // visited.
            for (int i = 0; i < a.Contenu.Count; i++)
            {
                var fc = a.Contenu[i];
                // Can be null due to external things
                if (fc == null) { continue; }
                // A panel deriving from AutoFillPanelAbstract marks every direct child, and an
                // AutoHeight parent passes its flag down; both are reset on every pass, so moving
                // a control between containers updates them the next time the parent is processed.
                fc.IsInsideMagicalContainer = magicalPanel;
                fc.IsParentContainerInAutoHeight = isAutoSize;
                fc.ParentId = a.Id;
                var ret = dlg(a, fc);
                // Any of these three flags aborts the walk at once and the remaining siblings are
                // not visited; a plain failure without them does not stop the loop.
                if (ret.ReturnThisResponseToCaller || ret.StopUserInterface || ret.ReloadCurrentForm)
                {
                    return ret;
                }
                if (callOnlyOnContainers && fc is IGraphicalContainer fcg)
                {
                    // The result of the nested call is discarded, so a stop or reload raised
                    // inside a sub-container does not end the walk of this container.
                    ProcessChildren(fcg, dlg, skipHidden, true);
                }
            }

            return new WorkflowResponse {Succeeded = true};
        }

        internal static IWorkflowResponse ExecuteChildren<T>(this T a, WorkflowContext ctx)
            where T : FlowControl, IGraphicalContainer
        {
            if (ctx == null)
            {
                throw new ArgumentNullException(nameof(ctx));
            }
            return a.ProcessChildren((b, c) =>
            {
                ctx.CurrentControl = c;
                if (c is IPagedDataSource pagedSource)
                {
                    // The count is taken on the container being executed, so a virtualized grid
                    // with any sibling fails the whole check.
                    if (pagedSource.Virtualize && CollectionExtensions.SafeListCount(a.Contenu) > 1)
                    {
                        // Virtualized controls must be the only child in their containers
                        return new WorkflowResponse
                        {
                            UserFriendlyErrorMessage = "A virtualized grid must be the only child in its parent container!",
                            Succeeded = false
                        };
                    }
                }
                var fcret = c.Check(ctx);
                // Set message in case of failure
                if (!fcret.Succeeded)
                {
                    // The failure message is prefixed with the runtime type name, for example
                    // "Control 'TextBox': Required" or "Child of container 'Section':...".
                    fcret.UserFriendlyErrorMessage =
                        c is IGraphicalContainer 
                            ? string.Format(CultureInfo.InvariantCulture, "Child of container '{0}':{1}", ReflectionExtensions.GetRuntimeType(c).Name, fcret.UserFriendlyErrorMessage)
                            : string.Format(CultureInfo.InvariantCulture,"Control '{0}': {1}", ReflectionExtensions.GetRuntimeType(c).Name, fcret.UserFriendlyErrorMessage);
                }
                return fcret;
            }, false, false);
        }

        internal static IWorkflowResponse UpdateAndRefresh<T>(this T a, FlowControl.UpdateAndRefreshParameters ctx)
            where T : FlowControl, IGraphicalContainer
        {
            bool reloadCurrent = false;
            // Virtual controls are always skipped, hidden ones too unless they are conditional panels or sections
            var retVal = a.ProcessChildren((b, c) =>
            {
                ctx.CurrentControl = c;
                // Hidden conditional panels and sections still go through the refresh, so they can
                // become visible again from their conditions.
                if (c.IsVirtualControl ||
                    (!c.ControlVisible && !(c is ConditionalStackPanelAbstract) && !(c is Section)))
                {
                    return new WorkflowResponse {Succeeded = true, Handled = true};
                }

                ctx.CurrentControl = c;
                var fcret = c.InternalUpdateAndRefresh(ctx);
                if (fcret.ReloadCurrentForm)
                {
                    return fcret;
                }
                // Active state is applied only after a successful refresh that did not request a
                // form reload.
                c.ActiveStateHandling(ctx, null);
                if (!fcret.ReturnThisResponseToCaller)
                {
                    // Any child that did not ask to return its response and was not handled
                    // sets reloadCurrent; a later handled child leaves it set.
                    reloadCurrent |= !fcret.Handled;
                }
                return fcret;
            }, true, false);
            // The result is marked handled when no child left reloadCurrent set, or when the
            // platform does its own control update.
            retVal.Handled = !reloadCurrent || WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate();
            return retVal;
        }

        internal static IWorkflowResponse RefreshChildren<T>(this T a)
            where T : FlowControl, IGraphicalContainer
        {
            return a.ProcessChildren((b, fc) =>
            {
                if (!fc.ControlVisible)
                {
                    return new WorkflowResponse { Succeeded = true };
                }
                if (fc is ButtonAbstract fcBtn)
                {
                    // Clamp btn height to parent height
                    if (fcBtn.DockFill)
                    {
                        // A dock-filling button takes the parent height, for example 40 when the
                        // container is 40 high, before OnLoading runs.
                        if (fcBtn.ControlHeight != a.ControlHeight)
                        {
                            fcBtn.ControlHeight = a.ControlHeight;
                        }
                    }
                }
                var fcret = fc.OnLoading();
                return fcret;
            }, true, false);
        }

        internal static IWorkflowResponse FillChildrenData<T>(this T a, FlowControl.FillDataContext ctx) where T : FlowControl, IGraphicalContainer
        {
            return a.ProcessChildren((b, fc) => {
                // Disabled or hidden controls are not filled and count as success.
                if (!fc.ControlVisible || !fc.ControlEnabled)
                {
                    return new WorkflowResponse { Succeeded = true };
                }
                ctx.CurrentControl = fc;
                var retVal = fc.FillData(ctx);
                return retVal;
            }, true, false);
        }
    }

    /// <summary>
    /// Stored identification of a geolocation device
    /// </summary>
    public sealed class GeoDeviceStoredInfo
    {
        /// <summary>
        /// Null means no device id has been stored.
        /// </summary>
        private int? _DeviceId;

        public int? DeviceId
        {
            get
            {
                return _DeviceId;
            } set
            {
                _DeviceId = value;
            }
        }

        private string _ConstructorId;

        public string ConstructorId
        {
            get
            {
                return _ConstructorId;
            } set
            {
                _ConstructorId = value;
            }
        }

        private string _Imei;

        public string Imei
        {
            get
            {
                return _Imei;
            } set
            {
                _Imei = value;
            }
        }
    }
}
