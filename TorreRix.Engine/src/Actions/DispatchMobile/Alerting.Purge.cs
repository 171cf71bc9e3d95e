using System.Collections.Generic;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Actions.DispatchMobile {
        public sealed partial class Alerting
        {
            /// <summary>
            /// Purges the screen artifacts (cached files, bordereaux) of every given transport.
            /// </summary>
            void PurgeAllScreenArtifacts(List<int> transportKeys, WorkflowContext context)
            {
                DriverContext agent = MobileDispatchHelpers.GetDriverContext(context);
                foreach (int key in transportKeys)
                {
                    PurgeScreenArtifacts(context, key, agent);
                }
            }
        }
}
