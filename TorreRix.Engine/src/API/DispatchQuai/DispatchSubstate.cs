/*
 * Code and label pair for a dispatch substate. Both are plain get/set strings with no validation
 * and stay null until assigned.
 */
namespace TorreRix.Engine.API.DispatchQuai
{
    public class DispatchSubstate
    {
        #region Member variables

        private string mCode;
        private string mLabel;

        #endregion

        #region Public properties

        public string Code
        {
            get
            {
                return mCode;
            }
            set
            {
                mCode = value;
            }
        }

        public string Label
        {
            get
            {
                return mLabel;
            }
            set
            {
                mLabel = value;
            }
        }

        #endregion
    }
}
