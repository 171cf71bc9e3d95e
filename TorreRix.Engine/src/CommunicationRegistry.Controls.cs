using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;

internal sealed partial class CommunicationRegistry
{
    /// <summary>
    /// The number of incoming messages still unread in the driver's conversations (with users
    /// and with other drivers); own messages are not counted. 0 with no driver session.
    /// </summary>
    internal static int GetNewMessages(WorkflowContext context)
    {
        var cache = MobileDispatchHelpers.GetDriverContext(context)?.Cache;
        if (cache == null)
        {
            return 0;
        }
        return CountUnread(cache.ChatWithUsers) + CountUnread(cache.ChatWithDrivers);
    }

    private static int CountUnread(Dictionary<int, ChatConversation> conversations)
    {
        if (conversations == null)
        {
            return 0;
        }
        return conversations.Values.Where(conversation => conversation?.Messages != null)
            .Sum(conversation => conversation.Messages.Count(message => message != null && !message.IsMe && message.Unread));
    }
}
