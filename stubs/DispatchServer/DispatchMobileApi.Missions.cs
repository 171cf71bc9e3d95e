// Stand-in of the DispatchMobile server (not the product's server): a transport created by the driver
// (CreateMissionRequest). The mission sent (a temporary id of the device) takes a new id and number, and
// is kept assigned to the driver (AssignToDriver) or to nobody, so a later GetTransports returns it.
using Newtonsoft.Json.Linq;

namespace DispatchServer
{
    internal sealed partial class DispatchMobileApi
    {
        private void AddMissionRoutes()
        {
            routes["CreateMission"] = (Family.Type, CreateMission);
        }

        private JObject CreateMission(Call call)
        {
            var mission = call.Request["Mission"] as JObject;
            if (mission == null)
                return call.Refuse(MissingMandatoryFields, 400, "No mission to create.");
            var id = data.NewId();
            mission["InternalMissionID"] = id;
            mission["MissionNumber"] = id;
            mission["State"] = "Attribue";
            if (!(mission["Packages"] is JArray))
                mission["Packages"] = new JArray();
            if (string.IsNullOrEmpty((string)mission["ServiceCode"]) && !string.IsNullOrEmpty((string)call.Request["DefaultServiceCode"]))
                mission["ServiceCode"] = call.Request["DefaultServiceCode"];
            var transport = new DispatchData.Transport { DriverId = (bool?)call.Request["AssignToDriver"] == true ? call.DriverId : 0, Mission = mission };
            data.Transports.Add(transport);
            data.Touch(transport);
            return new JObject { ["Missions"] = new JArray(Output(transport, false)) };
        }
    }
}
