namespace TorreRix.Engine.Actions.DispatchMobile
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    using TorreRix.Engine.Core.Interfaces;
    using WorkflowEngine = TorreRix.Engine.WorkflowEngine;

    /// <summary>
    /// The download sms templates.
    /// </summary>
    [XmlRoot("DownloadSmsTemplates", Namespace = "", IsNullable = false)]
    public sealed class DownloadSmsTemplates : ProcessAction
    {
        /// <summary>
        /// Gets or sets a value indicating whether auto wait screen is enabled or not.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }
    }
}
