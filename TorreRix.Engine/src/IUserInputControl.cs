/*
 * Shares Id, For and ForControl with IFlowControl, so one implementation can satisfy both;
 * DisplayName is added here.
 */
namespace TorreRix.Engine
{
    public interface IUserInputControl
    {
        string Id
        {
            get;
            set;
        }

        string For
        {
            get;
            set;
        }

        IFlowControl ForControl
        {
            get;
            set;
        }

        string DisplayName
        {
            get;
            set;
        }
    }
}
