/*
 * Decides whether a mobile package state may appear in the package-state list box. It applies the
 * caller's exclude and include code lists first, then the control's pickup and delivery exclusion
 * flags.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.Enums.EntityTypes;
using TorreRix.Engine.ExtensionMethods.Web;

using TorreRix.Engine.ExtensionMethods.Collections;

using TorreRix.Engine.ExtensionMethods.Web.ComponentModel.DataAnnotations;
using TorreRix.Engine.Enums.Web;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchMobile
{
    internal static partial class PackageStateListBox
    {
        #region Methods

        /// <summary>
        /// Returns false at the first failed test, so a state passes only when every active filter
        /// accepts it.
        /// </summary>
        private static bool IsValidMobilePackageState(
            PackageStateListBoxAbstract common,
            PackageState state, ICollection<string> toExclude,
            ICollection<string> toInclude,
            WorkflowContext workflowContext
        )
        {
            if (!toExclude.IsCollectionNullOrEmpty() && toExclude.SafeContains(state.Code))
            {
                return false;
            }

            // A null or empty include list means no restriction; otherwise the code must be
            // listed, so include {A, B} rejects C.
            if (!toInclude.IsCollectionNullOrEmpty() && !toInclude.SafeContains(state.Code))
            {
                return false;
            }

            // These flags are checked last, after the code lists. Each one rejects states that the
            // workflow context classes as pickup or delivery.
            if (common.ExclureEnlevement && state.Code.IsMobilePackageStatePickup(workflowContext)) { return false; }
            if (common.ExclureLivraison && state.Code.IsMobilePackageStateDelivery(workflowContext)) { return false; }

            return true;
        }

        #endregion
    }
}
