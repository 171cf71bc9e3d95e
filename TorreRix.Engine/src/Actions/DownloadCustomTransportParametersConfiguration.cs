/*
 * Downloads one custom transport parameter, named by a tag-expanded Code, through a web or mobile
 * handler chosen by the resolved API destination. RunCore picks a handler that returns a response
 * and receives AutoWaitScreen. The cached-skip path uses a second table of void handlers, forces
 * AutoWaitScreen off, and then defers to the base class. Validate rejects a blank Code before the
 * base checks run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Permet de télécharger une liste de paramètres de transport personnalisés.
    /// </summary>
    [XmlRoot("DownloadCustomTransportParametersConfiguration", Namespace = "", IsNullable = false)]
    public sealed class DownloadCustomTransportParametersConfiguration : ProcessAction, IApiDestinationHolder
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="DownloadCustomTransportParametersConfiguration"/>.
        /// </summary>
        public DownloadCustomTransportParametersConfiguration()
        {
            // NotSet is also the serialized default, so an omitted Api attribute leaves this value
            // in place.
            Api = RequestApiDestinationEnum.NotSet;
        }

        /// <summary>
        /// The delegate signature decides which ProcessCustomTransportParameters overload each
        /// table entry binds to; this one takes the wait-screen flag and returns a response.
        /// </summary>
        private delegate IWorkflowResponse WaitableTransportHandler(WorkflowContext context, string code, bool autoWaitScreen);

        private static readonly Dictionary<RequestApiDestinationEnum, WaitableTransportHandler> s_treatments = new Dictionary<RequestApiDestinationEnum, WaitableTransportHandler>
            {
                { RequestApiDestinationEnum.DispatchWeb, WebTransportHandlers.ProcessCustomTransportParameters },
                { RequestApiDestinationEnum.DispatchMobile, MobileTransportHandlers.ProcessCustomTransportParameters }
            };

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var destination = ApiDestinationResolver.GetApiDestination(this, context);
            WaitableTransportHandler methodToExecute;

            // Any destination other than DispatchWeb or DispatchMobile throws, with the enum name
            // as the message.
            if (!(s_treatments.TryGetValue(destination, out methodToExecute)))
            {
                throw new NotSupportedException(destination.ToString());
            }

            // Tag expansion runs after the destination check, so an unsupported destination throws
            // before Code is evaluated.
            var code = WorkflowEngine.ReplaceTagsInternal(context, this.Code, this.DataSource);

            return methodToExecute(context, code, this.AutoWaitScreen);
        }

        /// <summary>
        /// Permet de désactiver le message d'attente automatique affiché par DoDownload pour les actions à faire avant le Download ou en parallèle au Download.
        /// Valeur par défaut est False.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        /// Obtient ou définit la clé du paramètre de transport personnalisé à télécharger.
        /// </summary>
        [XmlAttribute]
        public string Code { get; set; }

        /// <summary>
        /// The two-parameter signature binds the same-named handlers to their void overloads, which
        /// return nothing.
        /// </summary>
        private delegate void TransportHandler(WorkflowContext context, string code);

        private static readonly Dictionary<RequestApiDestinationEnum, TransportHandler> s_treatmentsOfSkipDownloadIfCached = new Dictionary<RequestApiDestinationEnum, TransportHandler>
            {
                { RequestApiDestinationEnum.DispatchWeb, WebTransportHandlers.ProcessCustomTransportParameters },
                { RequestApiDestinationEnum.DispatchMobile, MobileTransportHandlers.ProcessCustomTransportParameters }
            };

        internal override IWorkflowResponse DoTreatmentOfSkipDownloadIfCached(WorkflowContext context)
        {
            // This changes the property on the instance itself, so a later RunCore on the same
            // instance also passes false.
            this.AutoWaitScreen = false;

            var destination = ApiDestinationResolver.GetApiDestination(this, context);

            // Unlike RunCore, an unmapped destination is skipped silently rather than throwing.
            if (s_treatmentsOfSkipDownloadIfCached.ContainsKey(destination))
            {
                var code = WorkflowEngine.ReplaceTagsInternal(context, this.Code, this.DataSource);

                // A code that expands to blank skips the handler, but the base treatment at the
                // end still runs.
                if (!code.IsNullOrWhiteSpace())
                {
                    s_treatmentsOfSkipDownloadIfCached[destination](context, code);
                }
            }

            return base.DoTreatmentOfSkipDownloadIfCached(context);
        }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // The raw Code is checked before tag expansion, so a value made only of tags passes
            // even if it later expands to blank.
            if (this.Code.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse {Succeeded = FlowBoolean.False, UserFriendlyErrorMessage = "greg"};
            }

            return base.Validate(context);
        }

        /// <summary>
        /// Gets/sets where to get the transport parameters.
        /// </summary>
        [XmlAttribute, DefaultValue(RequestApiDestinationEnum.NotSet)]
        public RequestApiDestinationEnum Api { get; set; }
    }
}
