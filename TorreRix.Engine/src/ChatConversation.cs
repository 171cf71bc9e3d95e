/*
 * Groups the chat messages from one sender into a single conversation, seeded by the message
 * passed to the constructor and extended through MergeMessage. Each incoming ChatMessage becomes a
 * ConversationMessage. A new Id is appended and the list re-sorted by date, while a repeated Id
 * only refreshes the existing entry's unread flag. The sender photo is decoded from base64 and
 * kept from the first message that supplies one. PruneMessages drops entries whose IsExpired is
 * true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine
{
    /// <summary>
    /// Enacpsulates a chat conversation from a specific 'From' sender
    /// </summary>
    public partial class ChatConversation
    {
        public ChatConversation(WorkflowContext workflowContext, ChatMessage msg)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException("workflowContext");
            }

            if (msg == null)
            {
                throw new ArgumentNullException("msg");
            }

            // The photo arrives as base64 text, and Convert.FromBase64String throws
            // FormatException if that text is not valid base64.
            if (!msg.Photo.IsNullOrWhiteSpace())
            {
                Photo = Convert.FromBase64String(msg.Photo);
            }

            From = msg.From;
            Messages = new List<ConversationMessage>
            {
                new ConversationMessage(workflowContext, msg)
            };
                
        }

        public List<ConversationMessage> Messages { get; set; }

        public string From { get; set; }

        public byte[] Photo { get; set; }

        public partial class ConversationMessage
        {
            public bool IsMe { get; set; }

            public int Id { get; set; }

            public string Text { get; set; }

            public DateTime Date { get; set; }

            public bool Unread { get; set; }
        }

        /// <summary>
        /// Orders by Date alone, so after sorting the oldest message comes first.
        /// </summary>
        private static int CompareFn(ConversationMessage a, ConversationMessage b)
        {
            return a.Date.CompareTo(b.Date);
        }

        /// <summary>
        /// Sorts the conversations by ascending date order
        /// </summary>
        internal void SortMessages()
        {
            CollectionExtensions.TrySortWithComparison(this.Messages, CompareFn);
        }
        
        /// <summary>
        /// Returns true only when a message with a previously unseen Id was added, and false when
        /// an existing entry was updated.
        /// </summary>
        internal bool MergeMessage(WorkflowContext workflowContext, ChatMessage msg)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException("workflowContext");
            }

            if (msg == null)
            {
                throw new ArgumentNullException("msg");
            }

            // A photo already held is never overwritten by a later message's photo.
            if (this.Photo == null || this.Photo.Length == 0)
            {
                if (!msg.Photo.IsNullOrWhiteSpace())
                {
                    Photo = Convert.FromBase64String(msg.Photo);
                }
            }

            // Messages are matched by Id only, so a duplicate's text and date are ignored.
            var existingMsg = Messages.SafeFirstOrDefault(m => m.Id == msg.Id);
            if (null == existingMsg)
            {
                Messages.Add(new ConversationMessage(workflowContext, msg));
                // Re-sorting after each add keeps ascending date order even when the new message
                // is older than ones already held.
                this.SortMessages();
                return true;
            }
            else
            {
                existingMsg.Unread = msg.Unread;
                return false;
            }
        }

        internal void PruneMessages()
        {
            this.Messages.RemoveAll(m => m.IsExpired);
        }
        
    }
}
