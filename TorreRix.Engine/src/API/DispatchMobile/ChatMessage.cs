/*
 * Carries one chat message as settable properties: text, sender, optional sender ids, send times
 * in two forms, a photo string and an unread flag.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class ChatMessage
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public string From { get; set; }
        public int? FromUserId { get; set; }
        public int? FromPersonId { get; set; }
        public DateTime? SendAt { get; set; }
        public DateTime? SendAtUtc { get; set; }
        public string Photo { get; set; }
        public bool Unread { get; set; }
    }
}
