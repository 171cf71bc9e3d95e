#nullable enable

using System;

namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Address block display and content configuration
    /// </summary>
	public class ShipmentAddressInfo
	{
        /// <summary>
        /// Address visible setting
        /// </summary>
        public Boolean Visible { get; set; }
        /// <summary>
        /// User input is mandatory for this address
        /// </summary>
        public Boolean Mandatory { get; set; }
        /// <summary>
        /// Label used for this address
        /// </summary>
        public string? Label { get; set; }
        /// <summary>
        /// Trigger external geocoding service for this address
        /// </summary>
        public Boolean TriggerGeocoding { get; set; }
	}
}
