/*
 * Sets a package's state on the server, then copies that state into the driver's cached missions.
 * Validate requires PackageStateCode and PackageId before RunCore runs, and RunCore hands
 * PackageState to MiscTools.ThrowableMethodToWorkflowResponse, so any exception becomes a failed
 * response. PackageState replaces tags in both attributes, parses the id as an integer, sends
 * RequestChangePackageState with the local time, and touches the cache only after EnsureSuccess
 * has returned.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Changer l’état d’un colis
    /// </summary>
    [XmlRoot(ElementName = "ChangePackageState", Namespace = "", IsNullable = false)]
    public sealed partial class ChangePackageState : ProcessAction
    {
        private string _PackageStateCode;
        private string _Comment;
        private string _PackageId;

        ///<summary>
        /// Code de l’état du colis
        /// </summary>
        [XmlAttribute]
        public string PackageStateCode
        {
            get
            {
                return _PackageStateCode;
            }
            set
            {
                _PackageStateCode = value;
            }
        }

        ///<summary>
        /// Commentaire
        /// </summary>
        [XmlAttribute]
        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                _Comment = value;
            }
        }

        ///<summary>
        /// identifiant du colis dont l'état est à changer
        /// </summary>
        [XmlAttribute]
        public string PackageId
        {
            get
            {
                return _PackageId;
            }
            set
            {
                _PackageId = value;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // A refused request or a bad id throws inside PackageState and comes back here as a
            // failed response rather than escaping the action.
            return MiscTools.ThrowableMethodToWorkflowResponse(() => PackageState(workflowContext));
        }
        internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
        {
            // Both checks look at the raw attributes before tag replacement, so a tag that later
            // resolves to blank text still passes here.
            if (PackageStateCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "The package state code is not defined" };
            }
            if (PackageId.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "The package state code is not defined" };
            }
            return base.Validate(workflowContext);
        }

        /// <summary>
        /// The package (PackageId, tags replaced) takes the state now on the server (ChangePackageState);
        /// the driver's cached copy of it follows. A refusal throws, which RunCore turns into a failure.
        /// </summary>
        private void PackageState(WorkflowContext workflowContext)
        {
            // The id is parsed after tag replacement, so PackageId may be a tag that resolves to a
            // number.
            int packageId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(workflowContext, PackageId, DataSource), true, workflowContext);
            string state = WorkflowEngine.ReplaceTagsInternal(workflowContext, PackageStateCode, DataSource);
            // EnsureSuccess throws when the server refuses, so the cache loop below runs only once
            // the new state has been accepted.
            MobileDispatchHelpers.SendRequest(new RequestChangePackageState { PackageId = packageId, State = state, Date = DateTimeTools.GetLocal(workflowContext) }, false, workflowContext).EnsureSuccess(workflowContext);
            // Every cached mission is searched and every package with a matching id is updated, so
            // a package listed under several missions gets the new state in each.
            foreach (Mission mission in MobileDispatchHelpers.GetDriverContext(workflowContext).Cache.Ordres.GetValueList())
            {
                // A mission whose Packages is null is treated as having no packages.
                foreach (Package package in mission.Packages ?? new List<Package>())
                {
                    if (package.Id == packageId)
                    {
                        package.State = state;
                    }
                }
            }
        }
    }
}
