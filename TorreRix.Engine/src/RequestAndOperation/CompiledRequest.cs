namespace TorreRix.Engine.RequestAndOperation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using TorreRix.Engine.API.DispatchMobile.Request;
    using TorreRix.Engine.API.Operation;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Interfaces;
    using TorreRix.Engine.Tools;
    using Newtonsoft.Json;

    /// <summary>
    /// Represent 1 request, could be a request sent to the API or a request to trigger an other workflow.
    /// </summary>
    public sealed class CompiledRequest
    {
        /// <summary>
        /// Request payload object.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal object requestPayload;

        /// <summary>
        /// Workflow response.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal IWorkflowResponse workflowResponse;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompiledRequest"/> class.
        /// </summary>
        public CompiledRequest()
        {
            // Defaults used when the request is created empty, for example by a serializer before
            // properties are filled.
            this.TimeoutSecond = 60;
            this.RequestApiDestination = RequestApiDestinationEnum.DispatchMobile;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompiledRequest"/> class.
        /// </summary>
        /// <param name="flowContext">Current flow context.</param>
        /// <param name="requestBuilder">Request before build.</param>
        /// <param name="jsonRequestObject">Json Request Object.</param>
        internal CompiledRequest(WorkflowContext flowContext, IDispatchRequest requestBuilder, object jsonRequestObject)
        : this()
        {
            // The parameter names in these exceptions differ from this constructor's own parameter
            // names.
            if (jsonRequestObject == null)
            {
                throw new ArgumentNullException("jsonStringObject");
            }

            if (requestBuilder == null)
            {
                throw new ArgumentNullException("workflowStepRequest");
            }

            // Copies the builder's fields before the destination is resolved, because
            // ActionARealiser is needed below to pick the method.
            this.BeforeSendingRequestCommand = requestBuilder.GetBeforeSendingRequestCommand();
            this.Action = requestBuilder.Action;
            this.ActionARealiser = requestBuilder.ActionARealiser;
            this.Formulaire = requestBuilder.Formulaire;
            this.Process = requestBuilder.Process;
            this.SensActionARealiser = requestBuilder.SensActionARealiser;
            this.InsertionDateUTC = requestBuilder.InsertionDateUtc;
            this.ActionBeforeSendingRequest = requestBuilder.ActionBeforeSendingRequest;
            this.ActionAfterSendingRequest = requestBuilder.ActionAfterSendingRequest;
            // An explicit destination on the builder wins; NotSet falls back to the first
            // destination the flow context lists.
            this.RequestApiDestination = requestBuilder.RequestApiDestination != RequestApiDestinationEnum.NotSet ? requestBuilder.RequestApiDestination : flowContext.GetApiDestinations().SafeFirstItem();

            // The helper comes from the destination resolved just above, so RequestApiDestination
            // must be settled before Method and MethodIdentifier are computed.
            var workflowRequestHelper = this.RequestApiDestination.GetWorkflowRequestHelper();
            this.Method = workflowRequestHelper.GetMethod(this.ActionARealiser, jsonRequestObject, flowContext);
            this.MethodIdentifier = workflowRequestHelper.GetMethodIdentifier(this.ActionARealiser, flowContext);
            // The payload is kept as the live object, not serialized here; JsonRequest stays unset
            // by this constructor.
            this.requestPayload = jsonRequestObject;
            // Set from the in-memory payload type only; a request rebuilt from JsonRequest keeps
            // whatever value was stored with it.
            this.UseResponseTypeBase = jsonRequestObject is RequestTypeBase;
        }

        /// <summary>
        /// Gets or sets formulaire
        /// </summary>
        public string Formulaire { get; set; }

        /// <summary>
        /// Gets or sets action
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets process
        /// </summary>
        public string Process { get; set; }

        /// <summary>
        /// Gets or sets destination api (example: Cloud for dispatch mobile)
        /// </summary>
        public RequestApiDestinationEnum RequestApiDestination { get; set; }

        /// <summary>
        /// Gets or sets action à réaliser
        /// </summary>
        public ActionARealiserEnum ActionARealiser { get; set; }

        /// <summary>
        /// Gets or sets type d'action à réaliser
        /// </summary>
        public SensActionARealiserEnum SensActionARealiser { get; set; }

        /// <summary>
        /// Gets or sets date d'ajout
        /// </summary>
        public DateTime InsertionDateUTC { get; set; }

        /// <summary>
        /// Gets or sets date jusqu'à laquelle la requête ne sera pas traitée
        /// </summary>
        public DateTime UtcDontCommitUntil { get; set; }

        /// <summary>
        /// Gets or sets number of attempts left
        /// </summary>
        public int? LeftRetry { get; set; }

        /// <summary>
        /// Gets or sets json request
        /// </summary>
        public string JsonRequest { get; set; }

        /// <summary>
        /// Gets or sets request type
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// Gets or sets method identifier
        /// </summary>
        public string MethodIdentifier { get; set; }

        /// <summary>
        /// Gets or sets timeout
        /// </summary>
        public int TimeoutSecond { get; set; }

        /// <summary>
        /// Header
        /// </summary>
        public FlowDictionary<string, string> Header { get; set; }

        /// <summary>
        /// Gets or sets temporary identifiers of the task.
        /// </summary>
        public List<int> TemporaryIds { get; set; }

        /// <summary>
        /// Gets or sets if the not found response type should be handle (initial request where created)
        /// </summary>
        public bool NotFoundHandled { get; set; }

        /// <summary>
        /// Gets or sets use of the response type handler
        /// </summary>
        public bool UseResponseTypeBase { get; set; }

        /// <summary>
        /// Gets or sets the filename to upload.
        /// </summary>
        public string FilenameToUpload { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether simulated after working is the current work is simulated.
        /// </summary>
        public bool SimulatedAfterWorking { get; set; }

        /// <summary>
        /// Gets or sets action à effectuer avant l'envoi de la requête
        /// </summary>
        public string ActionBeforeSendingRequest { get; set; }

        /// <summary>
        /// Gets or sets action à effectuer après l'envoi de la requête
        /// </summary>
        public string ActionAfterSendingRequest { get; set; }

        /// <summary>
        /// Load api request in <typeparamref name="T"/>
        /// </summary>
        /// <typeparam name="T">type to load.</typeparam>
        /// <param name="flowContext">Flow contexte.</param>
        /// <returns>an instance of T.</returns>
        internal T ResolveTypedRequest<T>(WorkflowContext flowContext)
        {
            T value = default;

            try
            {
                // Unlike RequireTypedRequest, this never throws and never caches: a
                // deserialization error is logged as a warning and gives default.
                if (this.requestPayload == null)
                {
                    value = !this.JsonRequest.IsNullOrWhiteSpace() ? JsonTools.Deserialize<T>(this.JsonRequest, flowContext) : default;
                }
                else if (this.requestPayload is T)
                {
                    value = (T)this.requestPayload;
                }
                else
                {
                    // A payload of another type yields default rather than attempting a JSON
                    // fallback, even when JsonRequest is set.
                    value = default;
                }
            }
            catch (Exception e)
            {
                WorkflowEngine.PlatformSpecific.LogWarn(flowContext, "xGdO0PTAQkKLmDRihqbI6Q", e);
                value = default;
            }

            return value;
        }

        /// <summary>
        /// Load request object.
        /// </summary>
        /// <typeparam name="T">Request type.</typeparam>
        /// <param name="enforceNotNull">Force not null.</param>
        /// <param name="flowContext">Flow context.</param>
        /// <returns>An instance of T if it succeed.</returns>
        internal T RequireTypedRequest<T>(bool enforceNotNull, WorkflowContext flowContext)
        {
            // An in-memory payload is cast without a type check, so a payload of another type
            // throws InvalidCastException instead of returning default, and enforceNotNull is not
            // consulted on this path.
            if (this.requestPayload != null)
            {
                return (T)this.requestPayload;
            }

            T value = default;

            if (!this.JsonRequest.IsNullOrWhiteSpace())
            {
                value = JsonTools.Deserialize<T>(this.JsonRequest, flowContext);
            }

            // A missing or blank JsonRequest gives default here, so with enforceNotNull it fails
            // the same way as JSON that deserializes to null.
            if (value == null && enforceNotNull)
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unable to load {0}", typeof(T).Name));
            }

            // Caches the deserialized result so later calls skip JSON parsing; a null result is
            // cached too, so the next call parses again.
            this.requestPayload = value;

            return value;
        }

        /// <summary>
        /// Gets or sets command wrapper.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SerializationWrapper BeforeSendingRequestCommandWrapper
        {
            // Exposes the non-serialized command through a wrapper so it survives JSON or XML
            // persistence of the request.
            get => SerializationWrapper.Create(this.BeforeSendingRequestCommand, false);
            set
            {
                // A null wrapper leaves the current command untouched instead of clearing it.
                if (value == null)
                {
                    return;
                }

                this.BeforeSendingRequestCommand = value.GetObject<IBeforeSendingRequestCommand>();
            }
        }

        /// <summary>
        /// Gets or sets the command run before sending the request.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal IBeforeSendingRequestCommand BeforeSendingRequestCommand { get; set; }

        /// <summary>
        /// Gets a value indicating whether it has temporary ids.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal bool HasTemporaryIds
        {
            // Null and empty lists both count as having no temporary ids.
            get => !this.TemporaryIds.IsCollectionNullOrEmpty();
        }
    }
}
