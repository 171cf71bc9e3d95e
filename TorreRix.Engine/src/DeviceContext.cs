/*
 * Holds per-device session values for the workflow engine: system variables, current workflow
 * name, credential type, last login and two relay shared access keys, all plain settable
 * properties. The constructor gives the credential type, the geolocation status and both keys
 * their starting values. The geolocation status is serialized only through a wrapper property.
 */
using TorreRix.Engine.Core;

using System.Xml.Serialization;

using Newtonsoft.Json;

namespace TorreRix.Engine
{
    public sealed partial class DeviceContext
    {
        public DeviceContext()
        {
            this.CredentialType = CredentialTypeEnum.Chauffeur;
            this.GeoLocationStatus = new GeoLocationEnvironmentStatus();
            this.AzureRelayDispatchMobilePrimarySharedAccessKey = @"<PRIMARY_SHARED_ACCESS_KEY>";
            this.AzureRelayDispatchMobileSecondarySharedAccessKey = @"<SECONDARY_SHARED_ACCESS_KEY>";
        }

        public string SystemVar1 { get; set; }
        public string SystemVar2 { get; set; }
        public string SystemVar3 { get; set; }
        public string CurrentWorkflowName { get; set; }
        public CredentialTypeEnum CredentialType { get; set; }
        public string LastLogin { get; set; }
        public string AzureRelayDispatchMobilePrimarySharedAccessKey { get; set; }
        public string AzureRelayDispatchMobileSecondarySharedAccessKey { get; set; }
        /// <summary>
        /// The getter wraps the current status on each read; the setter ignores null, so the status
        /// stays as it was, which is the constructor's empty instance on a fresh object.
        /// </summary>
        public SerializationWrapper GeoLocationEnvironmentStatusWrapper
        {
            get
            {
                return SerializationWrapper.Create(this.GeoLocationStatus, false);
            }
            set
            {
                if (value != null)
                    this.GeoLocationStatus = value.GetObject<GeoLocationEnvironmentStatus>();
            }
        }
        /// <summary>
        /// Kept out of XML and JSON; its persisted form comes from
        /// GeoLocationEnvironmentStatusWrapper.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal GeoLocationEnvironmentStatus GeoLocationStatus { get; set; }
    }
}
