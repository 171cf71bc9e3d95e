/*
 * A list-box control for chat conversations that writes the selected conversation into the current
 * workflow frame, either on click or when the workflow fills data. A click arrives through
 * CallControlEvent and goes to DoClick. DoClick builds a FillDataContext with this control as
 * sender and passes the click settings and the resolved click data source to
 * FillAndExecuteFromUserInterface. FillData without a list asks the subclass for the selection
 * through GetSelectedConversation and wraps it in a one-item list. Mandatory, FixedHeight and
 * HeightPercent are stored as strings, and their tags are resolved each time the matching Computed
 * property is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class InstantMessagingContactListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, IGraphicalListInput, IOptionalValueControl, IHeightControl, IClickable
    {
        /// <summary>
        /// Only the private setter of ViewModels assigns this field.
        /// </summary>
        private IList viewModels;

        [XmlIgnore]
        [JsonIgnore]
        public IList ViewModels
        {
            get { return viewModels; }
            private set { viewModels = value; }
        }

        /// <summary>
        /// Backing fields for the settings below; the string settings may contain tags that are
        /// resolved only when the Computed properties are read.
        /// </summary>
        private string _dataSourcePathOnClick;
        private string _mandatory;
        private string _onClick;
        private bool _remplirObjetMetierAuClick;
        private bool _showScrollbar;
        private string _fixedHeight;
        private string _heightPercent;
        private bool _autoHeight;

        /// <summary>
        /// Returns the conversation selected in the concrete control; FillData puts the result,
        /// even when null, into a one-item list.
        /// </summary>
        protected abstract ViewModel GetSelectedConversation();

        protected InstantMessagingContactListBoxAbstract()
        {
            // Matches DefaultValue(true) on the property, so a deserialized control with no
            // RemplirObjetMetierAuClick attribute keeps true.
            RemplirObjetMetierAuClick = true;
        }

        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType,
            object parameter, WorkflowContext workflowContext)
        {
            // Only Click is handled here; every other event, double click included, goes to the
            // base class.
            if (controlEventType == ControlEventTypeEnum.Click)
                return DoClick();

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        public WorkflowStateChangeResult DoClick()
        {
            var workflowContext = new FillDataContext(CreateWorkflowContext()) {Sender = this};

            // The OnClick action gets the data source narrowed by DataSourcePathOnClick, and
            // RemplirObjetMetierAuClick is passed as the fill flag.
            FillAndExecuteFromUserInterface(this.RemplirObjetMetierAuClick, this.OnClick, workflowContext, GetDataSourceOnClick(workflowContext));

            // Wraps the same context that the fill and action worked on, so their changes are part
            // of the result.
            return new WorkflowStateChangeResult(workflowContext);
        }

        public WorkflowStateChangeResult DoDoubleClick()
        {
            // Double click is not supported by this control and always throws.
            throw new NotSupportedException();
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            // Only the first item counts: a null or empty list, or a first item that is not a
            // ViewModel, means no selection.
            var selectedConversation = viewModels.IsListNullOrEmpty()
                                           ? null
                                           : viewModels[0] as ViewModel;

            // When DisableInputValidity is set, a missing mandatory selection passes and the frame
            // gets false and null below.
            if (this.ComputedMandatory && selectedConversation == null && !workflowContext.DisableInputValidity)
            {
                return ShowDialog.ShowErrorDialog(workflowContext,
                                            EmbeddedLocalization.GetTranslation("ErreurControleConversationSelectionnee", workflowContext));
            }

            // Example: a selection whose IsUserContact is false stores true; a user contact or no
            // selection stores false.
            workflowContext.GetCurrentFrame().SetStructValue(ElementMetierEnum.ChatVersIndividu,
                                                                  selectedConversation != null && !selectedConversation.IsUserContact);

            // Stores the contact id, or null when nothing is selected.
            workflowContext.GetCurrentFrame().SetNullableValue(ElementMetierEnum.IdDestinataireChat,
                                                                  selectedConversation == null ? (int?)null : selectedConversation.ContactId);

            return new WorkflowResponse {Succeeded = true};
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            if (workflowContext == null)
                throw new ArgumentNullException(nameof(workflowContext));

            // A hidden control succeeds without writing any frame value.
            if (!this.ControlVisible)
                return new WorkflowResponse {Succeeded = true};

            // A null selection still gives a one-item list, which the overload above reads as no
            // selection because the cast yields null.
            return FillData(workflowContext, new List<ViewModel> {GetSelectedConversation()});
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DataSourcePathOnClick
        {
            get { return _dataSourcePathOnClick; }
            set { _dataSourcePathOnClick = value; }
        }

        private object GetDataSourceOnClick(WorkflowContext workflowContext)
        {
            // A blank path uses the whole DataSource; otherwise the path is resolved relative to
            // it.
            return DataSourcePathOnClick.IsNullOrWhiteSpace()
                       ? DataSource
                       : DelimiterTables.ResolvePath(this.DataSource, DataSourcePathOnClick, workflowContext);
        }

        [JsonIgnore]
        [XmlIgnore]
        public ElementMetierEnum BusinessObject
        {
            // Fixed value, independent of any state of the control.
            get { return ElementMetierEnum.IdDestinataireChat; }
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Mandatory
        {
            get { return _mandatory; }
            set { _mandatory = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Written out only when set to something other than blank or FlowBoolean.False, so a
            // false setting is omitted.
            return !Mandatory.IsNullOrWhiteSpace()
                   && Mandatory != FlowBoolean.False;
        }

        [JsonIgnore]
        [XmlIgnore]
        public bool ComputedMandatory
        {
            get
            {
                // Without an Engine the raw string is parsed as is, with no tag replacement.
                var value = this.Engine == null
                                ? Mandatory
                                : WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(),
                                                             Mandatory,
                                                             this.DataSource);
                // The second argument of FromString is passed as false; an empty Mandatory
                // therefore resolves through that value.
                return (bool)FlowBoolean.FromString(value, false);
            }
        }

        [XmlAttribute]
        public string OnClick
        {
            get { return _onClick; }
            set { _onClick = value; }
        }

        private string _onDoubleClick;

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OnDoubleClick
        {
            get { return _onDoubleClick; }
            set { _onDoubleClick = value; }
        }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool RemplirObjetMetierAuClick
        {
            get { return _remplirObjetMetierAuClick; }
            set { _remplirObjetMetierAuClick = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowScrollbar
        {
            get { return _showScrollbar; }
            set { _showScrollbar = value; }
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight
        {
            get { return _fixedHeight; }
            set { _fixedHeight = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedFixedHeight
        {
            // Tags in FixedHeight are resolved on every read and converted through FlowNumeric to
            // a nullable int; unlike ComputedMandatory there is no Engine check.
            get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.FixedHeight, DataSource); }
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent
        {
            get { return _heightPercent; }
            set { _heightPercent = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedHeightPercent
        {
            // Resolved the same way as ComputedFixedHeight, from HeightPercent.
            get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.HeightPercent, DataSource); }
        }

        /// <summary>
        /// Excluded from both XML and JSON, so it keeps its default of false after deserialization.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public bool AutoHeight
        {
            get { return _autoHeight; }
            set { _autoHeight = value; }
        }

        /// <summary>
        /// Conversation view model bound to the control that created it; the internal constructor
        /// limits creation to this assembly.
        /// </summary>
        public sealed class ViewModel : ConversationViewModel
        {
            internal ViewModel(InstantMessagingContactListBoxAbstract control, ChatConversation conversation, int contactId, bool isUser, WorkflowContext workflowContext)
                : base(conversation, contactId, isUser, workflowContext)
            {
                Control = control;
            }

            /// <summary>
            /// Set once in the constructor; the private setter keeps outside code from rebinding
            /// it.
            /// </summary>
            internal InstantMessagingContactListBoxAbstract Control { get; private set; }
        }
    }
}
