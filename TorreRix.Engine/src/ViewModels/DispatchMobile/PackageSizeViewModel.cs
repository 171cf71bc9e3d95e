/*
 * Extends SizeViewModel with three integer ids. The internal constructor passes the API size to
 * the base class, while the public one leaves all ids at zero.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class PackageSizeViewModel : SizeViewModel
    {
        public PackageSizeViewModel()
        {
        }

        internal PackageSizeViewModel(API.DispatchMobile.Size size)
            : base(size)
        {
        }

        public int IdColis { get; set; }

        public int ShipmentOrderId { get; set; }

        public int OrderMovementId { get; set; }
    }
}
