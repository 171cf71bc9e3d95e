using System;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ExtensionMethods;

namespace TorreRix.Engine
{
    public partial class ChatConversation
    {
        public partial class ConversationMessage
        {
            /// <summary>
            /// A message received from the server (never written by this device's user).
            /// </summary>
            public ConversationMessage(WorkflowContext workflowContext, ChatMessage message)
            {
                Id = message.Id;
                Text = message.Text;
                Unread = message.Unread;
                IsMe = false;
                Date = message.SendAt ?? (message.SendAtUtc.HasValue ? message.SendAtUtc.Value.UtcToLocal(workflowContext) : DateTime.Now);
            }

            /// <summary>
            /// A message of an earlier day: the conversation keeps the day's messages only.
            /// </summary>
            public bool IsExpired => Date.Date < DateTime.Now.Date;
        }
    }
}
