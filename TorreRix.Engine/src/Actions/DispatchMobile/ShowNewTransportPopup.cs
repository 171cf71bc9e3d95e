/*
 * Shows alerting popups for dispatch-mobile transports. RunCore loads the missions named by
 * TransportIds, and ShowMissionPopups turns them into view models, asks the platform layer for
 * popups and hands them to PopupDispatcher. The instance overload can replace every popup's Text
 * and Title with the configured ones. The static overload does the same work from parameters and
 * keeps the texts the platform produced.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("ShowNewTransportPopup", Namespace = "", IsNullable = false)]
    public class ShowNewTransportPopup : ProcessAction, ITransportsAddressAction, INavigationAction
    {
        [XmlAttribute]
        public string Text { get; set; }
        [XmlAttribute]
        public string Title { get; set; }
        [XmlAttribute]
        public string TransportIds { get; set; }
        [XmlAttribute]
        public string OnNotificationClick { get; set; }
        /// <summary>
        /// Has no DefaultValue, so XmlSerializer writes it even when false; it is forwarded as is
        /// to PopupDispatcher.ShowPopups.
        /// </summary>
        [XmlAttribute]
        public bool ForceNotificationWhileWorking { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var result = MissionLoader.GetMissions(this, TransportIds, context);
            // A failed load, or one that finds no mission, returns the load result and shows no
            // popup.
            if (!result.Succeeded || result.Data.IsCollectionNullOrEmpty())
            {
                return result;
            }

            this.ShowMissionPopups(result.Data, context);

            return new WorkflowResponse()
            {
                Succeeded = true,
            };
        }

        internal void ShowMissionPopups(List<Mission> missions, WorkflowContext context)
        {
            // The platform's popup sequence is collected once into a List, so both loops and
            // ShowPopups work on the same popups.
            var popups = new List<MissionAlertingPopupAbstract>(
                WorkflowEngine.PlatformSpecific.CreateMissionAlertingPopups(
                    MissionAlertingPopupAbstract.CreateViewModels(missions, context),
                    OnNotificationClick,
                    context));

            // A blank Text leaves each popup's own text, while a non-blank one overrides it on all
            // popups; Title below follows the same rule.
            if (!Text.IsNullOrWhiteSpace())
            {
                foreach (var popup in popups)
                {
                    popup.Text = Text;
                }
            }

            if (!Title.IsNullOrWhiteSpace())
            {
                foreach (var popup in popups)
                {
                    popup.Title = Title;
                }
            }

            PopupDispatcher.ShowPopups<MissionAlertingPopupAbstract>(popups, ForceNotificationWhileWorking, context);
        }

        internal static void ShowMissionPopups(List<Mission> missions, string onNotificationClick, bool forceNotificationWhileWorking, WorkflowContext context)
        {
            PopupDispatcher.ShowPopups<MissionAlertingPopupAbstract>(
                new List<MissionAlertingPopupAbstract>(
                    WorkflowEngine.PlatformSpecific.CreateMissionAlertingPopups(
                        MissionAlertingPopupAbstract.CreateViewModels(missions, context),
                        onNotificationClick,
                        context)),
                forceNotificationWhileWorking,
                context);
        }
    }
}
