/*
 * Base for DocumentStore records: each new instance gets a fresh GUID string as its soid.
 */
using System;

namespace jalneLin.Filing.CommonLayer.Data.Model
{
    public class DataObject
    {
        public string Soid { get; set; } = Guid.NewGuid().ToString();
    }
}
