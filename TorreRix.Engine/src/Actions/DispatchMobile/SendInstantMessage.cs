using System.ComponentModel;
using System.Xml.Serialization;
using System;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.API.DispatchMobile.Request;

using XmlRootAttribute = System.Xml.Serialization.XmlRootAttribute;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Permet d’envoyer un message direct à un conducteur, un employé affecté à l’accueil ou l’ensemble des conducteurs actifs et opérationnels. Le message est une chaine libre.
    /// </summary>
    [XmlRoot("SendInstantMessage", Namespace = "", IsNullable = false)]
    public sealed class SendInstantMessage : ProcessAction
    {
        private string m_Message;
        private bool m_ReplaceTags;

        /// <summary>
        /// ReplaceTags starts as true so that an XML element without the attribute, which
        /// DefaultValue(true) omits on write, deserializes back to true.
        /// </summary>
        public SendInstantMessage()
        {
            this.ReplaceTags = true;
        }

        /// <summary>
        /// Permet d’envoyer un message direct à un conducteur, un employé affecté à l’accueil ou l’ensemble des conducteurs actifs et opérationnels. Le message est une chaine libre.
        /// </summary>
        /// <value><see cref="string" />[]</value>
        [XmlAttribute]
        public string Message
        {
            get => this.m_Message;
            set => this.m_Message = value;
        }

        /// <summary>
        /// Permettre d'insérer les tags en fonction du type d'objet reçu
        /// </summary>
        /// <value><see cref="bool" />[]'où valeur par défaut est True</value>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ReplaceTags
        {
            get => this.m_ReplaceTags;
            set => this.m_ReplaceTags = value;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The message goes to the dispatch at once, dated now and placed at the device's last position.
            GlobalPositioningSystemController.Position position = WorkflowManager.GetGpsController(context)?.GetLastPosition();
            RequestSendMessage request = new RequestSendMessage
            {
                Content = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(context, this.Message, this.DataSource) : this.Message,
                Latitude = position == null ? (double?)null : (double)position.Latitude,
                Longitude = position == null ? (double?)null : (double)position.Longitude,
                Date = DateTime.Now,
                DateUtc = DateTime.UtcNow
            };
            return MobileDispatchHelpers.SendRequest(request, false, context);
        }
    }
}
