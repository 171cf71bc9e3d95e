/*
 * Holds a deposit balance between a reference address and a linked address for one package type.
 * The constructor copies the address ids, the package type and the two due quantities straight
 * from a DepositBalance into settable properties with French names. No conversion, validation or
 * workflow context is involved.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using Core;
    using TorreRix.Engine.API.DispatchMobile;

    public sealed class DepositBalanceViewModel : ViewModelBase
    {
        private int idAddress;
        private int idAddressRequested;
        private string packageType;
        private FlowNumeric dueByRequestedAddress;
        private FlowNumeric dueToRequestedAddress;

        /// <summary>
        /// depositBalance must be non-null, because its members are read without a check.
        /// RequestedAddressId becomes the reference address and AddressId the linked address.
        /// </summary>
        internal DepositBalanceViewModel(DepositBalance depositBalance)
        {
            this.IdAdresseDeReference = depositBalance.RequestedAddressId;
            this.IdAdresseLiee = depositBalance.AddressId;
            this.NatureColis = depositBalance.PackageType;
            // The backing field names run opposite to the data. QuantiteDueAAdresseDeReference is
            // stored in dueByRequestedAddress but receives DueToRequestedAddress, and the reverse
            // holds for the other quantity.
            this.QuantiteDueAAdresseDeReference = depositBalance.DueToRequestedAddress;
            this.QuantiteDueParAdresseDeReference = depositBalance.DueByRequestedAddress;
        }

        public int IdAdresseLiee
        {
            get
            {
                return this.idAddress;
            }
            set
            {
                this.idAddress = value;
            }
        }

        public int IdAdresseDeReference
        {
            get
            {
                return this.idAddressRequested;
            }
            set
            {
                this.idAddressRequested = value;
            }
        }

        public string NatureColis
        {
            get
            {
                return this.packageType;
            }
            set
            {
                this.packageType = value;
            }
        }

        public FlowNumeric QuantiteDueAAdresseDeReference
        {
            get
            {
                return this.dueByRequestedAddress;
            }
            set
            {
                this.dueByRequestedAddress = value;
            }
        }

        public FlowNumeric QuantiteDueParAdresseDeReference
        {
            get
            {
                return this.dueToRequestedAddress;
            }
            set
            {
                this.dueToRequestedAddress = value;
            }
        }
    }
}
