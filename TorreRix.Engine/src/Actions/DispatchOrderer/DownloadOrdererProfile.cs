/*
 * Downloads the orderer's profile from the dispatch-orderer API when a token for that API is
 * logged in. EcranAttente becomes the enabled flag of the option given to
 * ShipmentStateHelpers.DownloadOrdererProfile, whose response is returned.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;

namespace TorreRix.Engine.Actions.DispatchOrderer
{
    [XmlRoot("DownloadOrdererProfile", Namespace = "", IsNullable = false)]
    public sealed class DownloadOrdererProfile : ProcessAction
    {
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; } 

        /// <inheritdoc />
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var apiAccessToken = context.Engine.GetLocalizationService().GetApiAccessToken(RequestApiDestinationEnum.DispatchOrderer);
            // Without a logged-in token the action does nothing yet reports success, so the
            // workflow goes on.
            if (!apiAccessToken.IsLogged) return new WorkflowResponse { Succeeded = true };

            var option = new ShipmentStateHelpers.SelectableOption();
            option.Enabled = this.EcranAttente;
            return ShipmentStateHelpers.DownloadOrdererProfile(context, option);
        }
    }

}
