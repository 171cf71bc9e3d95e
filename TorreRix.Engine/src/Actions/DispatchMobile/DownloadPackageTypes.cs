/*
 * Fetches package natures from the Dispatch Mobile API and turns them into PackageTypeViewModel
 * items through ViewModelFactories.OnDownloadSucceeded. That factory is handed this action itself,
 * so the IDownloadDataAction members it implements travel with it. Ids is tag-replaced against the
 * data source and split into integers to form the request.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Extensions;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Resources;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobileWeb;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="IList{T}" /> of <see cref="PackageTypeViewModel" /> objects.
    /// </summary>
    [XmlRoot("DownloadPackageTypes", Namespace = "", IsNullable = false)]
    public sealed class DownloadPackageTypes :
        ProcessAction,
        IDownloadDataAction,
        IWaitScreenAction
    {
        private string _ids;

        /// <summary>
        /// Gets or sets a <see cref="string" /> merged identity list
        /// of <see cref="Int32" /> objects.
        /// </summary>
        [XmlAttribute]
        public string Ids
        {
            get { return _ids; }
            set { _ids = value; }
        }

        /// <summary>
        /// Together with OnNoResult and AppendResultsOnIterator, this meets IDownloadDataAction,
        /// and the action reaches ViewModelFactories.OnDownloadSucceeded as this.
        /// </summary>
        public string OnDownloadSucceeded { get; set; }

        public string OnNoResult { get; set; }

        public bool AppendResultsOnIterator { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Blank Ids (tags replaced) asks for every package type of the driver's customers.
            GetPackageNaturesRequest request = new GetPackageNaturesRequest
            {
                PackageNatureIds = WorkflowEngine.ReplaceTagsInternal(context, this.Ids, this.DataSource).SplitIntegers(context)
            };
            // Sent with a fixed false as the second argument, where the cache downloads pass their
            // AutoWaitScreen flag; this action has no such property.
            WorkflowResponse<GetPackageNaturesResponse> response = MobileDispatchHelpers.SendRequest<GetPackageNaturesResponse>(request, false, context);
            if (!response.Succeeded)
            {
                return response;
            }

            // The null-conditional hands null to the factory when the response body is missing,
            // instead of throwing here.
            return ViewModelFactories.OnDownloadSucceeded<PackageNature, PackageTypeViewModel>(this, response.Data?.PackageNatures, context);
        }
    }
}
