using System.Globalization;
using System.Linq;
using System.Threading;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

/// <summary>
/// The communication processes a transport's state or substate starts (DownloadTransports
/// TransportStates/SubstatesTriggeringCommunicationProcess): the driver's SMS template of that code
/// is rendered for the transport and sent (SendSms) to the contact of its current point, in the
/// background; the send statuses are kept by message id.
/// </summary>
internal sealed partial class CommunicationRegistry
{
    private static int runningTasks;

    private static readonly FlowDictionary<int, string> TextMessageStatuses = new FlowDictionary<int, string>();

    /// <summary>
    /// A communication is still being sent.
    /// </summary>
    internal static bool HasRunningTasks() => Volatile.Read(ref runningTasks) > 0;

    internal static void Trigger(WorkflowContext context, CommunicationSession session)
    {
        if (session.IsDisabled())
            return;
        var templates = MobileDispatchHelpers.GetDriverContext(context)?.Cache?.SmsTemplates;
        var template = templates?.Values.FirstOrDefault(item => item != null && session.Matches(item.Code));
        var phone = MissionHistoryQueries.GetCurrentPoint(session.GetMission())?.ContactPhone;
        if (template == null || phone.IsNullOrWhiteSpace())
            return;

        var sms = new SendSms { PhoneNumber = phone, ContentGenerator = new SmsContentGenerator(session, template, context) };
        Interlocked.Increment(ref runningTasks);
        MiscTools.RunTask(() =>
        {
            try
            {
                var response = sms.SendText(context, 0);
                if (!response.Succeeded)
                    response.LogAsWarn(context);
            }
            finally
            {
                Interlocked.Decrement(ref runningTasks);
            }
        }, nameof(CommunicationRegistry));
    }

    /// <summary>
    /// Keeps the send status of a text message (its reason when it failed) and logs a failure.
    /// </summary>
    internal static void SetTextMessageSendStatus(int textMessageId, TextMessageSendStatusEnum status, string reason, WorkflowContext context)
    {
        TextMessageStatuses.Set(textMessageId, reason.IsNullOrWhiteSpace() ? status.ToString() : status + ": " + reason);
        if (status != TextMessageSendStatusEnum.Ok)
            LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "SMS {0}: {1}", textMessageId, TextMessageStatuses.Get(textMessageId)), context);
    }

    internal sealed partial class CommunicationSession
    {
        private string Code;

        internal void Add(Mission mission)
        {
            this.Mission = mission;
            this.ShipmentContractReference = mission.InternalMissionID.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The state code whose template is sent.
        /// </summary>
        internal void Add(string stateCode) => this.Code = stateCode;

        internal void AddSubstate(string substateCode) => this.Code = substateCode;

        internal void Add(CommunicationContext communicationContext) => this.CommunicationContext = communicationContext;

        internal bool IsDisabled() => this.Mission == null || (this.CommunicationContext != null && this.CommunicationContext.DisableSmsCommunication);

        internal bool Matches(string templateCode) => string.Equals(templateCode, this.Code, System.StringComparison.OrdinalIgnoreCase);

        internal Mission GetMission() => this.Mission;

        internal string GetShipmentContractReference() => this.ShipmentContractReference;

        internal string GetMobileLogin() => this.MobileLogin;
    }

    public sealed partial class SmsContentGenerator
    {
        internal SmsContentGenerator(CommunicationSession session, SmsTemplate template, WorkflowContext context)
        {
            this.ShipmentContractReference = session.GetShipmentContractReference();
            this.MobileLogin = session.GetMobileLogin() ?? context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchMobile).Login;
            this.Mission = session.GetMission();
            this.CommunicationDocumentType = (CommunicationDocumentTypeEnum)template.TemplateType;
            this.SmsTemplate = template;
        }
    }
}

internal sealed partial class CommunicationRegistry
{
    /// <summary>
    /// The platform's report of a text message it sent.
    /// </summary>
    internal static void NotifyTextMessageStatus(int smsId, TextMessageSendStatusEnum status, string reason, WorkflowContext context) => SetTextMessageSendStatus(smsId, status, reason, context);
}

namespace TorreRix.Engine
{
    public static partial class MiscTools
    {
        /// <summary>
        /// Hands a text message to the platform; false when the device cannot send one.
        /// </summary>
        internal static bool SendMessage(string phoneNumber, string message)
        {
            if (!WorkflowEngine.PlatformSpecific.CanSendSms())
                return false;
            WorkflowEngine.PlatformSpecific.SendTextMessageAsync(message, phoneNumber, 0, null);
            return true;
        }
    }

    /// <summary>
    /// Thrown when a content needs the servers and the application is offline.
    /// </summary>
    internal sealed class ApplicationOfflineException : System.Exception
    {
        internal ApplicationOfflineException(string message) : base(message)
        {
        }
    }
}
