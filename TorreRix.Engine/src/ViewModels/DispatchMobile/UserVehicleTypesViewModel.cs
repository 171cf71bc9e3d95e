/*
 * Holds one vehicle type entry, copying its code, label and quantity from a VehicleTypeResource
 * into plain read-write properties.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class UserVehicleTypesViewModel : ViewModelBase
    {
        private string _code;
        private string _label;
        private int _quantity; 

        /// <summary>
        /// Takes no workflow context, so the implicit parameterless ViewModelBase constructor runs;
        /// the resource must be non-null because its members are read directly.
        /// </summary>
        internal UserVehicleTypesViewModel(API.DispatchMobile.VehicleTypeResource vehiculeTypeResource)
        {
            CodeTypeVehicule = vehiculeTypeResource.Code;
            LibelleTypeVehicule = vehiculeTypeResource.Label;
            Quantite = vehiculeTypeResource.Quantity;
        }

        public string CodeTypeVehicule
        {
            get { return _code; }
            set { _code = value; }
        }
        public string LibelleTypeVehicule
        {
            get { return _label; }
            set { _label = value; }
        }
        public int Quantite
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
    }
}
