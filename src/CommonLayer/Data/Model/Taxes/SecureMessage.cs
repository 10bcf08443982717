/*
 * A stored message with sender, recipient, subject, body and send time; only the first three reach
 * the API shape.
 */
using System;

namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class SecureMessage : DataObject
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime SentOn { get; set; }
    }
}
