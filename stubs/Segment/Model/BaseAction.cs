// Stand-in for the Segment analytics action model: one recorded Identify or Track call.
using System;
using System.Collections.Generic;

namespace Segment.Model
{
    public class BaseAction
    {
        public BaseAction(string type, string userId, string eventName, IDictionary<string, object> properties)
        {
            Type = type;
            UserId = userId;
            Event = eventName;
            Properties = properties != null ? new Dictionary<string, object>(properties) : new Dictionary<string, object>();
            MessageId = Guid.NewGuid().ToString();
            Timestamp = DateTime.UtcNow.ToString("o");
        }

        public string Type { get; }

        public string UserId { get; }

        public string Event { get; }

        public IDictionary<string, object> Properties { get; }

        public string MessageId { get; }

        public string Timestamp { get; }

        public string Host { get; internal set; }
    }
}
