/*
 * Receives app-not-responding reports from the ANR watchdog and logs each one as an error through
 * a WorkflowResponse built from the ANRError; any exception while logging is swallowed inside the
 * callback.
 */
using Android.Util;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile
{
    public partial class MainActivity
    {
        internal class FlowANRListener : Tools.ANRWatchDog.IANRListener
        {
            public void OnAppNotResponding( Tools.ANRError error )
            {
                try
                {
                    WorkflowResponse thisWorkflowResponse = new WorkflowResponse( error );
                    thisWorkflowResponse.LogAsError();
                }
                catch(System.Exception e)
                {
                    e.IgnoreThisException();
                }
            }
        }
    }
}
