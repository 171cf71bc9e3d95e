/*
 * Decides whether a dispatch substate may be listed by checking, in order, the exclude list, the
 * include list and an optional regular expression on the code. The first failed check returns
 * false.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ViewModels.Controls;
using TorreRix.Engine.Enums.EntityTypes;
using TorreRix.Engine.ExtensionMethods.Web;

using TorreRix.Engine.ExtensionMethods.Collections;

using TorreRix.Engine.ExtensionMethods.Web.ComponentModel.DataAnnotations;
using TorreRix.Engine.Enums.Web;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchQuai
{
    internal static partial class TransportSubstateListBox
    {
        #region Methods

        private static bool IsDispatchSubstateValid(DispatchSubstate substate, ICollection<string> toExclude, ICollection<string> toInclude, string pattern)
        {
            if (!toExclude.IsCollectionNullOrEmpty() && toExclude.SafeContains(substate.Code)) { return false; }

            if (!toInclude.IsCollectionNullOrEmpty() && !toInclude.SafeContains(substate.Code)) { return false; }

            // A null or blank pattern accepts any code; otherwise the pattern only needs to match
            // part of the code unless it is anchored.
            return pattern.IsNullOrWhiteSpace() || System.Text.RegularExpressions.Regex.IsMatch(substate.Code, pattern);
        }

        #endregion
    }
}
