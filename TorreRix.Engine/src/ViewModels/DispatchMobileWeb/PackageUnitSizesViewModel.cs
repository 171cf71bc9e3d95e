using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using System;

namespace TorreRix.Engine.ViewModels.DispatchMobileWeb
{
    /// <summary>
    /// ViewModel d'une taille d'unité
    /// </summary>
    /// <seealso cref="TorreRix.Engine.Core.ViewModelBase" />
    /// <seealso cref="TorreRix.Engine.ViewModels.IViewModelConverter{T}" />
    public sealed class PackageUnitSizesViewModel : ViewModelBase, IViewModelConverter<PackageUnitSizesViewModel>
    {
        /// <summary>
        /// Gets or sets the unit code.
        /// </summary>
        /// <value>
        /// The unit code.
        /// </value>
        public string UnitCode { get; set; }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        public FlowNumeric Quantity { get; set; }

        public PackageUnitSizesViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageUnitSizesViewModel"/> class.
        /// </summary>
        /// <param name="reference">The reference.</param>
        /// <param name="parameters">The parameters.</param>
        public PackageUnitSizesViewModel(TorreRix.Engine.API.DispatchWeb.UnitQuantity reference, WorkflowContext parameters) : base(parameters)
        {
            // Web source: the unit code is read from Unit.
            this.UnitCode = reference.Unit;
            this.Quantity = (FlowNumeric)reference.Quantity;
        }

        public PackageUnitSizesViewModel(TorreRix.Engine.API.DispatchMobile.UnitQuantity reference, WorkflowContext parameters) : base(parameters)
        {
            // Mobile source: the unit code is read from UnitCode, which is named differently from
            // the web Unit.
            this.UnitCode = reference.UnitCode;
            this.Quantity = (FlowNumeric)reference.Quantity;
        }


        /// <summary>
        /// Converts to viewmodel.
        /// </summary>
        /// <param name="toConvert">The type to convert.</param>
        /// <param name="workflowContext">The parameters.</param>
        /// <returns></returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public PackageUnitSizesViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // A null input gives null here, unlike the package type converter, which fails on
            // null.
            if (toConvert == null) return null;
            // The web type is tried before the mobile one; because these are two distinct types,
            // the order only changes which cast runs first.
            TorreRix.Engine.API.DispatchWeb.UnitQuantity unit = toConvert as TorreRix.Engine.API.DispatchWeb.UnitQuantity;
            if (unit != null)
            {
                return new PackageUnitSizesViewModel(unit, workflowContext);
            }

            TorreRix.Engine.API.DispatchMobile.UnitQuantity unitMobile = toConvert as TorreRix.Engine.API.DispatchMobile.UnitQuantity;
            if (unitMobile != null)
            {
                return new PackageUnitSizesViewModel(unitMobile, workflowContext);
            }
            // Any other type is rejected, with its runtime full name as the exception message.
            throw new NotSupportedException(ReflectionExtensions.GetRuntimeType<object>(toConvert).FullName);
        }
    }
}
