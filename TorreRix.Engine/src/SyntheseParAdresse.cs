/*
 * Holds a per-address summary: the address, its pickup and delivery package counts, and two
 * anomaly lists. One list is for the address itself (date and code); the other is for packages at
 * that address, which also carry a barcode. It contains no logic, only state that other code fills
 * and reads. The constructor leaves both lists empty rather than null, so callers can append at
 * once.
 */
using TorreRix.Engine.API.DispatchMobile;
using System;
using System.Collections.Generic;

namespace TorreRix.Engine
{
    public class SyntheseParAdresse
    {
        private int _pickupPackageCount;
        private int _deliveryPackageCount;
        private Address _address;
        private List<AddressAnomaly> _addressAnomalies;
        private List<PackageAnomalyAddress> _packageAnomalies;

        /// <summary>
        /// Both lists start empty, so a new summary can be added to without null checks. The
        /// setters can still replace a list with null, so code that assigns them must not rely on
        /// this.
        /// </summary>
        public SyntheseParAdresse()
        {
            AddressAnomalies = new List<AddressAnomaly>();
            PackageAnomalies = new List<PackageAnomalyAddress>();
        }

        public int PickupPackageCount
        {
            get
            {
                return _pickupPackageCount;
            }
            set
            {
                _pickupPackageCount = value;
            }
        }

        public int DeliveryPackageCount
        {
            get
            {
                return _deliveryPackageCount;
            }
            set
            {
                _deliveryPackageCount = value;
            }
        }

        public Address Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }

        /// <summary>
        /// Replaces the whole list rather than copying into it, so the caller and this summary
        /// share the same list instance afterwards.
        /// </summary>
        public List<AddressAnomaly> AddressAnomalies
        {
            get
            {
                return _addressAnomalies;
            }
            set
            {
                _addressAnomalies = value;
            }
        }

        public List<PackageAnomalyAddress> PackageAnomalies
        {
            get
            {
                return _packageAnomalies;
            }
            set
            {
                _packageAnomalies = value;
            }
        }
        /// <summary>
        /// An anomaly recorded against the address as a whole, with only its UTC time and code and
        /// no package reference.
        /// </summary>
        public class AddressAnomaly
        {
            private DateTime _dateUtc;
            private string _anomalyCode;

            public DateTime DateUtc
            {
                get
                {
                    return _dateUtc;
                }
                set
                {
                    _dateUtc = value;
                }
            }

            public string AnomalyCode
            {
                get
                {
                    return _anomalyCode;
                }
                set
                {
                    _anomalyCode = value;
                }
            }

        }

        /// <summary>
        /// Differs from AddressAnomaly only by Barcode, which ties the anomaly to one package at
        /// this address.
        /// </summary>
        public class PackageAnomalyAddress
        {
            private DateTime _dateUtc;
            private string _anomalyCode;
            private string _barcode;

            public DateTime DateUtc
            {
                get
                {
                    return _dateUtc;
                }
                set
                {
                    _dateUtc = value;
                }
            }

            public string AnomalyCode
            {
                get
                {
                    return _anomalyCode;
                }
                set
                {
                    _anomalyCode = value;
                }
            }

            public string Barcode
            {
                get
                {
                    return _barcode;
                }
                set
                {
                    _barcode = value;
                }
            }
        }
    }
}
