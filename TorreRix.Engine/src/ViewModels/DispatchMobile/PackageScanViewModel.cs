/*
 * Builds a display row for a scanned package: a possibly shortened barcode, the quantity, the
 * weight and unit of the first size, and a label composed from format strings. The source package
 * and the entities are kept for internal use. Deletion is allowed only when the package Id is zero
 * or negative.
 */
using System;
using System.Globalization;

using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.ViewModels.Common;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class PackageScanViewModel : ViewModelBase
    {
        /// <summary>
        /// A barcode longer than this is cut to its first 17 characters plus "...". A 20-character
        /// barcode becomes 17 characters followed by "...", while a barcode of exactly 17
        /// characters is shown unchanged.
        /// </summary>
        private const int RevelantBarcodePrefixSize = 17;

        internal PackageScanViewModel(Package pkg, IDispatchMobileEntities entity, WorkflowContext workflowContext) : base(workflowContext)
        {
            this.Pkg = pkg;
            this.AllowDeletion = pkg.Id <= 0;
            this.Barcode = !pkg.BarCode.IsNullOrWhiteSpace() &&
                            pkg.BarCode.Length > RevelantBarcodePrefixSize ? pkg.BarCode.SafeLeft(RevelantBarcodePrefixSize) + "..." : pkg.BarCode;
            this.Quantity = pkg.Quantity;
            // When Sizes is null or empty, Weight and WeightUnit keep their default values. Only
            // the first size is ever read.
            if (!pkg.Sizes.IsCollectionNullOrEmpty())
            {
                this.Weight = pkg.Sizes.SafeFirstItem().Quantity;
                this.WeightUnit = pkg.Sizes.SafeFirstItem().Unit;
            }
            this.Type = pkg.Type;
            this.Entity = entity;
            // With a barcode, the label uses the first format with type and barcode. Otherwise it
            // uses the second format with the quantity cast to int and the type. The barcode here
            // is the possibly shortened one.
            this.Label = !this.Barcode.IsNullOrWhiteSpace() ?
                string.Format(CultureInfo.InvariantCulture,
                    Literal("TorreRix.Engine.ViewModels.DispatchMobile.PackageScanViewModel.GetDescriptionFormat1"), this.Type, this.Barcode) :
                string.Format(CultureInfo.InvariantCulture,
                    Literal("TorreRix.Engine.ViewModels.DispatchMobile.PackageScanViewModel.GetDescriptionFormat2"), (int)this.Quantity, this.Type);
            // A weight of 0 or 1 adds no weight suffix to the label.
            if (this.Weight != 0 && this.Weight != 1)
            {
                this.Label += string.Format(CultureInfo.InvariantCulture,
                    Literal("TorreRix.Engine.ViewModels.DispatchMobile.PackageScanViewModel.GetDescriptionFormatWeight"), this.Weight, this.WeightUnit);
            }
        }

        /// <summary>
        /// Text of a label key of this view model (no translation table is shipped: the key stands
        /// for its own text).
        /// </summary>
        private static string Literal(string key)
        {
            return EmbeddedLocalization.GetTranslation(key);
        }

        public bool AllowDeletion
        {
            get;
            set;
        }

        public string Label
        {
            get;
            set;
        }

        public FlowNumeric Weight
        {
            get;
            set;
        }

        public string WeightUnit
        {
            get;
            set;
        }

        public FlowNumeric Quantity
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        public string Barcode
        {
            get;
            set;
        }

        internal IDispatchMobileEntities Entity
        {
            get;
            private set;
        }

        internal Package Pkg
        {
            get;
            private set;
        }
    }
}
