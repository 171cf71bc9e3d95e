/*
 * Fetches the driver's personal data from the Dispatch Mobile API through
 * MobileDispatchHelpers.DownloadToCache and keeps it in the mobile cache's DonneesPersonnelles
 * member. AutoWaitScreen is passed straight through to that helper.
 */
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using System;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="DriverPersonalDataViewModel" /> information from
    /// Dispatch Mobile
    /// </summary>
    [XmlRoot("DownloadDriverPersonalData", Namespace = "", IsNullable = false)]
    public sealed class DownloadDriverPersonalData :
        ProcessAction
    {
        /// <summary>
        /// Defaults to false, both as a field and for XML serialization through DefaultValue.
        /// </summary>
        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the system busy screen
        /// during the download.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result;
                result = this._autoWaitScreen;
                return result;
            }
            set
            {
                this._autoWaitScreen = value;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The callback replaces the cached personal data outright with the response's
            // PersonalData, and unlike the dispute download it records no refresh timestamp.
            return MobileDispatchHelpers.DownloadToCache<GetUserPersonalDataResponse>(new RequestType(), this.AutoWaitScreen, context, (cache, data) => cache.DonneesPersonnelles = data.PersonalData);
        }
    }
}
