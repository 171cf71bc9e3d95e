/*
 * Time management type keyed by separate start and end codes, with a label, service and privacy
 * flags, a parent code and the value lists offered at its beginning and end.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile {
    public class TimeManagementType {
        public string CodeStart { get; set; }

        public string CodeEnd { get; set; }

        public string Label { get; set; }

        public bool InService { get; set; }

        public string ParentCode { get; set; }

        public bool GeolocationPrivacyMode { get; set; }

        public List<TimeManagementTypeValue> BeginningValues { get; set; }

        public List<TimeManagementTypeValue> EndingValues { get; set; }
    }
}
