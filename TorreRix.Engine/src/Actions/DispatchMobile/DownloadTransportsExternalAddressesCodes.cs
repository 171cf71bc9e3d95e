/*
 * Builds a batch of address ids whose external codes the driver's cache does not hold yet and
 * downloads them for a set of transports. The missions come either from the internal Missions
 * list, when it has items, or from MissionLoader.GetMissions with TransportIds. Both sources feed
 * one response that RunCore checks before the static batch builder walks every mission. The
 * per-address overload filters out ids that are zero or below, already batched or already cached.
 * A non-empty batch goes to MobileDispatchHelpers.DownloadAddresses; an empty one ends in success
 * without a server call.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Tools;
using Newtonsoft.Json;
using System.Globalization;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("DownloadTransportsExternalAddressesCodes", Namespace = "", IsNullable = false)]
    public sealed partial class DownloadTransportsExternalAddressesCodes : ProcessAction, ITransportsAddressAction
    {
        private string transportIds;

        /// <summary>
        /// Missions set in code take the place of loading from TransportIds; the property is hidden
        /// from both XML and JSON, so it is never read from the action's definition.
        /// </summary>
        private List<API.DispatchMobile.Mission> missions;

        private bool autoWaitScreen;

        [XmlAttribute]
        public string TransportIds
        {
            get
            {
                string result = transportIds;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                transportIds = value;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal List<API.DispatchMobile.Mission> Missions
        {
            get
            {
                List<API.DispatchMobile.Mission> result = missions;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                missions = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result = autoWaitScreen;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                autoWaitScreen = value;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext ctx)
        {
            WorkflowResponse<List<API.DispatchMobile.Mission>> workflowResponse;
            // A non-empty preset list is wrapped as a successful response, so both sources go
            // through the same checks below.
            if (!Missions.IsCollectionNullOrEmpty())
            {
                workflowResponse = new WorkflowResponse<List<API.DispatchMobile.Mission>>
                {
                    Succeeded = true,
                    Data = Missions
                };
            }
            else
            {
                workflowResponse = MissionLoader.GetMissions(this, TransportIds, ctx);
            }

            WorkflowResponse<List<API.DispatchMobile.Mission>> downloadResponse = workflowResponse;
            // A failed load, or one that found no missions, is handed back unchanged, so no
            // address request is made.
            if (!downloadResponse.Succeeded || downloadResponse.Data.IsCollectionNullOrEmpty())
            {
                while (true)
                {
                    return downloadResponse;
                }
            }

            return DownloadAddresses(downloadResponse.Data, AutoWaitScreen, ctx);
        }

        private static IWorkflowResponse DownloadAddresses(IEnumerable<API.DispatchMobile.Mission> missionList, bool autoWait, WorkflowContext ctx)
        {
            List<API.DispatchMobile.AdresseIdAndCodeAssociation> associations = new List<API.DispatchMobile.AdresseIdAndCodeAssociation>();
            // Each mission offers four address ids (picked-up point, origin pickup, delivery
            // point, origin delivery), all tagged with its customer code. Example: with an empty
            // cache, mission A (pickup 12, delivery 30) and mission B (pickup 12, delivery 45)
            // give ids 12, 30 and 45, and 12 keeps A's customer code because the later duplicate
            // is dropped.
            foreach (API.DispatchMobile.Mission mission in missionList)
            {
                DownloadAddresses(mission.PickedUpPoint.AddressId, mission.CustomerCode, associations, ctx);
                DownloadAddresses(mission.OriginPickupAddressId, mission.CustomerCode, associations, ctx);
                DownloadAddresses(mission.DeliveryPoint.AddressId, mission.CustomerCode, associations, ctx);
                DownloadAddresses(mission.OriginDeliveryAddressId, mission.CustomerCode, associations, ctx);
            }

            // When every address was absent, duplicated or already cached, the action succeeds
            // without contacting the server.
            if (associations.IsCollectionNullOrEmpty())
            {
                return new WorkflowResponse
                {
                    Succeeded = true
                };
            }

            // The wait-screen flag is passed through so the helper decides whether a wait screen
            // is shown during the download.
            return MobileDispatchHelpers.DownloadAddresses(ctx, associations, autoWait);
        }

        /// <summary>
        /// An address joins the batch once, and only when it has an id whose external codes the driver's
        /// cache does not hold yet.
        /// </summary>
        private static void DownloadAddresses(int addressId, string customerCode, List<API.DispatchMobile.AdresseIdAndCodeAssociation> associations, WorkflowContext ctx)
        {
            // An id of zero or below means the point has no address. A repeated id is skipped, so
            // the first customer code added for it is the one sent.
            if (addressId <= 0 || associations.Exists(a => a.Id == addressId))
            {
                return;
            }

            DriverContext driver = MobileDispatchHelpers.GetDriverContext(ctx);
            // The cache is keyed by the id's invariant-culture text; for example, id 1234 is
            // looked up as "1234".
            if (driver.Cache.CorrespondancesIdAdresseCodeExterne.SafeContainsKey(addressId.ToString(CultureInfo.InvariantCulture)))
            {
                return;
            }

            associations.Add(new API.DispatchMobile.AdresseIdAndCodeAssociation { Id = addressId, CustomerCode = customerCode });
        }
    }
}
