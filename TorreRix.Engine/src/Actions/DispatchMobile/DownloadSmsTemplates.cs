namespace TorreRix.Engine.Actions.DispatchMobile
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    using TorreRix.Engine.Core.Interfaces;
    using System;
    using TorreRix.Engine.API.DispatchMobile.Request;
    using TorreRix.Engine.API.DispatchMobile.Response;
    using System.Collections.Generic;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.API.DispatchMobile;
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

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The cache keeps the templates by id; a later download replaces them all.
            return MobileDispatchHelpers.DownloadToCache<GetSmsTemplatesResponse>(new RequestType(), this.AutoWaitScreen, context, (cache, data) =>
            {
                FlowDictionary<int, SmsTemplate> templates = new FlowDictionary<int, SmsTemplate>();
                foreach (SmsTemplate template in data.SmsTemplates ?? new List<SmsTemplate>())
                {
                    templates.Set(template.Id, template);
                }

                cache.SmsTemplates = templates;
                cache.SmsTemplatesLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }
}
