using System;

namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Class OrderHistoryPublicConfig.
    /// Implements the <see cref="System.Object" />
    /// </summary>
    /// <seealso cref="System.Object" />
    public class OrderHistoryPublicConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether [display pickup address on map].
        /// </summary>
        /// <value><c>true</c> if [display pickup address on map]; otherwise, <c>false</c>.</value>
        public bool DisplayPickupAddressOnMap { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [display delivery address on map].
        /// </summary>
        /// <value><c>true</c> if [display delivery address on map]; otherwise, <c>false</c>.</value>
        public bool DisplayDeliveryAddressOnMap { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [display mission history on public tracking page].
        /// </summary>
        /// <value><c>true</c> if [display mission history on public tracking page]; otherwise, <c>false</c>.</value>
        public bool DisplayMissionHistoryOnPublicTrackingPage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [display contractual schedule on public tracking page].
        /// </summary>
        /// <value><c>true</c> if [display contractual schedule on public tracking page]; otherwise, <c>false</c>.</value>
        public bool DisplayContractualScheduleOnPublicTrackingPage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [display mission files on public tracking page].
        /// </summary>
        /// <value><c>true</c> if [display mission files on public tracking page]; otherwise, <c>false</c>.</value>
        public bool DisplayMissionFilesOnPublicTrackingPage { get; set; }
    }
}
