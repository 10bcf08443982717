/*
 * Reports whether an update succeeded, with a message that explains any failure.
 */
namespace jalneLin.Filing.CommonLayer.Core.Serialization
{
    public class UpdateResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
