/*
 * Decides whether a dispatch package state may be listed, rejecting codes on the exclude list and,
 * when an include list is given, codes missing from it.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.Enums.EntityTypes;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ExtensionMethods.Collections;
using TorreRix.Engine.ExtensionMethods.Web;
using TorreRix.Engine.ExtensionMethods.Web.ComponentModel.DataAnnotations;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchQuai
{
    internal static partial class PackageStateListBox
    {
        #region Methods

        /// <summary>
        /// A code present in both lists is rejected, because the exclude test runs first.
        /// </summary>
        private static bool IsValidDispatchPackageState(DispatchPackageState state, ICollection<string> toExclude, ICollection<string> toInclude)
        {
            if (!toExclude.IsCollectionNullOrEmpty() && toExclude.SafeContains(state.Code)) { return false; }
            return toInclude.IsCollectionNullOrEmpty() || toInclude.SafeContains(state.Code);
        }

        #endregion
    }
}
