using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.RequestAndOperation.DispatchMobile
{
    public partial class DispatchMobileEntities
    {
        /// <summary>
        /// Keeps an agency code already set; otherwise takes the one of the single order (none with
        /// zero or several orders).
        /// </summary>
        private void InitDefaultAgencyCode(WorkflowContext context)
        {
            if (!this.AgencyCode.IsNullOrWhiteSpace())
                return;
            if (this.Missions != null && this.Missions.Count == 1)
                this.AgencyCode = this.Missions[0].AgencyCode;
        }

        /// <summary>
        /// Keeps a service code already set; otherwise takes the one of the single order.
        /// </summary>
        private void InitDefaultServiceCode(WorkflowContext context)
        {
            if (!this.ServiceCode.IsNullOrWhiteSpace())
                return;
            if (this.Missions != null && this.Missions.Count == 1)
                this.ServiceCode = this.Missions[0].ServiceCode;
        }

        /// <summary>
        /// True when one of these entities' addresses (or the scanned barcode's address) is an
        /// address of the current frame's entities, compared by id or by external code. With no
        /// address in the current frame nothing is related.
        /// </summary>
        public bool IsRelatedToCurrentContextAddressIdOrCode(WorkflowContext workflowContext)
        {
            var current = workflowContext?.GetCurrentFrame()?.GetEntities() as DispatchMobileEntities;
            if (current == null || ReferenceEquals(current, this) || current.Addresses.IsCollectionNullOrEmpty())
                return false;
            var ids = new HashSet<int>(current.Addresses.Where(a => a != null && a.AddressId != 0).Select(a => a.AddressId));
            var codes = new HashSet<string>(current.Addresses.Where(a => a != null && !a.AddressExternalCode.IsNullOrWhiteSpace()).Select(a => a.AddressExternalCode.Trim()), StringComparer.OrdinalIgnoreCase);
            if (this.DecodedBarcode != null && this.DecodedBarcode.AddressId.HasValue && ids.Contains(this.DecodedBarcode.AddressId.Value))
                return true;
            if (this.Addresses == null)
                return false;
            return this.Addresses.Any(a => a != null && (ids.Contains(a.AddressId) || (!a.AddressExternalCode.IsNullOrWhiteSpace() && codes.Contains(a.AddressExternalCode.Trim()))));
        }
    }
}
