/*
 * Summarises a chat conversation for a list row: contact identity and photo are copied, and an
 * unread badge text is built from the conversation's messages.
 */
using System.Globalization;
using System.Linq;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
	public class ConversationViewModel : ViewModelBase
	{
		public string Notification
		{
			get;
			set;
		}

		public byte[] Photo
		{
			get;
			set;
		}

		public string ContactName
		{
			get;
			set;
		}

		public int ContactId
		{
			get;
			set;
		}

		public bool IsUserContact
		{
			get;
			set;
		}

		internal ConversationViewModel(ChatConversation conversation, int contactId, bool isUser, WorkflowContext workflowContext)
			: base(workflowContext)
		{
			ContactId = contactId;
			ContactName = conversation.From;
			IsUserContact = isUser;
			Photo = conversation.Photo;
			// Counts only incoming messages still marked unread; the user's own messages never
			// count.
			int num = conversation.Messages.Count((ChatConversation.ConversationMessage msg) => !msg.IsMe && msg.Unread);
			// With no unread incoming messages Notification stays null; with three, the count 3
			// fills the translated format using invariant culture.
			if (num > 0)
			{
				Notification = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Unread", workflowContext), num);
			}
		}
	}
}
