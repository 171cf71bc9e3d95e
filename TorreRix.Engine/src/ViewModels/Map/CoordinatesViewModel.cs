/*
 * Holds an X and a Y FlowNumeric that only code in the same assembly can construct.
 */
using TorreRix.Engine.Core;

namespace TorreRix.Engine.ViewModels.Map
{
    public class CoordinatesViewModel
    {
        internal CoordinatesViewModel(FlowNumeric x, FlowNumeric y)
        {
            this.X = x;
            this.Y = y;
        }

        public FlowNumeric X { get; set; }

        public FlowNumeric Y { get; set; }
    }
}
