/*
 * Filters transport substates for the mobile substate list box. A substate is kept only if it
 * passes, in order, the exclude and include code lists, the include and exclude family lists, a
 * regular expression on its code, one on its family codes, and the control's pickup and delivery
 * exclusion flags. A null or empty list, or a blank pattern, switches its test off.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ImplementationProvider;
using TorreRix.Engine.ViewModels.Controls;
using TorreRix.Engine.Enums.EntityTypes;
using TorreRix.Engine.ExtensionMethods.Web;

using TorreRix.Engine.ExtensionMethods.Collections;

using TorreRix.Engine.ExtensionMethods.Web.ComponentModel.DataAnnotations;
using TorreRix.Engine.Enums.Web;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchMobile
{
    internal static partial class TransportSubstateListBox
    {
        #region Methods

        private static bool IsMobileSubstateValid(
            TransportSubstateListBoxAbstract common,
            Substate substate,
            ICollection<string> toExclude, ICollection<string> toInclude,
            ICollection<string> familiesToInclude, ICollection<string> familiesToExclude,
            string codePattern, string familyPattern,
            WorkflowContext workflowContext
        )
        {
            if (!toExclude.IsCollectionNullOrEmpty())
            {
                if (toExclude.SafeContains(substate.SubstateCode))
                {
                    return false;
                }
            }

            if (!toInclude.IsCollectionNullOrEmpty())
            {
                if (!toInclude.SafeContains(substate.SubstateCode))
                {
                    return false;
                }
            }

            // The include test needs at least one shared family code, not all of them: families
            // {F1, F2} against include {F2} pass.
            if (!familiesToInclude.IsCollectionNullOrEmpty())
            {
                if (!familiesToInclude.IntersectAny(substate.Families.SafeConvertAll(family => family.Code)))
                {
                    return false;
                }
            }
            // A single family code shared with the exclude list is enough to reject the substate.
            if (!familiesToExclude.IsCollectionNullOrEmpty())
            {
                if (familiesToExclude.IntersectAny(substate.Families.SafeConvertAll(family => family.Code)))
                {
                    return false;
                }
            }

            if (!codePattern.IsNullOrWhiteSpace())
            {
                // Regex.IsMatch searches anywhere in the code unless the pattern is anchored, so
                // pattern "10" matches code "A10B".
                if (!System.Text.RegularExpressions.Regex.IsMatch(substate.SubstateCode, codePattern))
                {
                    return false;
                }
            }

            if (!familyPattern.IsNullOrWhiteSpace())
            {
                // Rejects only when no family code matches. A substate with an empty family list
                // is rejected whenever a family pattern is given, because TrueForAll on an empty
                // list returns true.
                if (substate.Families.TrueForAll(f => !System.Text.RegularExpressions.Regex.IsMatch(f.Code, familyPattern)))
                {
                    return false;
                }
            }

            if (common.ExclureEnlevement && substate.SubstateCode.IsTransportSubstatePickup(workflowContext)) { return false; }
            if (common.ExclureLivraison && substate.SubstateCode.IsTransportSubstateDelivery(workflowContext)) { return false; }

            return true;
        }

        #endregion
    }
}
