/*
 * Status block of replies: a code and a message as text plus a message list. The service sets code
 * "501" here when an update fails.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class Response
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public List<Message> messages { get; set; }
    }

    public class Message
    {
        public string messageCode { get; set; }
        public string messageType { get; set; }
        public string messageDescription { get; set; }
    }
}
