using System.Xml.Serialization;
using System;
using TorreRix.Engine.Core.Interfaces;

using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Attend que l'utilisateur appuie sur une touche quelconque et que la durée soit exprimée ou que la condition spécifiée soit respectée
    /// </summary>
    /// <action id="{21EE952D-FCE3-4201-860D-F431FE06DE13}">
    /// <example>
    /// <title>Attend cinq secondes</title>
    /// <details>Une boîte de dialogue empêcht l'exécution du flux durant cinq secondes</details>
    /// <code>
    /// <![CDATA[<Pause DurationMs='5000' />]]>
    /// </code>
    /// </example>
    /// <example>
    /// <title>Attend que la touche de fonction F2 soit pressée</title>
    /// <details>Une boîte de dialogue empêcht l'exécution du flux en attendant que la touche de fonction F2 soit pressée</details>
    /// <code>
    /// <![CDATA[<Pause While='Equals(EntrySource.KeyBinding,"9902643FEA3549A899B212305ABADA71")' WaitLabel="Appuyez sur F2" />]]>
    /// </code>
    /// </example>
    /// <example>
    /// <title>Attend cinq secondes sans qu'aucune boîte de dialogue n'apparaisse</title>
    /// <details>L'interpréteur de flux accède bien évidemment au processeur durant cinq secondes, restreignez son usage dans une boucle à durer limitée</details>
    /// <code>
    /// <![CDATA[<Pause DurationMs='5000'  CanvasMode="None" />"]]>
    /// </code>
    /// </example>
    /// </action>
    [XmlRoot("Pause", Namespace = "", IsNullable = false)]
    public sealed class Pause : ProcessAction, IScreenAction, IWaitScreenAction
    {
        /// <summary>
        /// Condition pour laquelle l'attente a lieu
        /// </summary>
        [XmlAttribute]
        public string While { get; set; }

        /// <summary>
        /// Libellé affiché durant l'attente
        /// </summary>
        [XmlAttribute]
        public string WaitLabel { get; set; }

        /// <summary>
        /// Action à exécuter en cas d'annulation de l'utilisateur
        /// </summary>
        [XmlAttribute]
        public string OnUserCancellation { get; set; }

        /// <summary>
        /// Action à exécuter si le "While" a provoqué une erreur
        /// </summary>
        [XmlAttribute]
        public string OnWhileExpressionFormatError { get; set; }

        /// <summary>
        /// Attend en ms
        /// </summary>
        [XmlAttribute]
        public uint DurationMs { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            try
            {
                // A non-zero DurationMs takes priority, and While is then never evaluated.
                if (this.DurationMs > 0)
                {
                    return WaitDuration(); //Permet d'ignorer le reste de l'interrogation du while en cas de wait pur et simple
                }
                else if (!string.IsNullOrWhiteSpace(this.While) && MathAndUnitTools.IsExpressionPositive(context,this.While,DataSource)) //La condition pour While est-elle seulement valide ?
                {
                    return WaitForCondition(context);
                }
                else
                {
                    return new WorkflowResponse { Succeeded = true };
                }
            }
            catch(Exception exception)
            {
                if (!string.IsNullOrWhiteSpace(this.OnWhileExpressionFormatError))
                {
                    var errorResponse = WorkflowEngine.Exec(this.OnWhileExpressionFormatError, context, DataSource);
                    if (!errorResponse.Succeeded)
                    {
                        // A failed error handler is only logged, and its response is not returned.
                        errorResponse.LogAsError(context);
                    }
                }
                else
                {
                    WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);
                }
                return new WorkflowResponse { Succeeded = false, Error = exception };   
            }
        }

        private IWorkflowResponse WaitDuration()
        {
            // This is a plain wait for DurationMs, with no condition and no cancellation handling.
            WorkflowEngine.PlatformSpecific.Wait(DurationMs);
            return new WorkflowResponse { Succeeded = true };
        }

        private IWorkflowResponse WaitForCondition(WorkflowContext context)
        {
            // When WaitLabel is empty, a translated default label is used. Otherwise tags in
            // WaitLabel are replaced.
            string label = string.IsNullOrWhiteSpace(this.WaitLabel) ? EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037960436), context) :
                WorkflowEngine.ReplaceTagsInternal(context, this.WaitLabel, DataSource);
            // The wait state is reused from the variable bag when one exists, so a flow that is
            // resumed does not wait a second time.
            WaitState waitState = context.GetVariableBag().GetChildState() as WaitState;
            if (waitState == null)
            {
                waitState = new WaitState(context.GetVariableBag());
                waitState.HasWaited = false;
                waitState.SetDataSource(this.DataSource);
            }

            if (!waitState.HasWaited)
            {
                // A null result from the platform wait is treated as a failed user error.
                var waitResponse = WorkflowEngine.PlatformSpecific.WaitUntilWithCancel(this.While, label, context) ??
                    new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037960413) };

                IWorkflowResponse response = waitResponse;
                // This response is returned before HasWaited is set, so it leaves the wait able to
                // run again.
                if (response.ReturnThisResponseToCaller)
                {
                    return response;
                }

                // HasWaited is set before cancellation is handled, so the wait is not repeated on
                // a later pass.
                waitState.HasWaited = true;
                if (response.CanceledByUser)
                {
                    if (string.IsNullOrWhiteSpace(this.OnUserCancellation))
                    {
                        return response;
                    }
                    else
                    {
                        // The cancellation flow runs under a label state that hangs below the wait
                        // state, and that label state is reused when one is present.
                        var labelState = waitState.GetChildState() as WorkflowStates.LabelState;
                        if (labelState == null)
                        {
                            labelState = new WorkflowStates.LabelState(waitState);
                            labelState.SetDataSource(DataSource);
                        }
                        var cancellationResponse = WorkflowEngine.Exec(this.OnUserCancellation, context, labelState);
                        // The cancellation flow's response is returned only when it asks to be
                        // passed to the caller. In every other case the original cancelled
                        // response is returned.
                        return cancellationResponse.ReturnThisResponseToCaller ? cancellationResponse : response;
                    }
                }
            }

            return new WorkflowResponse { Succeeded = true };
        }

        internal sealed class WaitState : ViewStateBase
        {
            public WaitState(ViewStateBase parent) : base(parent)
            {
            }

            public bool HasWaited { get; set; }
        }
    }
}
