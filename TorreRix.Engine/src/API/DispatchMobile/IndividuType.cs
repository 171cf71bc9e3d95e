/*
 * Kinds of individual, numbered 0 to 2 like UserTypeEnum's first members.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum IndividuType
    {
        Subcontractor = 0,
        SubcontractorEmploye = 1,
        Driver = 2
    }
}
