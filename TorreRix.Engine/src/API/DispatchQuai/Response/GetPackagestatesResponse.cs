/*
 * Internal response type that adds a list of DispatchPackageState to the PlatformScanResponseBase
 * fields. The list is null, not empty, until assigned.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchQuai.Response
{
    class GetPackagestatesResponse : PlatformScanResponseBase
    {
        #region Member variables

        private List<DispatchPackageState> mPackagestates;

        #endregion

        #region Public properties

        public List<DispatchPackageState> Packagestates
        {
            get
            {
                return mPackagestates;
            }
            set
            {
                mPackagestates = value;
            }
        }

        #endregion
    }
}
