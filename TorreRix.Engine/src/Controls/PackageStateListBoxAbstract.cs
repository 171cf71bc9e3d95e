/*
 * Builds the sorted list of package-state choices for a list box from whichever request
 * destination applies, and keeps that list as the control's view models. GetListToDisplay resolves
 * the destination, picks a loader from a static table keyed by destination, sorts what it returns,
 * optionally prepends a "none" entry and flags the items against DataSource before storing them.
 * Only DispatchMobile and DispatchQuai have loaders; any other destination raises
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations;
using TorreRix.Engine.Core.Enums;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using CollectionExtensions = TorreRix.Engine.CollectionExtensions;

namespace TorreRix.Engine.Controls {
    public abstract class PackageStateListBoxAbstract : BusinessListBoxAbstract, IRequestApiTarget {
        private delegate List<ListItemViewModel> GetPackageTypesDelegate(WorkflowContext workflowContext, PackageStateListBoxAbstract common);

        private IList viewModels;
        [JsonIgnore]
        [XmlIgnore]
        public override IList ViewModels {
            get { return viewModels; }
            protected set { viewModels = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public override ElementMetierEnum BusinessObject => ElementMetierEnum.CodeEtatHistoriqueColisDivers;

        /// <summary>
        /// Api starts at NotSet, the same value as its DefaultValue, so an unconfigured control
        /// writes no Api attribute to XML.
        /// </summary>
        protected PackageStateListBoxAbstract() {
            Api = RequestApiDestinationEnum.NotSet;
        }

        protected IList<ListItemViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
                throw new ArgumentNullException(nameof(workflowContext));

            // The destination is resolved from this control and the workflow context, and it must
            // be a key of GetPackageTypesCallbacks; otherwise the exception message is the
            // destination's name.
            RequestApiDestinationEnum apiDestination = ApiDestinationResolver2.GetValue(this, workflowContext);
            if (!GetPackageTypesCallbacks.ContainsKey(apiDestination))
                throw new NotSupportedException(apiDestination.ToString());

            List<ListItemViewModel> packageStates = GetPackageTypesCallbacks[apiDestination](workflowContext, this);
            // Ordinal comparison is case-sensitive and ignores culture: "Zone" sorts before
            // "arrive" because uppercase code points come before lowercase ones.
            CollectionExtensions.TrySortWithComparison(packageStates, (a, b) => string.Compare(a.DisplayName, b.DisplayName, StringComparison.Ordinal));
            // The none entry is inserted after sorting so it stays first, with a null value, and
            // only when the control is not mandatory.
            if (!ComputedMandatory)
                packageStates.Insert(0, new ListItemViewModel(EmbeddedLocalization.NoneChoice, null, workflowContext));

            ViewModelBase.SetViewModelsFlags(workflowContext, packageStates, DataSource);
            // ViewModels and the return value are the same list instance, so a caller changing the
            // returned list also changes ViewModels.
            ViewModels = packageStates;

            return packageStates;
        }

        /// <summary>
        /// A destination with no entry here makes GetListToDisplay throw.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, GetPackageTypesDelegate> GetPackageTypesCallbacks =
            new Dictionary<RequestApiDestinationEnum, GetPackageTypesDelegate> {
                { RequestApiDestinationEnum.DispatchMobile, MutualizedControlSpecificApiImplementations.DispatchMobile.PackageStateListBox.GetPackageTypes },
                { RequestApiDestinationEnum.DispatchQuai, MutualizedControlSpecificApiImplementations.DispatchQuai.PackageStateListBox.GetPackageTypes }
            };

        #region FIELDS

        private bool exclureEnlevement;
        private bool exclureLivraison;
        private RequestApiDestinationEnum api;

        #endregion FIELDS

        #region PROPERTIES

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool ExclureEnlevement {
            get { return exclureEnlevement; }
            set { exclureEnlevement = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool ExclureLivraison {
            get { return exclureLivraison; }
            set { exclureLivraison = value; }
        }

        [System.ComponentModel.DefaultValue(RequestApiDestinationEnum.NotSet)]
        [XmlAttribute]
        public RequestApiDestinationEnum Api {
            get { return api; }
            set { api = value; }
        }
        #endregion PROPERTIES
    }
}
