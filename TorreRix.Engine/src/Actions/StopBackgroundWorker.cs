/*
 * Stops a named background worker on the current screen and, optionally, waits for it to become
 * idle. Validate checks that the name is set and matches a defined worker. RunCore looks the
 * worker up again, resolves its stop response, and then polls IsIdle every 250 ms until the
 * timeout runs out.
 */
namespace TorreRix.Engine.Actions
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// Stops a background worker.
    /// </summary>
    [XmlRoot("StopBackgroundWorker", Namespace = "", IsNullable = false)]
    public sealed class StopBackgroundWorker : ProcessAction
    {

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Zero or less returns success as soon as the stop response succeeds, without waiting for
        /// the worker to go idle.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int TimeoutSeconds { get; set; }

        /// <summary>
        /// Fails on a null or empty name, and on a name that no background worker on the screen
        /// uses. Only then does it defer to the base validation.
        /// </summary>
        internal override Core.Interfaces.IWorkflowResponse Validate(WorkflowContext context)
        {
            if (string.IsNullOrEmpty(Name))
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "StopBackgroundWorker: Name is nullOrEmpty"
                };
            }

            if (!context.Screen.BackgroundWorkers().Exists(a => a.Name == Name))
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"StopBackgroundWorker: background worker '{Name}' is not defined."
                };
            }

            return base.Validate(context);
        }

        internal override Core.Interfaces.IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The worker is looked up by name again at run time. If none is found, the same "not
            // defined" failure is returned as in validation.
            var bw = context.Screen.BackgroundWorkers().SafeFirstOrDefault(a => a.Name == Name);
            if (bw == null)
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"StopBackgroundWorker: background worker '{Name}' is not defined."
                };
            }

            // The stop request goes through WorkflowStates with the worker itself, and a failure
            // is passed back unchanged.
            var stopRes = WorkflowStates.ResolveResponse(bw, context);
            if (!stopRes.Succeeded)
            {
                return stopRes;
            }

            if (TimeoutSeconds <= 0)
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            // The counter starts at TimeoutSeconds * 4 and runs down to 0 inclusive, so there are
            // at most TimeoutSeconds * 4 + 1 waits of 250 ms. For example, 2 seconds gives i = 8
            // down to 0, which is 9 waits, about 2.25 s. The loop exits early once the worker is
            // idle.
            for (int i = TimeoutSeconds * 4; !bw.IsIdle && i >= 0; --i)
            {
                WorkflowEngine.PlatformSpecific.Wait(250);
            }

            // Still busy after the last wait means the timeout has elapsed, and the action fails.
            if (!bw.IsIdle)
            { // Unable to stop BW process.
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = string.Format(
                        CultureInfo.InvariantCulture,
                        "StopBackgroundWorker: Failed to stop background worker {0}.",
                        Name)
                };
            }

            return new WorkflowResponse()
            {
                Succeeded = true
            };
        }
    }
}
