/*
 * Holds the XML-configured settings read by RunCore and the check helpers. Boolean Check… flags
 * switch individual checks on, and On… strings name the workflow run when a check rejects the
 * scan. Other flags control the forced-scan indicator, the search mode passed to each check, and
 * the form refresh after a cancel. Every property is a plain get/set over its backing field, so
 * unset values are false or null.
 */
using TorreRix.Engine.Common.Attributes.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    public sealed partial class CheckLastPackageEntities : ProcessAction
    {
        #region Private attributes
        /// <summary>
        /// The backing fields have no initialisers, so a freshly built action has every check off
        /// and no handler workflows.
        /// </summary>
        private bool _disableForcedScanIndicator;
        private bool _searchAssociateEntitiesUsingContext;
        private bool _checkUnknownPackage;
        private string _onUnknownPackage;
        private bool _checkPackageAddressInvalidInContext;
        private string _onPackageAddressInvalidInContext;
        private bool _checkPackageAddressInvalidFromBarcodeContents;
        private string _onPackageAddressInvalidFromBarcodeContents;
        private bool _checkPackageNotFromContextTransports;
        private string _onPackageNotFromContextTransports;
        private bool _checkPackageNotDeliverableInRoundTrackedPoints;
        private string _onPackageNotDeliverableInRoundTrackedPoints;
        private bool _checkAddressNotIdenticalToPreviousEntity;
        private string _onAddressNotIdenticalToPreviousEntity;
        private string _onSpecificCheck;
        private bool _disableAutoFormRefresh;
        #endregion Private attributes

        #region Public properties

        /// <summary>
        /// When true, a rejection leaves ScanForce untouched. DefaultValue(false) lets
        /// XmlSerializer omit the attribute when it is false.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool DisableForcedScanIndicator
        {
            get { return this._disableForcedScanIndicator; }
            set { this._disableForcedScanIndicator = value; }
        }

        /// <summary>
        /// Passed as the third argument to every check. CheckIfPackageAssociatedToMission forwards
        /// it to the router.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool SearchAssociateEntitiesUsingContext
        {
            get { return this._searchAssociateEntitiesUsingContext; }
            set { this._searchAssociateEntitiesUsingContext = value; }
        }

        /// <summary>
        /// Enables the unknown-package check, which runs right after the optional OnSpecificCheck
        /// workflow.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool CheckUnknownPackage
        {
            get { return this._checkUnknownPackage; }
            set { this._checkUnknownPackage = value; }
        }

        /// <summary>
        /// The workflow executed with DataSource when a package is unknown. If null or blank, the
        /// scan is cancelled and a user error is returned.
        /// </summary>
        [XmlAttribute()]
        public string OnUnknownPackage
        {
            get { return this._onUnknownPackage; }
            set { this._onUnknownPackage = value; }
        }

        /// <summary>
        /// Enables the context address check, the first check in CheckDirectEntitiesAndCancel.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool CheckPackageAddressInvalidInContext
        {
            get { return this._checkPackageAddressInvalidInContext; }
            set { this._checkPackageAddressInvalidInContext = value; }
        }

        [XmlAttribute()]
        public string OnPackageAddressInvalidInContext
        {
            get { return this._onPackageAddressInvalidInContext; }
            set { this._onPackageAddressInvalidInContext = value; }
        }

        /// <summary>
        /// Enables the comparison of the barcode's own address lists with the context's lists.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool CheckPackageAddressInvalidFromBarcodeContents
        {
            get { return this._checkPackageAddressInvalidFromBarcodeContents; }
            set { this._checkPackageAddressInvalidFromBarcodeContents = value; }
        }

        [XmlAttribute()]
        public string OnPackageAddressInvalidFromBarcodeContents
        {
            get { return this._onPackageAddressInvalidFromBarcodeContents; }
            set { this._onPackageAddressInvalidFromBarcodeContents = value; }
        }

        /// <summary>
        /// Enables the lookup of the scan among packages from the configured transports. That
        /// lookup queries data on every scan.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool CheckPackageNotFromContextTransports
        {
            get { return this._checkPackageNotFromContextTransports; }
            set { this._checkPackageNotFromContextTransports = value; }
        }

        [XmlAttribute()]
        public string OnPackageNotFromContextTransports
        {
            get { return this._onPackageNotFromContextTransports; }
            set { this._onPackageNotFromContextTransports = value; }
        }

        /// <summary>
        /// Enables the round tracked points check, the third of the address checks.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool CheckPackageNotDeliverableInRoundTrackedPoints
        {
            get { return this._checkPackageNotDeliverableInRoundTrackedPoints; }
            set { this._checkPackageNotDeliverableInRoundTrackedPoints = value; }
        }

        [XmlAttribute()]
        public string OnPackageNotDeliverableInRoundTrackedPoints
        {
            get { return this._onPackageNotDeliverableInRoundTrackedPoints; }
            set { this._onPackageNotDeliverableInRoundTrackedPoints = value; }
        }

        /// <summary>
        /// Enables the comparison with the previous operation's addresses or client codes, the last
        /// check run.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool CheckAddressNotIdenticalToPreviousEntity
        {
            get { return this._checkAddressNotIdenticalToPreviousEntity; }
            set { this._checkAddressNotIdenticalToPreviousEntity = value; }
        }

        [XmlAttribute()]
        public string OnAddressNotIdenticalToPreviousEntity
        {
            get { return this._onAddressNotIdenticalToPreviousEntity; }
            set { this._onAddressNotIdenticalToPreviousEntity = value; }
        }

        /// <summary>
        /// There is no matching Check flag. A non-blank value alone enables the per-package
        /// workflow check, and its rejection always cancels the scan.
        /// </summary>
        [XmlAttribute()]
        public string OnSpecificCheck
        {
            get { return this._onSpecificCheck; }
            set { this._onSpecificCheck = value; }
        }

        /// <summary>
        /// When true, the shared cancel action is asked not to refresh the form automatically.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool DisableAutoFormRefresh
        {
            get { return this._disableAutoFormRefresh; }
            set { this._disableAutoFormRefresh = value; }
        }
        #endregion Public properties
    }
}
