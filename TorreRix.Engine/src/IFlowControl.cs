/*
 * Common contract of flow controls: identity, a For string alongside a ForControl reference,
 * layout flags, wait-screen and enabled settings, and visibility.
 */
namespace TorreRix.Engine
{
    public interface IFlowControl
    {
        object RootControl
        {
            get;
        }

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

        bool IsInsideMagicalContainer
        {
            get;
            set;
        }

        bool IsParentContainerInAutoHeight
        {
            get;
            set;
        }

        bool AutoWaitScreen
        {
            get;
            set;
        }

        /// <summary>
        /// Enabled is a settable string, while ControlVisible below is a read-only bool.
        /// </summary>
        string Enabled
        {
            get;
            set;
        }

        bool ControlVisible
        {
            get;
        }
    }
}
