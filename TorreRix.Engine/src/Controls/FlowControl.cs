using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Interfaces.DTO;
using TorreRix.Engine.Resources;
using TorreRix.Engine.Tools;
using TorreRix.Engine.WorkflowDefinition;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    #region class

    /// <summary>Control abstract</summary>
    public abstract partial class FlowControl : IFlowControl, IMarginControl, IClassAttribute, IWorkflowContextFactory
    {

        #region Private consts

        /// <summary>Margin bad practice limit in developer mode</summary>
        private const int BadMarginPracticeLimit = 50;

        #endregion Private consts

        #region Private Fields (Xml & Json)

        /// <summary>The developer hint</summary>
        private string _developerHint;

        /// <summary>Handler called on binding</summary>
        private string _onBeforeLoad;

        /// <summary>On form closing handler</summary>
        private string _onUnload;

        /// <summary>The for</summary>
        private string _for;

        /// <summary>The disable autorefresh</summary>
        private bool _disableAutoRefresh;

        /// <summary>The associated control</summary>
        private IFlowControl _forControl;

        /// <summary>Identifier meaning no parent</summary>
        internal const string NoneId = "NONE";

        /// <summary>The identifier</summary>
        private string _id;

        /// <summary>The group</summary>
        private string _group;

        /// <summary>is inside a template</summary>
        private bool _isInTemplate;

        /// <summary>is virtual control</summary>
        private bool _isVirtualControl;

        /// <summary>parent form</summary>
        private FormBaseAbstract _parentForm;

        /// <summary>is inside magic container</summary>
        private bool _isInsideMagicalContainer;

        /// <summary>Is parent in auto height</summary>
        private bool _isParentContainerInAutoHeight;

        /// <summary>The parent identifier</summary>
        private string _parentId;

        /// <summary>Automatically wait screen at top of screen</summary>
        private bool _autoWaitScreen;

        /// <summary>The data source</summary>
        private object _dataSource;

        /// <summary>the workflow engine</summary>
        private WorkflowEngine _workflowEngine;

        /// <summary>Identifier for the screen</summary>
        private string _screenId;

        /// <summary>Enabling Status</summary>
        private string _enabled;

        /// <summary>Control enabled</summary>
        private bool _controlEnabled;

        /// <summary>Forced enabling state</summary>
        [JsonIgnore]
        [XmlIgnore]
        private FlowBoolean forcedEnableState;

        /// <summary>User data</summary>
        private string _userData;

        /// <summary>Margin</summary>
        private string _marginAll;

        /// <summary>The margin left</summary>
        internal int? marginLeft;

        /// <summary>The margin top</summary>
        internal int? marginTop;

        /// <summary>The margin right</summary>
        internal int? marginRight;

        /// <summary>The margin bottom</summary>
        internal int? marginBottom;

        /// <summary>Default margin</summary>
        internal const int DefaultPaddingTop = 0;

        /// <summary>Default margin</summary>
        internal const int DefaultPaddingRight = 0;

        /// <summary>Default margin</summary>
        internal const int DefaultPaddingBottom = 0;

        /// <summary>Default margin</summary>
        internal const int DefaultPaddingLeft = 0;

        /// <summary>The class</summary>
        private string _class;

        /// <summary>Is initialized</summary>
        [JsonIgnore]
        [XmlIgnore]
        private bool _initialized;

        /// <summary>Deprecated elements found while reading</summary>
        [XmlAnyElement]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        /// <summary>Deprecated attributes found while reading (not xsi:type, which .NET's reader also hands here and its writer writes anyway)</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAnyAttribute]
        public XmlAttribute[] depreacatedAttributes { get => _depreacatedAttributes; set => _depreacatedAttributes = value?.Where(a => a.NamespaceURI != System.Xml.Schema.XmlSchema.InstanceNamespace).ToArray(); }
        private XmlAttribute[] _depreacatedAttributes;

        #endregion Private Fields (Xml & Json)

        #region Class Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowControl"/> class.
        /// </summary>
        protected FlowControl()
        {
            // New controls start enabled so that ActiveStateHandling only calls SetActiveState
            // when the resolved state differs from true.
            ControlEnabled = true;   // Enabled by default
        }

        #endregion Class Constructor

        #region Abstract

        /// <summary>
        /// Gets the root control
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [WorkflowControlPropertyWriteAccess(false)]
        public abstract object RootControl { get; }

        /// <summary>
        /// Diposes the specified control.
        /// </summary>
        protected abstract void Dettach(DettachParameters dettachParameters);

        /// <summary>
        /// Attaches the specified control.
        /// </summary>
        /// <returns></returns>
        public abstract IWorkflowResponse Attach(AttachParameters workflowContext);

        #endregion Abstract

        #region Public property (Xml & Json)

        /// <summary>
        /// Gets or sets the developer hint.
        /// </summary>
        /// <value>
        /// The developer hint.
        /// </value>
        [XmlAttribute]
        public string DeveloperHint { get => _developerHint; set => _developerHint = value; }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDeveloperHint()
        {
            // A null or empty hint is left out of the XML, so a round trip does not write an empty
            // attribute.
            return !String.IsNullOrEmpty(DeveloperHint);
        }

        /// <summary>
        /// Gets or sets the on before load.
        /// </summary>
        /// <value>
        /// The on before load.
        /// </value>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OnBeforeLoad { get => _onBeforeLoad; set => _onBeforeLoad = value; }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnBeforeLoad()
        {
            // Only a non-empty handler is written out, so controls without an OnBeforeLoad keep no
            // attribute in the saved XML.
            return !String.IsNullOrEmpty(OnBeforeLoad);
        }

        /// <summary>
        /// Gets or sets the on unload.
        /// </summary>
        /// <value>
        /// The on unload.
        /// </value>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OnUnload { get => _onUnload; set => _onUnload = value; }

        /// <summary>
        /// Gets or sets for... Identifier of associate label
        /// </summary>
        /// <value>
        /// For.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [XmlAttribute]
        public string For { get => _for; set => _for = value; }

        /// <summary>
        /// Gets or sets a value indicating whether autorefresh is disabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if disable autorefresh; otherwise, <c>false</c>.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        [XmlAttribute]
        public bool DisableAutoRefresh { get => _disableAutoRefresh; set => _disableAutoRefresh = value; }

        /// <summary>
        /// Label associate
        /// </summary>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        public IFlowControl ForControl { get => _forControl; set => _forControl = value; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [XmlAttribute]
        public string Id { get => _id; set => _id = value; }

        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        [XmlAttribute]
        public string Group { get => _group; set => _group = value; }

        /// <summary>
        /// Gets a value indicating whether this instance is virtual control.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is virtual control; otherwise, <c>false</c>.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        public bool IsVirtualControl { get => _isVirtualControl; internal set => _isVirtualControl = value; }

        /// <summary>
        /// Gets the parent form.
        /// </summary>
        /// <value>
        /// The parent form.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        internal FormBaseAbstract ParentForm { get => _parentForm; set => _parentForm = value; }

        /// <summary>
        /// Gets a value indicating whether this instance is inside magic container.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is inside magic container; otherwise, <c>false</c>.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        public bool IsInsideMagicalContainer { get => _isInsideMagicalContainer; set => _isInsideMagicalContainer = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the parent container is in auto height.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the parent container is in auto height; otherwise, <c>false</c>.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        public bool IsParentContainerInAutoHeight { get => _isParentContainerInAutoHeight; set => _isParentContainerInAutoHeight = value; }

        /// <summary>
        /// Gets or sets the parent identifier.
        /// </summary>
        /// <value>
        /// The parent identifier.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        public string ParentId { get => _parentId; set => _parentId = value; }

        /// <summary>
        /// Gets the parent control.
        /// </summary>
        /// <value>
        /// The parent control.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        internal FlowControl ParentControl => WorkflowManager.GetControlById(Screen, ParentId);

        /// <summary>
        /// Gets or sets a value indicating whether [automatic wait screen].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic wait screen]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        [XmlAttribute]

        public bool AutoWaitScreen { get => _autoWaitScreen; set => _autoWaitScreen = value; }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        [XmlIgnore]
        [JsonIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        internal virtual object DataSource { get => _dataSource; set => _dataSource = value; }

        /// <summary>
        /// Gets or sets the engine.
        /// </summary>
        /// <value>
        /// The engine.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        internal WorkflowEngine Engine { get => _workflowEngine; set => _workflowEngine = value; }

        /// <summary>
        /// Gets or sets the screen identifier.
        /// </summary>
        /// <value>
        /// The screen identifier.
        /// </value>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        internal string ScreenId { get => _screenId; set => _screenId = value; }

        /// <summary>
        /// Gets the screen.
        /// </summary>
        /// <value>
        /// The screen.
        /// </value>
        [JsonIgnore]
        [XmlIgnore]
        public WorkflowScreen Screen => Engine != null ? Engine.ScreenController.Get(ScreenId) : WorkflowManager.IsRunning ? WorkflowManager.CurrentEngine.ScreenController.Get(ScreenId) : throw new InvalidOperationException("Impossible to retrieve a screen without initialized workflow and workflow engine");

        /// <summary>
        /// Creates the workflow context.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public WorkflowContext CreateWorkflowContext() => Engine != null ? Engine.CreateWorkflowContext(true, ScreenId) : WorkflowManager.IsRunning ? WorkflowManager.CurrentEngine.CreateWorkflowContext(true, ScreenId) : throw new InvalidOperationException("Impossible to retrieve a screen without initialized workflow and workflow engine");

        /// <summary>
        /// Execute le gestionnaire d'activation
        /// </summary>
        [WorkflowControlPropertyWriteAccess(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string Enabled { get => _enabled; set => _enabled = value; }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeEnabled()
        {
            // An empty enabling expression is left unwritten; ActiveStateHandling then falls back
            // to the current ControlEnabled value.
            return !String.IsNullOrEmpty(Enabled);
        }

        /// <summary>
        /// Gets the final state
        /// </summary>
        [WorkflowControlPropertyWriteAccess(true)]
        [JsonIgnore]
        [XmlIgnore]
        internal bool ControlEnabled { get => _controlEnabled; set => _controlEnabled = value; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        [WorkflowControlPropertyWriteAccess(true)]
        [JsonIgnore]
        [XmlIgnore]
        internal string UserData { get => _userData; set => _userData = value; }

        /// <summary>
        /// Gets or sets the class.
        /// </summary>
        /// <value>
        /// The class.
        /// </value>
        [XmlAttribute]
        public string Class { get => _class; set => _class = value; }

        /// <summary>
        /// Gets the default margin top
        /// </summary>
        protected virtual int DefaultMarginTop => DefaultPaddingTop;

        /// <summary>
        /// Gets the default margin right
        /// </summary>
        protected virtual int DefaultMarginRight => DefaultPaddingRight;

        /// <summary>
        /// Gets the default margin bottom
        /// </summary>
        protected virtual int DefaultMarginBottom => DefaultPaddingBottom;

        /// <summary>
        /// Gets the default margin left
        /// </summary>
        protected virtual int DefaultMarginLeft => DefaultPaddingLeft;

        /// <summary>
        /// Gets or sets the margin all.
        /// </summary>
        /// <value>
        /// The margin all.
        /// </value>
        [XmlAttribute]
        [DefaultValue("")]
        public string MarginAll
        {
            get => _marginAll;
            set
            {
                // The raw text is kept so that serialization can write MarginAll back as given,
                // instead of four separate attributes.
                _marginAll = value;
                // Each side parsed from the text overwrites its nullable field; a side that comes
                // out null falls back to the type's default margin in the getters.
                ParsingTools.AssignNullableInts(value, ref marginTop, ref marginRight, ref marginBottom, ref marginLeft);
            }
        }

        /// <summary>
        /// Gets or sets the margin left.
        /// </summary>
        /// <value>
        /// The margin left.
        /// </value>
        [XmlAttribute]
        public int MarginLeft { get => marginLeft ?? DefaultMarginLeft; set => marginLeft = value; }

        /// <summary>
        /// Gets or sets the margin up.
        /// </summary>
        /// <value>
        /// The margin up.
        /// </value>
        [XmlAttribute]
        public int MarginTop { get => marginTop ?? DefaultMarginTop;  set => marginTop = value; }

        /// <summary>
        /// Gets or sets the margin right.
        /// </summary>
        /// <value>
        /// The margin right.
        /// </value>
        [XmlAttribute]
        public int MarginRight { get => marginRight ?? DefaultMarginRight;  set => marginRight = value; }

        /// <summary>
        /// Gets or sets the margin down.
        /// </summary>
        /// <value>
        /// The margin down.
        /// </value>
        [XmlAttribute]
        public int MarginBottom { get => marginBottom ?? DefaultMarginBottom; set => marginBottom = value; }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMarginTop()
        {
            // Top is written separately only when no MarginAll text exists and the value was set
            // and differs from the default; otherwise it would repeat or contradict MarginAll.
            return _marginAll.IsNullOrWhiteSpace() && marginTop.HasValue && marginTop != DefaultMarginTop;
        }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMarginRight()
        {
            // Same rule as top: MarginAll wins, and a value equal to the default is not written.
            return _marginAll.IsNullOrWhiteSpace() && marginRight.HasValue && marginRight != DefaultMarginRight;
        }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMarginBottom()
        {
            // Same rule as top: MarginAll wins, and a value equal to the default is not written.
            return _marginAll.IsNullOrWhiteSpace() && marginBottom.HasValue && marginBottom != DefaultMarginBottom;
        }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMarginLeft()
        {
            // Same rule as top: MarginAll wins, and a value equal to the default is not written.
            return _marginAll.IsNullOrWhiteSpace() && marginLeft.HasValue && marginLeft != DefaultMarginLeft;
        }

        /// <summary>
        /// Control height
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [WorkflowControlPropertyWriteAccess(false)]
        [DebuggerHidden]
        public int ControlHeightWithMargin
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Margins are in layout units and are converted to screen units before being added
                // to the height, which is already in screen units; the sum is truncated to int.
                return (int)(ControlHeight + MarginTop.ToSystemScreenUnit() + MarginBottom.ToSystemScreenUnit());
            }
        }

        /// <summary>
        /// Control height
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        [DebuggerHidden]
        public virtual int ControlHeight { get { return (this is FormBaseAbstract) ? 0 : RootControl != null ? WorkflowEngine.PlatformSpecific.GetControlHeight(RootControl) : 0;  } set { if ((this is FormBaseAbstract) || RootControl == null) return; WorkflowEngine.PlatformSpecific.SetControlHeight(RootControl, value); } }

        /// <summary>
        /// Control top
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        [DebuggerHidden]
        public virtual int ControlTop { get { return (this is FormBaseAbstract) ? 0 : RootControl != null ? WorkflowEngine.PlatformSpecific.GetControlTop(RootControl) : 0; } set { if ((this is FormBaseAbstract) || RootControl == null) return; WorkflowEngine.PlatformSpecific.SetControlTop(RootControl, value); } }

        /// <summary>
        /// Control visibility
        /// </summary>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        [DebuggerHidden]
        public virtual bool ControlVisible
        {
            get
            {
                // A form is always reported visible, so event, focus and enabling checks never
                // skip it.
                if (this is FormBaseAbstract) return true;
                var control = RootControl;

                try
                {
                    // An unattached control, with no root control, counts as hidden.
                    return control != null && WorkflowEngine.PlatformSpecific.IsControlVisible(control);
                }
                catch (Exception e)
                {
                    // A platform failure while reading visibility is treated as hidden instead of
                    // surfacing to the caller.
                    e.IgnoreThisException();
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is geo location component
        /// </summary>
        [WorkflowControlPropertyWriteAccess(false)]
        [JsonIgnore]
        [XmlIgnore]
        [DebuggerHidden]
        protected bool IsGeoLocated { get => Engine != null && Engine.IsGeolocated; }

        /// <summary>
        /// Disposes the control
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="control"></param>
        [DebuggerHidden]
        public static void DisposeControl<T>(ref T control) where T : class, IDisposable
        {
            DisposeControl(ref control, null);
        }

        /// <summary>
        /// Disposes the control
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="control"></param>
        [DebuggerHidden]
        public static void DisposeControl<T>(ref T control, Action<T> beforeDisposing) where T : class, IDisposable
        {
            // A null reference is a no-op, so this can be called repeatedly on the same field.
            if (control == null)
            {
                return;
            }

            // The callback runs while the control is still alive, for example to unhook events
            // before disposal.
            beforeDisposing?.Invoke(control);
            control.SafeDispose();
            // The caller's reference is cleared through ref, so later calls see null and return
            // early.
            control = null;
        }

        #endregion Public Properties (Xml & Json)

        #region Abstract source

        /// <summary>
        /// Fill db context.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <param name="viewModels">The view models.</param>
        /// <returns>The async task</returns>
        internal abstract IWorkflowResponse FillData(FillDataContext workflowContext, System.Collections.IList viewModels);

        /// <summary>
        /// Fill the object with data
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <returns>The async task</returns>
        internal abstract IWorkflowResponse FillData(FillDataContext workflowContext);

        /// <summary>
        /// Set focus
        /// </summary>
        /// <returns></returns>
        protected virtual internal void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// Set focus
        /// </summary>
        /// <returns></returns>
        protected virtual internal void SetFocus(WorkflowContext workflowContext)
        {
        }

        #endregion Abstract source

        #region Process friendly output (Xml & Json)

        /// <summary>
        /// Cache of the cloneable properties per type
        /// </summary>
        private static readonly ConcurrentDictionary<RuntimeTypeHandle, ICollection<PropertyInfo>> CloneCache = new ConcurrentDictionary<RuntimeTypeHandle, ICollection<PropertyInfo>>();

        /// <summary>
        /// Clone control
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="screenId">The screen identifier.</param>
        /// <param name="isVirtualControl">if set to <c>true</c> the clone is a virtual control.</param>
        internal virtual FlowControl CloneControl(object dataSource, string screenId, bool isVirtualControl)
        {
            // Sections do not deep-copy their child lists here; only other container types clone
            // their children recursively.
            bool nonSection = !(this is Section);

            RuntimeTypeHandle typeHandle = this.GetTypeHandle();
            // The clone is the same runtime type as this control, created without running any
            // custom initialization beyond the default constructor.
            FlowControl lac = (FlowControl)ReflectionExtensions.FastCreateInstance(typeHandle);
            lac.Engine = Engine;
            lac.ScreenId = screenId;
            // Runtime state that is not an XML attribute must be copied by hand, because the
            // property loop below copies only XML attributes and child lists.
            lac.ControlEnabled = ControlEnabled;
            lac.IsVirtualControl = isVirtualControl;
            lac.DataSource = dataSource;
            lac.IsInTemplate = IsInTemplate;
            lac.IsInsideMagicalContainer = IsInsideMagicalContainer;
            lac.IsParentContainerInAutoHeight = IsParentContainerInAutoHeight;

            // The list of properties to copy is built once per type and shared across threads
            // through the concurrent cache.
            var properties = CloneCache.GetOrAdd(typeHandle, (handle) =>
            {
                PropertyInfo pi;
                var columns = new List<PropertyInfo>();
                foreach (PropertyInfo pi2 in ReflectionExtensions.GetCachedProperties(handle))
                {
                    pi = pi2;

                    // Couple d'éléments enfants dans le même type, on traite ça à part.
                    if (pi.PropertyType == typeof(List<FlowControl>))
                    {
                        // Child lists are kept even though they are not XML attributes, because
                        // they are cloned one element at a time below.
                        columns.Add(pi);
                        continue;
                    }

                    // Teste si le champ peut être ignoré
                    bool isRawAttribute = ReflectionExtensions.HasAttribute<XmlAttributeAttribute>(pi);
                    // Properties without an XmlAttribute are runtime state and are not copied by
                    // reflection.
                    if (!isRawAttribute)
                    {
                        continue;
                    }
                    columns.Add(pi);
                }
                return columns;
            });

            foreach (PropertyInfo pi in properties)
            {
                // Couple d'éléments enfants dans le même type, on traite ça à part.
                if ((nonSection && pi.PropertyType == typeof(List<FlowControl>)))
                {
                    // The clone's list comes from the new instance, so the clone gets its own list
                    // and does not share the source's children.
                    List<FlowControl> link = (List<FlowControl>)pi.GetValue(this, null);
                    List<FlowControl> lacc = (List<FlowControl>)pi.GetValue(lac, null);
                    foreach (FlowControl constituant in link)
                    {
                        // Virtual children were themselves generated from a template, so they are
                        // skipped and only the declared children are copied.
                        if (constituant.IsVirtualControl)
                        {
                            continue;
                        }
                        // The source child is pointed at the clone's engine and screen before
                        // cloning, so its clone and any id tags it resolves use the target screen.
                        constituant.Engine = lac.Engine;
                        constituant.ScreenId = lac.ScreenId;
                        lacc.Add(constituant.CloneControl(dataSource, screenId, isVirtualControl));
                    }

                    continue;
                }

                // Attribute values are copied by reference; strings and value types make this an
                // independent copy, and any other reference type stays shared.
                pi.SetValue(lac, pi.GetValue(this, null), null);
            }

            if (!WorkflowConfiguration.DisableAutogeneratedControlIds)
            {
                // A virtual clone whose id matches the pattern gets a freshly generated id; an id
                // with a brace has its tags resolved against the new data source; otherwise the id
                // is kept as is, which can give two clones the same id.
                lac.Id = lac.IsVirtualControl && PatternMatcher.IsMatch(Id)
                    ? lac.Engine.GetTestScenario().Generate(true)
                    : StringExtensions.ContainsOpenBrace(Id) ? WorkflowEngine.ReplaceTagsInternal(lac.CreateWorkflowContext(), Id, dataSource) : Id;
            }

            // On a terminé avec le clonage
            return lac;
        }

        #endregion Process friendly output (Xml & Json)

        #region Private processing

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        internal void Initialize(WorkflowContext workflowContext, bool isIntemplate)
        {
            // Initialization runs once per instance; later attachments reuse the ids and engine
            // already assigned.
            if (_initialized)
            {
                return;
            }

            // A missing id is generated before anything else, so children and label links below
            // can refer to it.
            if (!WorkflowConfiguration.DisableAutogeneratedControlIds && Id.IsNullOrWhiteSpace())
            {
                Id = workflowContext.Engine.GetTestScenario().Generate(IsVirtualControl);
            }

            IsInTemplate = isIntemplate;
            Engine = workflowContext.Engine;
            ScreenId = workflowContext.GetScreenCode();
            if (this is IGraphicalContainer graphicalContainer)
            {
                // Containers initialize their children recursively with the same template flag.
                InitializeGraphicalContainer(graphicalContainer, workflowContext, isIntemplate);
            }

            if (this is Section section && !section.IsVirtualControl)
            {
                // Children of a non-virtual section only get their engine and screen set here, not
                // a full Initialize; they are initialized when they are attached.
                foreach (FlowControl child in section.Contenu)
                {
                    if (child._initialized)
                    {
                        continue;
                    }
                    child.ScreenId = workflowContext.GetScreenCode();
                    child.Engine = workflowContext.Engine;
                    if (child is IGraphicalContainer container)
                    {
                        GenericContainerExtensions.ProcessChildren(container, (parent, g) =>
                        {
                            // The context's current control is moved to each child being
                            // processed, so any tag resolution or logging points at that child.
                            workflowContext.CurrentControl = g;
                            g.ScreenId = workflowContext.GetScreenCode();
                            g.Engine = workflowContext.Engine;
                            return new WorkflowResponse() { Succeeded = true };
                        }, false, true);
                    }
                }
            }

            // The flag is set only at the end, so an exception part way through leaves the control
            // able to retry.
            _initialized = true;
        }
        /// <summary>
        /// Initialise le conteneur graphique
        /// </summary>
        /// <param name="graphicalContainer">Conteneur graphique</param>
        /// <param name="workflowContext">The workflow context.</param>
        internal static void InitializeGraphicalContainer(IGraphicalContainer graphicalContainer, WorkflowContext workflowContext, bool isIntemplate)
        {
            // All descendants are initialized before labels and inputs are linked, so their ids
            // already exist when the links are made.
            GenericContainerExtensions.ProcessChildren(graphicalContainer, (parent, g) =>
            {
                workflowContext.CurrentControl = g;
                g.Initialize(workflowContext, isIntemplate);
                return new WorkflowResponse() { Succeeded = true };
            }, false, false);

            if (PlatformSpecificTools.IsLinkedLabelInputSupported())
            {
                InitializeLinkedInputsAndLabels(graphicalContainer.Contenu, workflowContext, 0);
            }
        }

        /// <summary>
        /// Initializes the linked inputs and labels.
        /// </summary>
        /// <param name="controls">The controls.</param>
        /// <param name="workflowContext">The workflow context.</param>
        /// <param name="fromIndex">From index.</param>
        internal static void InitializeLinkedInputsAndLabels(List<FlowControl> controls, WorkflowContext workflowContext, int fromIndex)
        {
            // Labels and inputs are paired by position: an input is linked to the label directly
            // before it; a section or any other control in between breaks the pair.
            LabelAbstract lastLabel = null;
            for (int i = fromIndex; i < controls.Count; i++)
            {
                FlowControl c = controls[i];

                if (c is Section)
                {
                    continue;
                }

                // Only a label in black text, or one that already has a For value, can take part
                // in a pair.
                if (c is LabelAbstract l && (l.TextColor == "black" || !l.For.IsNullOrWhiteSpace()))
                {
                    // If a label doesn't have a for property set
                    // and has not the default textcolor specified
                    // then it's not a structure label.
                    lastLabel = l;
                    continue;
                }

                // A non-input control after a label resets the pairing, so a label never reaches
                // past it.
                if (!(c is IUserInputControl j) || lastLabel == null)
                {
                    lastLabel = null;
                    continue;
                }

                // An input that already names a different label keeps that link; the conflict is
                // logged and the automatic pair is dropped.
                if (!j.For.IsNullOrWhiteSpace() && j.For != lastLabel.Id)
                {
                    LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, LocaleContents.PlatformSpecificTools_LabelWarning, j.For, lastLabel.Id), workflowContext);
                    lastLabel = null;
                    continue;
                }

                // The link is written both ways, holding the object and the id, so either side can
                // find the other.
                j.ForControl = lastLabel;
                j.For = lastLabel.Id;
                lastLabel.ForControl = c;
                lastLabel.For = j.Id;
            }
        }

        /// <summary>
        /// Applies the style class.
        /// </summary>
        /// <param name="styleDefinition">The style definition.</param>
        private void ApplyStyleClass(StyleClass styleDefinition, WorkflowContext workflowContext)
        {
            RuntimeTypeHandle typeHandle = this.GetTypeHandle();
            // Each key in the style is a property name on this control's runtime type.
            foreach (KeyValuePair<string, string> statement in styleDefinition.GetAttributeDictionary())
            {
                PropertyInfo property = typeHandle.GetPropertyByName(statement.Key);

                // An unknown property only logs a warning, so one bad key does not stop the rest
                // of the style from applying.
                if (property == null)
                {
                    LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, LocaleContents.PropertyNotFound_StyleClass, statement.Key, styleDefinition.Name, ReflectionExtensions.GetRuntimeType(this).Name), workflowContext);
                    continue;
                }

                try
                {
                    // The value's tags are resolved with no data source before it is parsed into
                    // the property's type.
                    ReflectionExtensions.SetPropertyFromParsed(property, this, WorkflowEngine.ReplaceTagsInternal(workflowContext, statement.Value, null), workflowContext);
                }
                catch (Exception e)
                {
                    // A parse or assignment failure is logged and skipped so the other properties
                    // still apply.
                    LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, LocaleContents.GenericFailureWhileApplyingStyleClassValue, statement.Key, styleDefinition.Name, ReflectionExtensions.GetRuntimeType(this).Name, e.Message), e, workflowContext);
                }
            }
        }

        /// <summary>
        /// Initialise les classes d'attribut dans les contrôles
        /// </summary>
        /// <param name="stylesClasses">Les class d'attributs définies</param>
        /// <exception cref="InvalidOperationException"></exception>
        internal void ReplaceStyleClasses(WorkflowContext workflowContext, FlowDictionary<string, StyleClass> stylesClasses)
        {
            // Classes are applied in the order listed, so a later class overwrites properties set
            // by an earlier one.
            foreach (string styleclassname in Class.SplitStrings())
            {
                var styleDefinition = stylesClasses.Get(styleclassname);
                if (styleDefinition == null)
                {
                    // A class name that is not defined stops the whole apply step with an
                    // exception, unlike a bad property.
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture, LocaleContents.FlowControl_CannotFindStyleClassWithName, styleclassname));
                }
                ApplyStyleClass(styleDefinition, workflowContext);
            }

            if (!(this is IInnerControls parent))
            {
                return;
            }

            foreach (FlowControl contenu in parent.Contenu)
            {
                // Children are styled after their parent and independently of it, each with its
                // own classes.
                contenu.ReplaceStyleClasses(workflowContext, stylesClasses);
            }
        }

        /// <summary>
        /// Called when an inner section has been refreshed
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        protected internal virtual void InnerSectionRefreshed(WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// Called before removing all the children
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        protected internal virtual void BeforeRemovingAllChildren(WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// Called after removing all the children
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        protected internal virtual void AfterRemovingAllChildren(WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// Called before adding some virtualized children
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        protected internal virtual void BeforeAddingSomeVirtualizedChildren(WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// Called after adding some virtualized children
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        protected internal virtual void AfterAddingSomeVirtualizedChildren(WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns></returns>
        internal virtual IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // Check
            if (WorkflowConfiguration.DeveloperMode && !WorkflowConfiguration.BypassBadPracticeInDeveloperMode)
            {
                // In developer mode, any margin above 50 fails the check; only the first side over
                // the limit is reported.
                if (this.MarginLeft > FlowControl.BadMarginPracticeLimit)
                {
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = String.Format(CultureInfo.InvariantCulture, LocaleContents.MarginBadPractice, FlowControl.BadMarginPracticeLimit) };
                }

                if (this.MarginRight > FlowControl.BadMarginPracticeLimit)
                {
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = String.Format(CultureInfo.InvariantCulture, LocaleContents.MarginBadPractice, FlowControl.BadMarginPracticeLimit) };
                }

                if (this.MarginTop > FlowControl.BadMarginPracticeLimit)
                {
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = String.Format(CultureInfo.InvariantCulture, LocaleContents.MarginBadPractice, FlowControl.BadMarginPracticeLimit) };
                }

                if (this.MarginBottom > FlowControl.BadMarginPracticeLimit)
                {
                    return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = String.Format(CultureInfo.InvariantCulture, LocaleContents.MarginBadPractice, FlowControl.BadMarginPracticeLimit) };
                }
            }

            // Control
            var r = WorkflowStates.ResolveResponse(this, workflowContext);
            // A failed state resolution returns before patching, so a failing control is never
            // patched.
            if (!r.Succeeded)
            {
                return r;
            }

            // Patch
            if (this is IContextPatcher ctrlPatch)
            {
                // Patching happens after validation and before the deprecated-attribute check
                // decides the final result.
                ctrlPatch.Patch(workflowContext);
            }

            // Done
            return XmlAttributeFilters.CheckUnsupportedMembers(depreacatedFields, depreacatedAttributes);
        }

        /// <summary>
        /// Control event handling
        /// </summary>
        /// <param name="type">Control event type</param>
        /// <param name="parameter">Control event parameter</param>
        /// <returns></returns>
        /// <exception cref="System.NotSupportedException"></exception>
        internal virtual WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            // Events sent to a hidden control are ignored and reported as handled with no state
            // change.
            if (!ControlVisible)
            {
                return new WorkflowStateChangeResult(workflowContext);
            }

            switch (controlEventType)
            {
                case ControlEventTypeEnum.UpdateCurrentValue:
                    UpdateCurrentValue(parameter);
                    return new WorkflowStateChangeResult(workflowContext);
            }

            // Any event type other than UpdateCurrentValue is rejected.
            throw new NotSupportedException(controlEventType.ToString());
        }

        /// <summary>
        /// Update control data.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <returns>The workflow response</returns>
        protected virtual IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            return new WorkflowResponse() { Succeeded = true, Handled = true };
        }

        /// <summary>
        /// Indicates if the parent has been updated.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        internal bool IsParentUpdated(WorkflowContext workflowContext)
        {
            // An empty parent id and the NONE marker both mean there is no parent to have been
            // refreshed.
            if (ParentId.IsNullOrWhiteSpace() || ParentId == FlowControl.NoneId)
            {
                return false;
            }

            return workflowContext.GetRunOptions().GetParentsIds().SafeContains(this.ParentId, false);
        }

        /// <summary>
        /// Update control data.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <returns>The workflow response</returns>
        internal IWorkflowResponse InternalUpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            // When auto refresh is off, the override is never called and the call is still
            // reported as succeeded and handled.
            if (DisableAutoRefresh)
            {
                return new WorkflowResponse() { Succeeded = true, Handled = true };
            }

            var response = UpdateAndRefresh(workflowContext);
            // The control is queued for a platform refresh only when the override succeeded, did
            // not reload the form and did not handle the refresh itself.
            if (response.Succeeded && !response.ReloadCurrentForm && !response.Handled)
            {
                PostUpdateAndRefreshSucceeded(workflowContext);
            }

            return response;
        }

        /// <summary>
        /// Registers the control to refresh after a successful update.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        internal void PostUpdateAndRefreshSucceeded(WorkflowContext workflowContext)
        {
            // Platforms without control-level updates refresh some other way, so nothing is
            // queued.
            if (!WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate())
            {
                return;
            }

            // On ajoute le screen, si pas déjà updaté par un de ses parents
            if (this.IsParentUpdated(workflowContext))
            {
                // The parent's refresh already covers this control, so queuing it again would
                // redraw twice.
                return;
            }

            // Update the control
            workflowContext.GetRunOptions().GetParentsIds().Add(ForControl == null ? Id : ParentId);
        }

        /// <summary>
        /// Fills the and execute from user interface.
        /// </summary>
        /// <param name="fillContext">if set to <c>true</c> [fill context].</param>
        /// <param name="action">The action.</param>
        /// <param name="fillDataContext">The fill data context.</param>
        internal void FillAndExecuteFromUserInterface(bool fillContext, string action, FillDataContext fillDataContext)
        {
            this.FillAndExecuteFromUserInterface(fillContext, action, fillDataContext, this.DataSource);
        }

        /// <summary>
        /// Fills the and execute from user interface.
        /// </summary>
        /// <param name="fillContext">if set to <c>true</c> [fill context].</param>
        /// <param name="action">The action.</param>
        /// <param name="fillDataContext">The fill data context.</param>
        /// <param name="dataSource">The data source.</param>
        internal void FillAndExecuteFromUserInterface(bool fillContext, string action, FillDataContext fillDataContext, object dataSource)
        {
            if (fillContext)
            {
                var fillResponse = FillData(fillDataContext);

                // A failed fill stops the action; user errors and handled failures are not logged
                // again.
                if (!fillResponse.Succeeded)
                {
                    if (!fillResponse.IsUserError && !fillResponse.Handled)
                    {
                        fillResponse.LogAsError(fillDataContext);
                    }

                    return;
                }
            }

            // The data source is placed in the busy state before the action runs, so the action
            // sees the source it was started with.
            var busyState = new WorkflowStates.BusyState(fillDataContext.GetVariableBag());
            busyState.SetDataSource(dataSource);
            WorkflowStates.ExecuteAction(action, this.AutoWaitScreen, this, fillDataContext, busyState);
        }

        /// <summary>
        /// Gets the control visibility
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsDisplayable(WorkflowContext workflowContext)
        {
            // Without an OnBeforeLoad expression a control is always displayable.
            if (OnBeforeLoad.IsNullOrWhiteSpace())
            {
                return true;
            }

            object dataSource = this.DataSource;
            if (dataSource == null)
            {
                // A control with no data source of its own is evaluated against its form's data
                // source.
                if (workflowContext.Screen.Form != null)
                {
                    dataSource = workflowContext.Screen.Form.DataSource;
                }
            }

            return WorkflowStates.ResolveResponse(OnBeforeLoad, dataSource, workflowContext);
        }

        /// <summary>
        /// Clears the data source.
        /// </summary>
        internal void ClearDataSource()
        {
            // Returning early when the source is already null also stops the walk into children;
            // their sources are only cleared below a parent that had one.
            if (DataSource == null)
            {
                return;
            }

            DataSource = null;
            if (!(this is IGraphicalContainer graph))
            {
                return;
            }

            if (graph.Contenu.IsCollectionNullOrEmpty())
            {
                return;
            }

            for (int i = 0; i < graph.Contenu.SafeListCount(); i++)
            {
                graph.Contenu[i].ClearDataSource();
            }
        }

        #endregion Private processing

        #region Public

        /// <summary>
        /// To string
        /// </summary>
        public override string ToString()
        {
            // The developer hint, when set, replaces the type name so debugger views and logs are
            // easier to read.
            return DeveloperHint.IsNullOrWhiteSpace() ? ReflectionExtensions.GetRuntimeType(this).Name : DeveloperHint;
        }

        /// <summary>
        /// Dettaches the specified workflow context.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        protected void Dettach(WorkflowContext workflowContext)
        {
            // This overload always forces removal from the screen's control table.
            Dettach(new DettachParameters(workflowContext) { ForceRemove = true } );
        }
        /// <summary>
        /// Dettaches the specified workflow context.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <param name="forceRemove">if set to <c>true</c> [force remove].</param>
        internal virtual void InternalDettach(WorkflowContext workflowContext, bool forceRemove)
        {
            Stopwatch stopwatch = null;
            // Timing is measured only when the diagnostic option is on, so normal runs pay no
            // cost.
            if (workflowContext.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
            {
                stopwatch = new Stopwatch();
                stopwatch.Start();
            }

            try
            {
                if (!OnUnload.IsNullOrWhiteSpace())
                {
                    // The unload handler runs before detaching, while the control and its data
                    // source can still be reached.
                    var r = WorkflowEngine.Exec(OnUnload, workflowContext, DataSource);
                    // A handler that asks to suspend is logged as an error, since detaching cannot
                    // wait; the detach continues anyway.
                    if (r.SuspendProcess)
                    {
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, LocaleContents.WorkflowProcessShouldNotSuspendHere, ReflectionExtensions.GetRuntimeType(this).Name, OnUnload), true, workflowContext);
                    }

                    if (!r.Succeeded && !r.IsNetworkError && !r.IsUserError && !r.Handled)
                    {
                        r.LogAsError(workflowContext);
                    }
                }

                // The attached state is read before Dettach, which may clear the root control.
                bool wasAttached = RootControl != null;

                Dettach(new DettachParameters(workflowContext) { ForceRemove = forceRemove });
                // A conditional stack panel that is still attached stays registered unless removal
                // is forced; every other control with an id is unregistered.
                if ((!(this is ConditionalStackPanelAbstract && RootControl != null) || forceRemove) && !Id.IsNullOrWhiteSpace() && workflowContext != null)
                {
                    Screen.Controls.TryRemove(Id, out FlowControl _);
                }

                if (wasAttached)
                {
                    try
                    {
                        if (this is IGraphicalContainer container)
                        {
                            // Children are detached only when this control had been attached;
                            // their failure is logged and does not undo the parent's detach.
                            GenericContainerExtensions.DetachChildren(container, workflowContext, true);
                        }
                    }
                    catch (Exception e)
                    {
                        LoggingTools.LogError(LocaleContents.GenericDettachmentFailure, e, false, workflowContext);
                    }
                }

            }
            finally
            {
                if (stopwatch != null)
                {
                    stopwatch.Stop();
                    // Detaches longer than 150 ms are written to the debug log, naming the form
                    // and control type.
                    if (stopwatch.ElapsedMilliseconds > 150L)
                    {
                        string s = String.Format(CultureInfo.InvariantCulture, LocaleContents.StopwatchTime_DettachWarning, workflowContext.Screen.RegularFormName, ReflectionExtensions.GetRuntimeType(this).Name);
                        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, LocaleContents.StopwatchTime_TimeWarning, s, stopwatch.ElapsedMilliseconds), workflowContext);
                    }
                }
            }
        }

        /// <summary>
        /// Control value changed.
        /// </summary>
        /// <param name="currentValue">New control value</param>
        /// <returns>The async task</returns>
        public virtual void UpdateCurrentValue(object currentValue)
        {
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, LocaleContents.UpdateCurrentValueNotSupported, ReflectionExtensions.GetRuntimeType(this).Name));
        }

        /// <summary>
        /// Adds the temporary file.
        /// </summary>
        /// <param name="path">The path.</param>
        protected void AddTemporaryFile(string path)
        {
            this.Screen.AddTemporaryFile(path);
        }

        /// <summary>
        /// Attaches the specified workflow context.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <returns></returns>
        internal virtual IWorkflowResponse InternalAttach(AttachParameters workflowContext)
        {
            Stopwatch stopwatch = null;
            if (workflowContext.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
            {
                stopwatch = new Stopwatch();
                stopwatch.Start();
            }

            try
            {
                // Flags are reset and the control is registered on the screen before the subclass
                // attaches, so the control can be looked up by id during its own attach.
                ResetInternalFlagsBeforeAttach(workflowContext);
                var x = Attach(workflowContext);
                return x;
            }
            finally
            {
                if (stopwatch != null)
                {
                    stopwatch.Stop();
                    // Iterator-based controls may take up to 2000 ms before being logged; all
                    // others are logged above 300 ms.
                    if (stopwatch.ElapsedMilliseconds > (this is IteratorBasedControlAbstract ? 2000 : 300))
                    {
                        string s = String.Format(CultureInfo.InvariantCulture, LocaleContents.StopwatchTime_AttachWarning, workflowContext.Screen.RegularFormName, ReflectionExtensions.GetRuntimeType(this).Name);
                        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, LocaleContents.StopwatchTime_TimeWarning, s, stopwatch.ElapsedMilliseconds), workflowContext);
                    }
                }
            }
        }

        /// <summary>
        /// Loading method
        /// </summary>
        /// <returns></returns>
        public virtual IWorkflowResponse OnLoading()
        {
            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Gets the name of the user friendly input for workflow algorithms.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <returns>The user friendly input name</returns>
        protected internal string GetUserFriendlyInputName(WorkflowContext workflowContext)
        {
            return GetUserFriendlyInputName(workflowContext, null);
        }

        /// <summary>
        /// Gets the name of the user friendly input for workflow algorithms.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <param name="fallback">The fallback.</param>
        /// <returns>The user friendly input name</returns>
        protected internal string GetUserFriendlyInputName(WorkflowContext workflowContext, string fallback)
        {
            if (this is IUserInputControl i)
            {
                // A display name wins over the label text, the placeholder description and the
                // element type, in that order.
                if (!i.DisplayName.IsNullOrWhiteSpace())
                {
                    return WorkflowEngine.ReplaceTagsInternal(workflowContext, i.DisplayName, DataSource);
                }

                if (i.ForControl is LabelAbstract label)
                {
                    IWorkflowResponse<string> strResp = label.GetTextToDisplay(workflowContext);
                    // A failed label text read is logged but does not stop the lookup; an empty
                    // result moves on to the next source.
                    if (!strResp.Succeeded)
                    {
                        strResp.LogAsError(workflowContext);
                    }

                    if (!strResp.Data.IsNullOrWhiteSpace())
                    {
                        return strResp.Data;
                    }
                }
            }

            if (this is IPlaceHolderControl placeHolder && !placeHolder.Description.IsNullOrWhiteSpace())
            {
                return WorkflowEngine.ReplaceTagsInternal(workflowContext, placeHolder.Description, DataSource);
            }

            if (this is IXmlAttributedSettings proxy)
            {
                ElementMetierEnum type = BusinessObjectHelper.GetDefaultProxiedElementType(proxy, DataSource, workflowContext);
                // An unknown element type gives no name, so the fallback is returned.
                if (type != ElementMetierEnum.NonDefini)
                {
                    return EmbeddedLocalization.LocalizeElementType(type, workflowContext);
                }
            }

            return fallback;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is inside burger menu.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is inside burger menu; otherwise, <c>false</c>.
        /// </value>
        [JsonIgnore]
        [XmlIgnore]
        [WorkflowControlPropertyWriteAccess(false)]
        public bool IsInsideBurgerMenu => this.ParentForm == null ? false : this.ParentForm == this.Engine.GetMenuForm(this.CreateWorkflowContext());

        /// <summary>
        /// Contains slidable controls
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [WorkflowControlPropertyWriteAccess(false)]
        public virtual bool ContainsSlidableControl => false;

        #endregion Public

        #region Internal flags
        /// <summary>
        /// Resets all internal flags before an attachment
        /// </summary>
        [DebuggerHidden]
        internal virtual void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
        {
            // The screen is reset on every attach because the same instance can be attached to
            // another screen.
            ScreenId = workflowContext.GetScreenCode();
            if (!_initialized)
            {
                Initialize(workflowContext, IsInTemplate);
            }

            if (Id != null)
            {
                // Registering by id replaces any earlier control under the same id on this screen.
                Screen.Controls.AddOrUpdate(Id, this, (unused1, unused2) => this);
            }

            // Enabling starts over at true on each attach and any forced state is dropped, so
            // ActiveStateHandling works it out again.
            ControlEnabled = true;
            forcedEnableState = null;
        }


        #endregion Internal flags

        #region Focus & Active

        /// <summary>
        /// Replaces the focus.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        internal void SetFocusHandling(WorkflowContext workflowContext)
        {
            // A hidden or disabled control never takes focus and is not queued as focusable.
            if (!ControlVisible || !ControlEnabled)
            {
                return;
            }

            this.SetFocus(workflowContext);
            if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate())
            {
                workflowContext.GetRunOptions().AddFocusableControlId(this.Id);
            }
        }

        /// <summary>
        /// Replaces the enabled.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <param name="forcedState">The forced state. Nullable.</param>
        internal void ActiveStateHandling(WorkflowContext workflowContext, FlowBoolean forcedState)
        {
            // A forced state stays in effect until the next attach clears it; passing null keeps
            // an earlier forced state.
            if (forcedState != null)
            {
                forcedEnableState = forcedState;
            }

            // Hidden controls keep their current enabled state and are not changed.
            if (!this.ControlVisible)
            {
                return;
            }

            // Active l'élément ou le désactive en fonction du retour du gestionnaire, par défaut, l'élément est actif.
            FlowBoolean enabledStatus = forcedEnableState ?? (FlowBoolean)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Enabled, this.DataSource) ?? this.ControlEnabled;

            // Interaction uniquement si on a réellement un changement sur l'état d'activation
            bool hasChange = enabledStatus != this.ControlEnabled;

            // Status mis à jour
            if (hasChange)
            {
                ControlEnabled = enabledStatus;
                this.SetActiveState(enabledStatus, workflowContext);
                if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate())
                {
                    // On ajoute le screen, si pas déjà updaté par un de ses parents
                    if (this.IsParentUpdated(workflowContext))
                    {
                        /* RIEN */
                    }
                    else
                    {
                        // Update the control
                        workflowContext.GetRunOptions().GetParentsIds().Add(this.Id);
                    }
                }
            }
        }
        #endregion Focus & Active

        #region Internal Fields
        /// <summary>
        /// Get the value substitute mode
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [WorkflowControlPropertyWriteAccess(false)]
        internal bool IsInTemplate { get => _isInTemplate; set => _isInTemplate = value; }
        #endregion Internal Fields
    }
    #endregion class
}
