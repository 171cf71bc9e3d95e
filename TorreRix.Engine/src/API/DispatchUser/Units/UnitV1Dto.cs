/*
 * Plain data carrier for a unit: a code, a label and two flags, with no behaviour.
 */
namespace TorreRix.Engine.API.DispatchUser.Units
{
    public class UnitV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }

        public string Label { get; set; }

        public bool IsSystemUnit { get; set; }

        public bool IsFavorite { get; set; }
    }
}
