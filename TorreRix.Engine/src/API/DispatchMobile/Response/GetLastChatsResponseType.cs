/*
 * Wraps a list of chat messages in a ResponseType; the list stays null until assigned, as no
 * constructor creates it.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetLastChatsResponseType : ResponseType
    {
        public List<ChatMessage> Messages
        {
            get
            {
				return messages;
			}
            set
            {
				messages = value;
			}
        }
		private List<ChatMessage> messages;
	}
}
