/*
 * Plain data holder for one file attached to a mission, with settable properties and no
 * validation.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class MissionFile
    {
        public int Id { get; set; }
        public string Label { get; set; }
        public string Extension { get; set; }
        public bool IsClientDocument { get; set; }
        public string CategoryLabel { get; set; }
        public string CategoryCode { get; set; }
    }
}
