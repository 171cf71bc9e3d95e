/*
 * Builds the list of customer package types for a list box and writes the selected type back into
 * the workflow as an id and a label. GetListToDisplay resolves the request destination, calls the
 * matching loader from a static table (DispatchMobile or DispatchWeb), turns its items into view
 * models, sorts them, optionally prepends a "none" entry and stores the result as ViewModels. A
 * failed loader response is returned in place of a list. FillData reads the current selection
 * through GetSelectedCustomerPackageType and then runs two Set actions in turn, IdTypeColis before
 * LibelleTypeColis. IsPackageFamilyValid tests one type's Family against exclusion and inclusion
 * collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Enums;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using CollectionExtensions = TorreRix.Engine.CollectionExtensions;

namespace TorreRix.Engine.Controls {
    public abstract partial class PackageTypeListBoxAbstract : BusinessListBoxAbstract, IRequestApiTarget {
        private delegate WorkflowResponse<List<CustomerPackageType>> GetPackageTypesDelegate(WorkflowContext workflowContext, PackageTypeListBoxAbstract common);
        /// <summary>
        /// Data returned by the loaders: Id feeds IdTypeColis, Name feeds LibelleTypeColis, and
        /// Family is what IsPackageFamilyValid compares.
        /// </summary>
        public class CustomerPackageType {
            public string Name { get; set; }
            public int Id { get; set; }
            public string Family { get; set; }
        }

        private IList viewModels;
        [JsonIgnore]
        [XmlIgnore]
        public override IList ViewModels {
            get { return viewModels; }
            protected set { viewModels = value; }
        }

        /// <summary>
        /// Api starts at NotSet, the same value as its DefaultValue, so an unconfigured control
        /// writes no Api attribute to XML.
        /// </summary>
        protected PackageTypeListBoxAbstract() {
            Api = RequestApiDestinationEnum.NotSet;
        }

        protected WorkflowResponse<List<ListItemViewModel>> GetListToDisplay(WorkflowContext workflowContext ) {
            if (workflowContext == null) {
                throw new ArgumentNullException(nameof(workflowContext));
            }
            RequestApiDestinationEnum apiDestination = ApiDestinationResolver2.GetValue(this, workflowContext);
            // Any destination other than DispatchMobile or DispatchWeb throws, with the
            // destination's name as the message.
            if (!GetPackageTypesCallbacks.ContainsKey(apiDestination))
                throw new NotSupportedException(apiDestination.ToString());

            WorkflowResponse<List<CustomerPackageType>> result = GetPackageTypesCallbacks[apiDestination](workflowContext, this);
            // On failure the loader's response is wrapped as a response of the view-model list
            // type, so nothing is sorted or stored and ViewModels keeps its previous value.
            if (!result.Succeeded) {
                return new WorkflowResponse<List<ListItemViewModel>>(result);
            }

            List<ListItemViewModel> packageTypes = GetCustomerPackageTypeViewModels(result.Data, workflowContext);
            // Ordinal comparison is case-sensitive: "Zone" sorts before "carton" because uppercase
            // code points come before lowercase ones.
            CollectionExtensions.TrySortWithComparison(packageTypes, (a, b) => string.Compare(a.DisplayName, b.DisplayName, StringComparison.Ordinal));
            // The none entry is inserted after sorting so it stays first; it has a null value and
            // appears only when the control is not mandatory.
            if (!ComputedMandatory)
                packageTypes.Insert(0, new ListItemViewModel(EmbeddedLocalization.NoneChoice, null, workflowContext));

            ViewModelBase.SetViewModelsFlags(workflowContext, packageTypes, DataSource);
            ViewModels = packageTypes;

            return new WorkflowResponse<List<ListItemViewModel>> {
                Succeeded = FlowBoolean.True,
                Data = packageTypes
            };
        }
        private static readonly Dictionary<RequestApiDestinationEnum, GetPackageTypesDelegate> GetPackageTypesCallbacks = new Dictionary<RequestApiDestinationEnum, GetPackageTypesDelegate> {
            {RequestApiDestinationEnum.DispatchMobile, MutualizedControlSpecificApiImplementations.DispatchMobile.PackageTypeListBox.GetPackageTypes},
            {RequestApiDestinationEnum.DispatchWeb, MutualizedControlSpecificApiImplementations.DispatchWeb.PackageTypeListBox.GetPackageTypes}
        };

        /// <summary>
        /// Exclusion is checked first, so a family present in both collections is rejected. A
        /// non-empty inclusion collection acts as an allow-list, and when both are null or empty
        /// every type passes. Example with exclude {"A"} and include {"B"}: family "A" fails, "B"
        /// passes, "C" fails.
        /// </summary>
        private static bool IsPackageFamilyValid(CustomerPackageType packageType, ICollection<string> familyToExclude, ICollection<string> familyToInclude) {
            if (!CollectionExtensions.IsCollectionNullOrEmpty(familyToExclude) && familyToExclude.SafeContains(packageType.Family, true))
                return false;

            if(!CollectionExtensions.IsCollectionNullOrEmpty(familyToInclude) && !familyToInclude.SafeContains(packageType.Family, true))
                return false;

            return true;
        }

        [JsonIgnore]
        [XmlIgnore]
        public override ElementMetierEnum BusinessObject => ElementMetierEnum.LibelleTypeColis;

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels) {
            // Only the first element counts; a null or empty list, a null first element or an
            // element of another type all give a null package type.
            CustomerPackageType packageType = CollectionExtensions.IsListNullOrEmpty(viewModels) ? null : viewModels[0] as CustomerPackageType;
            // A mandatory control with no selection shows an error dialog unless input validation
            // is disabled; the message is the translated "{0} invalide." filled with the
            // translated IdTypeColis label.
            if (ComputedMandatory && packageType == null && !workflowContext.DisableInputValidity)
                return ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("{0} invalide.", workflowContext), EmbeddedLocalization.GetBusinessObjectTranslation(ElementMetierEnum.IdTypeColis, workflowContext)));

            // The id is written with invariant formatting, so Id 42 becomes "42"; with no
            // selection null is written, clearing the value.
            Set setPackageTypeId = new Set { BusinessObject = ElementMetierEnum.IdTypeColis, Value = packageType==null ? null : packageType.Id.ToString(CultureInfo.InvariantCulture), ReplaceTags = false, DataSource = DataSource };
            IWorkflowResponse result = setPackageTypeId.Do(workflowContext);
            // If storing the id fails, the label is not written and that failure is returned.
            if (!result.Succeeded)
                return result;
            Set setPackageTypeName = new Set { BusinessObject = ElementMetierEnum.LibelleTypeColis, Value = packageType == null ? null : packageType.Name, ReplaceTags = false, DataSource = DataSource };
            return setPackageTypeName.Do(workflowContext);
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext) {
            // A hidden control reports success without writing either value.
            if (!ControlVisible)
                return new WorkflowResponse {
                    Succeeded = FlowBoolean.True
                };

            CustomerPackageType item = GetSelectedCustomerPackageType();
            // A null selection is still wrapped in a one-item list, so the other overload sees a
            // null first element and treats it as no selection.
            return FillData(workflowContext, new List<CustomerPackageType> { item});
        }

        protected abstract CustomerPackageType GetSelectedCustomerPackageType();

        protected override string GetSelectedCode() {
            // Returns null when nothing is selected, otherwise the Id in invariant form.
            return GetSelectedCustomerPackageType()?.Id.ToString(CultureInfo.InvariantCulture);
        }

        #region FIELDS

        private string saufFamille;
        private string uniquementFamille;
        private bool disableCustomerFilter;
        private RequestApiDestinationEnum api;

        #endregion FIELDS

        #region PROPERTIES

        /// <summary>
        /// Famille de tarif à exclure lors du calcul de la liste des types de colis, séparées par des virgules.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializeSaufFamille() {
            // XmlSerializer calls this ShouldSerialize method, so a null or empty SaufFamille
            // leaves the attribute out of the XML.
            return !string.IsNullOrEmpty(SaufFamille);
        }

        [XmlAttribute]
        public string SaufFamille {
            get { return saufFamille; }
            set { saufFamille = value; }
        }

        /// <summary>
        /// Famille de tarif à utiliser exclusivement lors du calcul de la liste des types de colis, séparées par des virgules.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializeUniquementFamille() {
            // XmlSerializer calls this ShouldSerialize method, so a null or empty
            // UniquementFamille leaves the attribute out of the XML.
            return !string.IsNullOrEmpty(UniquementFamille);
        }

        [XmlAttribute]
        public string UniquementFamille {
            get { return uniquementFamille; }
            set { uniquementFamille = value; }
        }

        /// <summary>
        ///  When set to true ignore the customer type selected
        /// </summary>
        [XmlAttribute]
        public bool DisableCustomerFilter {
            get { return disableCustomerFilter; }
            set { disableCustomerFilter = value; }
        }

        /// <summary>
        /// API selection.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(RequestApiDestinationEnum.NotSet)]
        public RequestApiDestinationEnum Api {
            get { return api; }
            set { api = value; }
        }
        #endregion PROPERTIES

    }
}
