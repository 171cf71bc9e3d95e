using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls
{
    public abstract class ListBoxAbstract : IteratorBasedControlAbstract, ISlidableControl, ISizableControl, IXmlAttributedSettings, IGraphicalListInput, IOptionalValueControl, IHeightControl, IDropDownListControl
    {
        [XmlArray]
        [XmlArrayItem("Item")]
        public List<ListBoxItem> Items { get; set; }

        public class ListBoxItem : IIconControl
        {
            [XmlAttribute]
            public string Value { get; set; }

            [XmlAttribute]
            public string Label { get; set; }

            [XmlAttribute]
            public string IsSelected { get; set; }

            [JsonIgnore]
            [XmlIgnore]
            public bool IsIconStatic
            {
                // Icons of list entries are always resolved per row, never as a single static
                // icon.
                get { return false; }
            }

            public string GetComputedStaticIconId(WorkflowContext workflowContext)
            {
                return null;
            }

            [XmlAttribute]
            [DefaultValue(EmbeddedMediasEnum.Aucun)]
            public EmbeddedMediasEnum IconResource { get; set; }

            [XmlAttribute]
            public string IconDataSourcePath { get; set; }

            [XmlAttribute]
            public string IconPath { get; set; }

            [DefaultValue(AlignementHorizontalEnum.Gauche)]
            [XmlAttribute]
            public AlignementHorizontalEnum HorizontalIconAlignment { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool AutoSizeIcon { get; set; }

            [XmlIgnore]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JsonIgnore]
            public int ComputedIconColor { get; set; }

            [XmlAttribute]
            public string IconColor { get; set; }

            public ListBoxItem()
            {
                IconResource = EmbeddedMediasEnum.Aucun;
            }

            /// <summary>
            /// These catch-all fields hold elements and attributes that no longer map to a
            /// property, so reading old XML does not fail.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlAnyElement]
            public object[] depreacatedFields;

            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlAnyAttribute]
            public System.Xml.XmlAttribute[] depreacatedAttributes;
        }

        protected abstract string GetSelectedValue();

        protected ListBoxAbstract()
        {
            // This matches the DefaultValue(11) on TailleTexte, so a value of 11 is not written to
            // XML.
            TailleTexte = 11;
            Items = new List<ListBoxItem>();
        }

        internal override FlowControl CloneControl(object dataSource, string screenId, bool isVirtualControl)
        {
            // The base clone does not copy Items, so each entry is copied property by property
            // into a fresh instance. This prevents the clone and the template from sharing
            // ListBoxItem objects.
            var toReturn = (ListBoxAbstract)base.CloneControl(dataSource, screenId, isVirtualControl);
            var itemTypeHandle = ReflectionExtensions.GetTypeHandle(typeof(ListBoxItem));
            foreach (var item in Items)
            {
                var newItem = (ListBoxItem)ReflectionExtensions.FastCreateInstance(itemTypeHandle);
                ReflectionExtensions.CopyPropertiesSafely(item, itemTypeHandle, newItem, null);
                toReturn.Items.Add(newItem);
            }
            return toReturn;
        }

        internal override bool IsDisplayable(WorkflowContext workflowContext)
        {
            // The base displayability check runs only when a view model is selected for display;
            // otherwise the control is hidden.
            if (this.IsViewModelSelectedForDisplay(workflowContext))
            {
                return base.IsDisplayable(workflowContext);
            }
            return false;
        }

        protected IList<ListItemViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException("workflowContext");
            }
#if OTHER_VERSION // no screen root folder in this version
            this.AppendScreenRootFolder();
#endif

            var workflowContextClosure = workflowContext;

            var toReturn = Items.SafeConvertAll(item =>
            {
                var isSelected = false;
                if (!item.IsSelected.IsNullOrWhiteSpace())
                {
                    var svm = new SimpleValueViewModel(WorkflowEngine.ReplaceTagsInternal(workflowContext, item.Value, DataSource), workflowContext);
                    ViewModelBase.SetViewModelFlags(workflowContext, svm, DataSource);
                    // IsSelected is tag-replaced against a view model wrapping the item's own
                    // resolved Value, so the expression can test that value. An empty or
                    // whitespace IsSelected means not selected, and an unparsable result falls
                    // back to false.
                    isSelected = (bool)FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(workflowContext, item.IsSelected, svm), false);
                }
                return new ListItemViewModel(item.Label, item.Value, workflowContextClosure)
                {
                    IsSelected = isSelected,
                    IconPath = item.IconPath,
                    IconResource = item.IconResource,
                    AutoSizeIcon = item.AutoSizeIcon,
                    HorizontalIconAlignment = item.HorizontalIconAlignment,
                    IconColor = WorkflowEngine.ReplaceTagsInternal(workflowContext, item.IconColor, item).HtmlToArgb(workflowContext, workflowContext.Engine.Theme.DefaultHtmlColorForColorsControl),
                };
            });
            // Data-bound rows are appended after the fixed Items, so fixed entries always come
            // first. A failed iteration is only logged, and the rows added before the failure are
            // kept.
            if (IteratorSource != IterateurSourceEnum.NonDefini || !Source.IsNullOrWhiteSpace() || !OnGetItems.IsNullOrWhiteSpace())
            {
                var doIterationResponse = Foreach.IterateSourceItems(workflowContext, this, DataSource, (item, totalItems) =>
                {
                    // An empty ItemIsSelectedPath marks every bound row as not selected. An empty
                    // ItemLabelPath reuses the resolved value as the label.
                    var isSelected = !ItemIsSelectedPath.IsNullOrWhiteSpace() && (bool)FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(workflowContext, ItemIsSelectedPath, item), false);
                    var value = WorkflowEngine.ReplaceTagsInternal(workflowContext, ItemValuePath, item);
                    var label = ItemLabelPath.IsNullOrWhiteSpace() ? value : WorkflowEngine.ReplaceTagsInternal(workflowContext, ItemLabelPath, item);
                    toReturn.Add(new ListItemViewModel(label, value, workflowContext)
                    {
                        IsSelected = isSelected
                    });
                    return new WorkflowResponse { Succeeded = true };
                });
                if (!doIterationResponse.Succeeded)
                {
                    doIterationResponse.LogAsError(workflowContext);
                }
            }

            // A non-mandatory list gets a leading blank entry with a null value, so the user can
            // pick nothing. It is skipped when any entry already has a null value, so at most one
            // such entry is added. Mandatory lists never get it.
            if (ComputedMandatory) { }
            else if (toReturn.All(item => item.Value != null))
            {
                toReturn.Insert(0, new ListItemViewModel(string.Empty, null, workflowContext));
            }
            ViewModelBase.SetViewModelsFlags(workflowContext, toReturn, DataSource);

            // lastCount and ViewModels are replaced on every call; DoSelectedItemChanged looks up
            // the chosen value in this latest list.
            this.lastCount = toReturn.Count;
            ViewModels = toReturn;
            return toReturn;
        }

        private IWorkflowResponse MandatoryInputMissingHandling(WorkflowContext workflowContext)
        {
            var toReturn = ShowDialog.ShowErrorDialog(workflowContext,
                string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    EmbeddedLocalization.GetTranslation(BuiltinResources.Error_EmptyMandatoryInput, workflowContext),
                    Description.IsNullOrWhiteSpace() ? EmbeddedLocalization.GetEnumTranslation(EnumTools<ElementMetierEnum>.Convert(BusinessObjectValue), workflowContext) : WorkflowEngine.ReplaceTagsInternal(workflowContext, Description, DataSource)));
            return toReturn;
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            // Only the first view model counts. It may be a ListItemViewModel or a plain string;
            // any other type gives a null value, as does a null or empty list.
            var value = viewModels.IsListNullOrEmpty() ? null : (viewModels[0] is ListItemViewModel itemViewModel ? itemViewModel.ValueAsString : (viewModels[0] as string));

            // When mandatory, a null, empty or whitespace value shows the error dialog and writes
            // nothing to business data.
            if (ComputedMandatory && value.IsNullOrWhiteSpace())
            {
                return MandatoryInputMissingHandling(workflowContext);
            }
            return new Actions.Set
            {
                BusinessObject = this.GetBusinessObject(workflowContext),
                Value = value,
                ReplaceTags = RemplacerLesTags,
                DataSource = DataSource,
                OnFormatError = OnControlValueFormatError,
                OnValueSetted = OnControlValueValidated,
                AppendValueInList = AppendBusinessObjectValues,
            }.Do(workflowContext);
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // A hidden control reports success without writing, so a stale or absent selection
            // never blocks or changes business data.
            if (!ControlVisible)
            {
                return new WorkflowResponse { Succeeded = true };
            }
            return FillData(workflowContext, new List<string> { GetSelectedValue() });
        }

        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            if (controlEventType == ControlEventTypeEnum.SelectedItemChanged)
            {
                return DoSelectedItemChanged(parameter as string, workflowContext);
            }
            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        protected internal WorkflowStateChangeResult DoSelectedItemChanged()
        {
            return DoSelectedItemChanged(this.GetSelectedValue(), CreateWorkflowContext());
        }

        private WorkflowStateChangeResult DoSelectedItemChanged(string itemValue, WorkflowContext workflowContext)
        {
            // Nothing runs when the control is disabled, when no action is configured, or when no
            // rows have been built yet.
            if (!ControlEnabled || (OnSelectedItemChanged.IsNullOrWhiteSpace() || ViewModels.IsListNullOrEmpty()))
            {
                return new WorkflowStateChangeResult(null);
            }

            ListItemViewModel item = null;
            foreach (ListItemViewModel curItem in ViewModels)
            {
                // Values are compared with ordinal string equality. If several rows share a value,
                // the first one wins.
                if (curItem.ValueAsString == itemValue)
                {
                    item = curItem;
                    break;
                }
            }
            if (item == null)
            {
                // A null value with no matching row stands for "no selection", so a placeholder
                // item is handed to the action. Any other unknown value is logged and ignored.
                if (itemValue == null)
                {
                    item = new ListItemViewModel(null, null, true, workflowContext);
                }
                else
                {
                    LoggingTools.LogError(string.Format("Incorrect selection: '{0}'.", itemValue), false, workflowContext);
                    return new WorkflowStateChangeResult(null);
                }
            }

            if (workflowContext.Engine.TestingHook != null)
            {
                workflowContext.Engine.TestingHook.ControlEvent(ControlEventTypeEnum.SelectedItemChanged, Id, item);
            }

            // Sender must be set before the action runs so that it can find the control that
            // raised the event.
            workflowContext.Sender = this;
            try
            {
                var busyState = new WorkflowStates.BusyState(null);
                // The chosen item is pushed onto the busy state so that the action can read it as
                // the current view model.
                busyState.PushViewModel(item);
                WorkflowStates.DoAction(OnSelectedItemChanged, AutoWaitScreen, this, workflowContext, busyState);
                return new WorkflowStateChangeResult(workflowContext);
            }
            catch (Exception ex) when (!ex.IsAbortException())
            {
                LoggingTools.LogError("Error while executing action", ex, true, workflowContext);
                ShowDialog.ShowErrorMessage(workflowContext, ex.Message);
                return new WorkflowStateChangeResult(workflowContext);
            }
        }

        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // Configuration checks run before the mandatory-attribute check and the base checks.
            // The first failing check is the one reported.
            if (ComputedUseDropDownList && this.Virtualize)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Virtualization mode is not compartible with DropDownList" };
            }
            // Bound rows need a value path. Without it every row would resolve to the same
            // tag-replaced value, and the selection could not be told apart.
            if (IteratorSource != IterateurSourceEnum.NonDefini && ItemValuePath.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "ItemValuePath is mandatory when IteratorSource is defined" };
            }
            var toReturn = this.CheckMandatoryAttributes();
            if (!toReturn.Succeeded)
            {
                return toReturn;
            }

            return base.Check(workflowContext);
        }

        #region ISlidableControl
        [XmlIgnore]
        [JsonIgnore]
        public ElementMetierEnum BusinessObject
        {
            get { return this.GetBusinessObject(CreateWorkflowContext()); }
        }
        #endregion

        [XmlAttribute]
        public string BusinessObjectValue { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowScrollbar { get; set; }

        #region ISizableControl
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string Mandatory { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public bool ComputedMandatory
        {
            // Mandatory defaults to true when it is empty or unparsable. Without an engine, the
            // raw string is parsed without tag replacement.
            get { return (bool)FlowBoolean.FromString((Engine == null ? Mandatory : WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), Mandatory, DataSource)), true); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // The attribute is omitted from XML when it is blank or equals the base default, which
            // keeps saved definitions minimal.
            return !Mandatory.IsNullOrWhiteSpace() && Mandatory != IteratorBasedControlAbstract.DefaultMandatoryValue;
        }

        [XmlAttribute]
        [DefaultValue(11)]
        public int TailleTexte { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool RemplacerLesTags { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
        #endregion

        #region IGraphicalListInput
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendBusinessObjectValues { get; set; }

        [XmlAttribute]
        public string OnControlValueValidated { get; set; }

        [XmlAttribute]
        public string OnControlValueFormatError { get; set; }
        #endregion

        #region IteratorBasedControlAbstract
        [XmlAttribute]
        public string ItemValuePath { get; set; }

        [XmlAttribute]
        public string ItemLabelPath { get; set; }

        [XmlAttribute]
        public string ItemIsSelectedPath { get; set; }
        #endregion

        #region IHeightControl
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string FixedHeight { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedFixedHeight
        {
            // The value is tag-replaced on every read, so it can follow data changes. A null
            // result means no fixed height.
            get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string HeightPercent { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedHeightPercent
        {
            get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource); }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight { get; set; }
        #endregion

        #region IDropDownListControl
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string UseDropDownList { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool ComputedUseDropDownList
        {
            // UseDropDownList defaults to false, and it is parsed the same way as Mandatory.
            get { return (bool)FlowBoolean.FromString((Engine == null ? UseDropDownList : WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), UseDropDownList, DataSource)), false); }
        }
        #endregion

        [XmlAttribute]
        public string OnSelectedItemChanged { get; set; }
    }
}
