/*
 * Shows a popup through the platform layer. When AlertingMission is set, it instead hands off to a
 * DispatchMobile.ShowNewTransportPopup built from its own attributes. The virtual Get methods
 * resolve the tags in OnClick, Text and Title against the DataSource for code that reads this
 * action, and GetId returns null unless overridden.
 */
namespace TorreRix.Engine.Actions
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml.Serialization;

    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Interfaces;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ShowPopup : ProcessAction, IScreenAction
    {
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string Text { get; set; }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string Title { get; set; }

        /// <summary>
        /// Serialized under the XML attribute name "IdOt".
        /// </summary>
        [XmlAttribute("IdOt"), EditorBrowsable(EditorBrowsableState.Never)]
        public string TransportIds { get; set; }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public bool AlertingMission { get; set; }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string ActionPopupNouvelleMission { get; set; }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string OnClick { get; set; }

        public virtual string GetAction(WorkflowContext workflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.OnClick, this.DataSource);
        }

        public virtual string GetContents(WorkflowContext workflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Text, this.DataSource);
        }

        public virtual string GetTitle(WorkflowContext workflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Title, this.DataSource);
        }

        public virtual int? GetId()
        {
            return default(int?);
        }
        
        internal override IWorkflowResponse RunCore(WorkflowContext a)
        {
            if (this.AlertingMission)
            {
                // ActionPopupNouvelleMission becomes OnNotificationClick. Shared action attributes
                // are copied across, and the delegate's Do result becomes this action's result.
                var s = new DispatchMobile.ShowNewTransportPopup();
                s.Text = this.Text;
                s.Title = this.Title;
                s.TransportIds = this.TransportIds;
                s.OnNotificationClick = this.ActionPopupNouvelleMission;
                ProcessAction t = s;
                Instruction.CopyProcessActionAttributes(this, t, true);

                return t.Do(a);
            }

            // Either diagnostic flag enables the log; the text is resolved an extra time just for
            // the message.
            if (a.Engine.Options.Diagnostic.DebuggerPopup || a.Engine.Options.Diagnostic.DebugNotifications)
            {
                LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Popup WorkflowEngine.PlatformSpecific.DisplayPopup (Text=[{0}])", this.GetContents(a)), a);
            }

            // Passes the action itself, giving the platform access to the Get methods above.
            return WorkflowEngine.PlatformSpecific.DisplayPopup(this, a);
        }
    }
}
