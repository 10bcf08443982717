/*
 * Copies a stored message's soid, sender, recipient and subject into the API shape. The Body and
 * the SentOn time are left out.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class SecureMessage
    {
        public SecureMessage(Model.Taxes.SecureMessage secureMessage)
        {
            Soid = secureMessage.Soid;
            From = secureMessage.From;
            To = secureMessage.To;
            Subject = secureMessage.Subject;
        }

        public string Soid { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
    }
}
