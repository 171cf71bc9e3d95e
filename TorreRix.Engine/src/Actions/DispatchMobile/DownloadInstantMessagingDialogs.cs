using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download Instant Messaging dialogs from Dispatch Mobile
    /// </summary>
    [XmlRoot("DownloadInstantMessagingDialogs", Namespace = "", IsNullable = false)]
    public sealed class DownloadInstantMessagingDialogs :
        ProcessAction
    {
        /// <summary>
        /// Default false; set true to show the busy screen while the dialogs download.
        /// </summary>
        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the system busy screen
        /// during the download.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result;
                result = this._autoWaitScreen;
                return result;
            }
            set
            {
                this._autoWaitScreen = value;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The last messages are merged into one conversation a sender (ChatConversation.MergeMessage
            // skips a message already held): dispatch users and drivers are kept apart, each keyed by
            // the sender's id.
            return MobileDispatchHelpers.DownloadToCache<GetLastChatsResponseType>(new RequestType(), this.AutoWaitScreen, context, (cache, data) =>
            {
                foreach (ChatMessage message in data.Messages ?? new List<ChatMessage>())
                {
                    FlowDictionary<int, ChatConversation> dialogs = message.FromUserId.HasValue ? cache.ChatWithUsers : cache.ChatWithDrivers;
                    int senderId = message.FromUserId ?? message.FromPersonId.GetValueOrDefault();
                    ChatConversation conversation = dialogs.Get(senderId);
                    if (conversation == null)
                    {
                        dialogs.Set(senderId, new ChatConversation(context, message));
                    }
                    else
                    {
                        conversation.MergeMessage(context, message);
                    }
                }

                cache.ChatLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }
}
