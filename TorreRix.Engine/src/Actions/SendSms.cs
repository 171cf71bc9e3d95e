/*
 * Sends a text message to PhoneNumber and, when a status id is given, records the outcome of that
 * attempt under it. The message text is Message, or is produced by ContentGenerator when Message
 * is blank. A missing or refused number and missing content are recorded as statuses, yet the
 * action still reports success so the workflow goes on. Only an unsupported device or an offline
 * content generator stops with a failure before the send.
 */
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using System.Xml.Serialization;
using TorreRix.Engine.Interfaces;
using System.Globalization;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SendSms : ProcessAction, IScreenAction
	{
		[XmlAttribute]
		public string Message { get; set; }

		[XmlAttribute]
		public string PhoneNumber { get; set; }

		[XmlAttribute]
		public string Id { get; set; }

		[XmlIgnore, JsonIgnore] internal IStringContentGenerator ContentGenerator { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// Id may hold tags. If the resolved text does not convert to an integer, 0 is used,
			// and 0 means that no status is recorded anywhere below. For example, Id resolving to
			// "12" records under status 12.
			var statusId = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource).ToNullableInt32(context) ?? 0;

			return SendText(context, statusId);
		}

		/// <summary>
		/// Three prefix forms are matched for a country code c: "+c06", "c06" and "00c06".
		/// </summary>
		private static bool IsMobileOfCountry(string phoneNumber, string countryCode) =>
				(phoneNumber.SafeStartsWith(string.Format(CultureInfo.InvariantCulture, "+{0}06", countryCode))) ||
				(phoneNumber.SafeStartsWith(string.Format(CultureInfo.InvariantCulture, "{0}06", countryCode))) ||
				(phoneNumber.SafeStartsWith(string.Format(CultureInfo.InvariantCulture, "00{0}06", countryCode)));

		private static bool IsValidPhoneNumber(string phoneNumber)
		{
			// A number matching any of the five codes read from StreamStateHolder is refused. Any
			// other non-blank number is accepted.
			if (IsMobileOfCountry(phoneNumber, StreamStateHolder.GetString(-2037957593)))
				return false;

			if (IsMobileOfCountry(phoneNumber, StreamStateHolder.GetString(-2037957153)))
				return false;

			if (IsMobileOfCountry(phoneNumber, StreamStateHolder.GetString(-2037957161)))
				return false;

			if (IsMobileOfCountry(phoneNumber, StreamStateHolder.GetString(-2037957169)))
				return false;

			if (IsMobileOfCountry(phoneNumber, StreamStateHolder.GetString(-2037957177)))
				return false;

			return true;
		}

		internal IWorkflowResponse SendText(WorkflowContext context, int textMessageId)
		{
			// This check runs first, so on a device that cannot send SMS no status is recorded,
			// even when textMessageId is set.
			if (!WorkflowEngine.PlatformSpecific.CanSendSms())
			{
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "FONCTIONNALITE NON DISPONIBLE DANS CE DISPOSITIF."
				};
			}

			var phoneNumber = PhoneNumber.SafeTrim();

			// A blank number is recorded as InvalidRecipient with a translated explanation, but
			// the action still succeeds.
			if (phoneNumber.IsNullOrWhiteSpace())
			{
				if (textMessageId != 0)
				{
					CommunicationRegistry.SetTextMessageSendStatus(textMessageId, TextMessageSendStatusEnum.InvalidRecipient, EmbeddedLocalization.GetTranslation(SmsKeys.AUCUN_NUMERO_DE_TELEPHONE_n_CONTENT, context), context);
				}

				return new WorkflowResponse { Succeeded = true };
			}

			if (!IsValidPhoneNumber(phoneNumber))
			{
				if (textMessageId != 0)
				{
					CommunicationRegistry.SetTextMessageSendStatus(textMessageId, TextMessageSendStatusEnum.InvalidRecipient, null, context);
				}
				return new WorkflowResponse { Succeeded = true };
			}

			var message = Message;

			// An explicit Message always wins. The generator is used only when Message is blank.
			if (message.IsNullOrWhiteSpace())
			{
				if (ContentGenerator == null)
				{
					if (textMessageId != 0)
					{
						CommunicationRegistry.SetTextMessageSendStatus(textMessageId, TextMessageSendStatusEnum.Other, SmsKeys.MESSAGE_ERROR, context);
					}

					return new WorkflowResponse { Succeeded = true };
				}

				try
				{
					message = ContentGenerator.Generate(context);
				}
				catch (ApplicationOfflineException ex)
				{
					// When offline during generation, a network error is returned and no status is
					// recorded.
					ex.IgnoreThisException();

					return new WorkflowResponse
					{
						IsNetworkError = true,
						Succeeded = false
					};
				}

				// A generator that returns blank text is handled the same way as having no
				// generator.
				if (message.IsNullOrWhiteSpace())
				{
					if (textMessageId != 0)
					{
						CommunicationRegistry.SetTextMessageSendStatus(textMessageId, TextMessageSendStatusEnum.Other, SmsKeys.MESSAGE_ERROR, context);
					}

					return new WorkflowResponse { Succeeded = true };
				}
			}

			return MiscTools.ThrowableMethodToWorkflowResponse(() =>
			{
				// The boolean result of SendMessage decides between the Ok status and the
				// GenericFailure status.
				var lSuccess = MiscTools.SendMessage(phoneNumber, message);

				if (textMessageId != 0)
				{
					if (lSuccess)
					{
						CommunicationRegistry.SetTextMessageSendStatus(textMessageId, TextMessageSendStatusEnum.Ok, null, context);
					}
					else
					{
						CommunicationRegistry.SetTextMessageSendStatus(textMessageId, TextMessageSendStatusEnum.GenericFailure, null, context);
					}
				}
			});
		}
	}
}
