/*
 * Holds a size's unit and quantity, with the quantity converted to FlowNumeric through an explicit
 * cast.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using TorreRix.Engine.API.DispatchMobile;
    using TorreRix.Engine.Core;

    public class SizeViewModel : ViewModelBase
    {
        public SizeViewModel()
        {
        }

        /// <summary>
        /// Create view model from a size.
        /// </summary>
        /// <param name="size"></param>
        internal SizeViewModel(Size size)
        {
            // A null size throws NullReferenceException here, because it is not checked first.
            this.Unite = size.Unit;
            this.Quantite = (FlowNumeric)size.Quantity;
        }

        public string Unite { get; set; }

        public FlowNumeric Quantite { get; set; }
    }
}
