/*
 * Code and label naming one family listed in a Substate's Families.
 */
namespace TorreRix.Engine.API.DispatchMobile {
    public class SubstateFamily {
        public string Code { get; set; }

        public string Label { get; set; }
    }
}
