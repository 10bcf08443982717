/*
 * Search fields for secure messages: sender, recipient and subject text.
 */
namespace jalneLin.Filing.CommonLayer.Data.Filter.Taxes
{
    public class SecureMessage
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
    }
}
