/*
 * One selectable value of a time management type, with a photo flag.
 */
namespace TorreRix.Engine.API.DispatchMobile {
    public class TimeManagementTypeValue {
        public string Code { get; set; }

        public string Label { get; set; }

        public bool MandatoryPhoto { get; set; }
    }
}
