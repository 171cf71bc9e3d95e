namespace TorreRix.Engine.Actions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Core;
    using Core.ExtensionMethods;
    using Core.Interfaces;
    using Core.Interfaces.Actions;
    using Interfaces;
    using TorreRix.Engine.Interfaces.Serialize;
    using Resources;

    /// <summary>
    ///     Crée un nouveau colis dans Dispatch
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class NewPackageEntity : ProcessAction, IEntitySearchAction, IApiDestinationHolder
    {
        /// <summary>
        ///     Initialise une nouvelle instance de la classe <see cref="NewPackageEntity" />.
        /// </summary>
        public NewPackageEntity()
        {
            // NotSet means the target API comes from ApiDestinationResolver when the action runs.
            Api = RequestApiDestinationEnum.NotSet;
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [create packing line foreach quantity].
        /// </summary>
        /// <value><c>true</c> if [create packing line foreach quantity]; otherwise, <c>false</c>.</value>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool CreatePackingLineForeachQuantity { get; set; }

        /// <summary>
        /// Gets or sets the forced temporary package identifier.
        /// </summary>
        /// <value>The forced temporary package identifier.</value>
        [XmlAttribute]
        public string ForcedTemporaryPackageId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [search package entity accross all operations].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [search package entity accross all operations]; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute]
        public bool SearchPackageEntityAccrossAllOperations { get; set; }

        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        [XmlAttribute]
        public RequestApiDestinationEnum Api { get; set; }

        #endregion Properties
        #region Overrides

        /// <summary>
        /// Maps each supported API to its handler; any other value, NotSet included, is rejected in
        /// DispatchToApi.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, PackageRequestHandler> Dictionary =

            new Dictionary<RequestApiDestinationEnum, PackageRequestHandler>
                {
                    {RequestApiDestinationEnum.DispatchWeb, new PackageRequestHandler(WebDispatchEndpoints.CreatePackageInDispatchWebServices)},
                    {RequestApiDestinationEnum.DispatchMobile, new PackageRequestHandler(PackageRequestFilters.CreatePackageInDispatchWebServicesMobile)},
                };

        /// <summary>
        /// The temporary package id has its tags replaced before dispatch, so it can come from
        /// workflow data.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var api = ApiDestinationResolver.GetApiDestination(this, context);
            var forcedTemporaryPackageId = WorkflowEngine.ReplaceTagsInternal(context, ForcedTemporaryPackageId, DataSource);
            return DispatchToApi(context, CreatePackingLineForeachQuantity, api, forcedTemporaryPackageId, SearchPackageEntityAccrossAllOperations);
        }

        /// <summary>
        /// Shared entry point, also usable by callers that already hold resolved values. The
        /// response always reports success once the handler returns, so failures can only surface
        /// as exceptions.
        /// </summary>
        internal static IWorkflowResponse DispatchToApi(WorkflowContext context, bool createPackingLineForeachQty, RequestApiDestinationEnum api, string forcedTemporaryPackgeid, bool searchPackageEntityAccrossAllOperations)
        {
            // An api with no handler throws instead of returning a failed response.
            if (!Dictionary.ContainsKey(api))
            {
                throw new NotSupportedException(api.ToString());
            }

            // ReSharper disable once PossibleNullReferenceException
            Dictionary[api](context, createPackingLineForeachQty, forcedTemporaryPackgeid, searchPackageEntityAccrossAllOperations);
            return new WorkflowResponse { Succeeded = true };
        }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Creating one packing line per quantity and forcing a single temporary package id are
            // mutually exclusive.
            if (CreatePackingLineForeachQuantity && !ForcedTemporaryPackageId.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage =
                        Resources.Language.NewPackageEntityCreatePackageLinesAndForcedTemporaryPackageIdCanntNotBothBeSet,
                };
            }

            // Any action marked as a background job is refused.
            if (BackgroundJob)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage =
                        Resources.Language.NewPackageEntityBackgroundJobCanNotBeCompleteByMobileApplication,
                };
            }

            return base.Validate(context);
        }

        #endregion Overrides

        private delegate void PackageRequestHandler(WorkflowContext context, bool createPackingLineForeachQuantity, string forcedTemporaryPackageId, bool searchPackageEntityAccrossAllOperations);
    }
}
