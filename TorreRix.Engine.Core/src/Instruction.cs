/*
 * Abstract base for serializable workflow instructions, each written as XML attributes. It holds
 * retry settings, a set of string-valued On* outcome settings, behaviour flags, a wait token and a
 * data source. The constructor seeds the retry defaults, and the matching DefaultValue attributes
 * let XmlSerializer leave out properties still at those values. Child elements and attributes the
 * serializer cannot map are captured in the depreacated* members rather than discarded.
 * CopyProcessActionAttributes carries these settings from one instruction to another, either
 * overwriting them or only filling values the target has left blank.
 */
using TorreRix.Engine.Core.Dictionaries;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Logic;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine.Core
{
    /// <summary>
    /// An empty namespace keeps derived instruction types unqualified in the serialized XML.
    /// </summary>
    [XmlType(Namespace = "")]
    public abstract class Instruction
    {
        /// <summary>
        /// Shared by the constructor, the DefaultValue attributes and CopyProcessActionAttributes,
        /// which treats a target still at these values as unset.
        /// </summary>
        public const int DefaultRetryCount = 0;
        public const int DefaultPauseBetweenRetryMs = 1000;

        protected Instruction()
        {
            this.RetryCount = Instruction.DefaultRetryCount;
            this.TimeBetweenTry = DefaultPauseBetweenRetryMs;
        }

        [XmlAttribute]
        [DefaultValue(Instruction.DefaultRetryCount)]
        public int RetryCount { get; set; }

        /// <summary>
        /// XmlSerializer leaves out a property whose value equals its DefaultValue, so it is the
        /// constructor's assignment of 1000 that restores this value when the attribute is absent;
        /// the constructor and this attribute must keep the same constant.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(Instruction.DefaultPauseBetweenRetryMs)]
        public uint TimeBetweenTry { get; set; }

        [XmlAttribute]
        public string OnSuccess { get; set; }

        [XmlAttribute]
        public string OnCancelledByUser { get; set; }

        [XmlAttribute]
        public string OnUnhandledError { get; set; }

        [XmlAttribute]
        public string OnStop { get; set; }

        [XmlAttribute]
        public string OnBreak { get; set; }

        [XmlAttribute]
        public string OnFailed { get; set; }

        [XmlAttribute]
        public string OnDiskFull { get; set; }

        [XmlAttribute]
        public string OnNetworkFailure { get; set; }

        [XmlAttribute]
        public string OnServerFailure { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool BackgroundJob { get; set; }

        [XmlAttribute]
        public string DeveloperHint { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DoNotChangeLocalData { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IgnoreAllErrors { get; set; }

        /// <summary>
        /// Skipped by both XML and JSON serialization, so it only exists at run time, though
        /// CopyProcessActionAttributes still copies it.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore()]
        public bool IsInternalAction { get; set; }

        /// <summary>
        /// Collects child elements the serializer cannot map, and XmlSerializer writes them back
        /// out on save, so they survive a load and save round trip.
        /// </summary>
        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        /// <summary>
        /// Catches unknown attributes in the same way as unknown child elements (not xsi:type,
        /// which .NET's reader also hands here and its writer writes anyway).
        /// </summary>
        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XmlAttribute[] depreacatedAttributes { get => _depreacatedAttributes; set => _depreacatedAttributes = value?.Where(a => a.NamespaceURI != System.Xml.Schema.XmlSchema.InstanceNamespace).ToArray(); }
        /// <summary>
        /// Holds the incoming attributes without any in the xsi namespace, or null when the setter
        /// was given null.
        /// </summary>
        private XmlAttribute[] _depreacatedAttributes;

        [XmlAttribute]
        public string CustomDataSource { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool OnlyOnDebug { get; set; }

        /// <summary>
        /// Run-time-only object skipped by both serializers, unlike the string CustomDataSource,
        /// which is serialized.
        /// </summary>
        [XmlIgnore()]
        [JsonIgnore]
        public object DataSource { get; set; }

        [XmlAttribute]
        public string WaitToken { get; set; }

        /// <summary>
        /// Copies the outcome settings, retry settings, wait token, data source and developer hint
        /// from one instruction to another; both arguments must be non-null. With
        /// keepExistingValues false every value is overwritten. With true, a value is replaced only
        /// where the target string is null or whitespace by IsNullOrWhiteSpace, DataSource is null,
        /// or a retry value is still at its default. Example with true: to.OnFailed "Retry" and
        /// from.OnFailed "Abort" leave "Retry"; to.RetryCount 0 and from.RetryCount 3 give 3.
        /// </summary>
        public static void CopyProcessActionAttributes(Instruction from, Instruction to, bool keepExistingValues)
        {
            if (!keepExistingValues || to.OnServerFailure.IsNullOrWhiteSpace())
            {
                to.OnServerFailure = from.OnServerFailure;
            }

            if (!keepExistingValues || to.CustomDataSource.IsNullOrWhiteSpace())
            {
                to.CustomDataSource = from.CustomDataSource;
            }

            if (!keepExistingValues || to.OnCancelledByUser.IsNullOrWhiteSpace())
            {
                to.OnCancelledByUser = from.OnCancelledByUser;
            }

            if (!keepExistingValues || to.OnFailed.IsNullOrWhiteSpace())
            {
                to.OnFailed = from.OnFailed;
            }

            if (!keepExistingValues || to.OnStop.IsNullOrWhiteSpace())
            {
                to.OnStop = from.OnStop;
            }

            if (!keepExistingValues || to.OnBreak.IsNullOrWhiteSpace())
            {
                to.OnBreak = from.OnBreak;
            }

            if (!keepExistingValues || to.OnNetworkFailure.IsNullOrWhiteSpace())
            {
                to.OnNetworkFailure = from.OnNetworkFailure;
            }

            if (!keepExistingValues || to.OnDiskFull.IsNullOrWhiteSpace())
            {
                to.OnDiskFull = from.OnDiskFull;
            }

            if (!keepExistingValues || to.OnUnhandledError.IsNullOrWhiteSpace())
            {
                to.OnUnhandledError = from.OnUnhandledError;
            }

            if (!keepExistingValues || to.OnSuccess.IsNullOrWhiteSpace())
            {
                to.OnSuccess = from.OnSuccess;
            }

            if (!keepExistingValues || to.WaitToken.IsNullOrWhiteSpace())
            {
                to.WaitToken = from.WaitToken;
            }

            if (!keepExistingValues || to.DataSource == null)
            {
                to.DataSource = from.DataSource;
            }

            if (!keepExistingValues || to.DeveloperHint.IsNullOrWhiteSpace())
            {
                to.DeveloperHint = from.DeveloperHint;
            }

            // Being at the default counts as unset, so a target that was explicitly given 0
            // retries still takes the source's count.
            if (!keepExistingValues || to.RetryCount == Instruction.DefaultRetryCount)
            {
                to.RetryCount = from.RetryCount;
            }

            if (!keepExistingValues || to.TimeBetweenTry == DefaultPauseBetweenRetryMs)
            {
                to.TimeBetweenTry = from.TimeBetweenTry;
            }

            // These five flags ignore keepExistingValues, so the target always ends up with the
            // source's values, even when existing values are kept.
            to.BackgroundJob = from.BackgroundJob;
            to.IsInternalAction = from.IsInternalAction;
            to.IgnoreAllErrors = from.IgnoreAllErrors;
            to.OnlyOnDebug = from.OnlyOnDebug;
            to.DoNotChangeLocalData = from.DoNotChangeLocalData;
        }

    }
}
