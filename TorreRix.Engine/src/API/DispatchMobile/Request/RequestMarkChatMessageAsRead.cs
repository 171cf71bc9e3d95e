/*
 * Lists the chat message ids to mark as read; the list starts empty and the getter returns that
 * same instance, so callers can add ids directly.
 */
using System.Collections.Generic;
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestMarkChatMessageAsRead : RequestType
    {
        List<int> _MessageIds = new List<int>();
        public List<int> MessageIds
        {
            get { return _MessageIds; }
            set { _MessageIds = value; }
        }
    }
}
