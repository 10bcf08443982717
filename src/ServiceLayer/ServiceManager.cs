using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using jalneLin.Filing.CommonLayer.Core.Serialization;
using jalneLin.Filing.CommonLayer.Data.Model;

namespace jalneLin.Filing.ServiceLayer
{
    /// <summary>
    /// What every service manager shares over its collection in the document store.
    /// </summary>
    public class ServiceManager<T> where T : DataObject
    {
        private readonly DocumentStore<T> store = new DocumentStore<T>();

        protected IEnumerable<T> GetList()
        {
            return store.ReadAll();
        }

        /// <summary>
        /// Pages count from 1.
        /// </summary>
        protected IEnumerable<T> GetList(int pageSize, int pageNumber)
        {
            return GetList().Skip((pageNumber - 1) * pageSize).Take(pageSize);
        }

        protected T Get(string soid)
        {
            return store.Read(soid);
        }

        protected string Save(T record)
        {
            store.Write(record);
            return record.Soid;
        }

        protected void Delete(string soid)
        {
            store.Delete(soid);
        }

        /// <summary>
        /// True when the filter text is not set, or the value contains it, case-insensitive.
        /// </summary>
        protected static bool Matches(string value, string filter)
        {
            return string.IsNullOrEmpty(filter) || (value != null && value.Contains(filter, StringComparison.OrdinalIgnoreCase));
        }

        public long GetDocumentCount()
        {
            return store.Count();
        }

        /// <summary>
        /// Sets the record's property named fieldName, case-insensitive: a string property takes
        /// data as given, any other reads data as JSON. Nothing is written when it fails.
        /// </summary>
        public UpdateResult Update(string userName, string userSoid, string soid, string fieldName, string data)
        {
            T record = store.Read(soid);
            if (record == null)
            {
                return new UpdateResult() { Success = false, Message = "No " + typeof(T).Name + " has the soid " + soid + "." };
            }
            PropertyInfo property = typeof(T).GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || !property.CanWrite)
            {
                return new UpdateResult() { Success = false, Message = typeof(T).Name + " has no field " + fieldName + "." };
            }
            try
            {
                property.SetValue(record, property.PropertyType == typeof(string) ? data : JsonSerializer.Deserialize(data, property.PropertyType));
            }
            catch (JsonException)
            {
                return new UpdateResult() { Success = false, Message = "The data for " + property.Name + " is not a " + property.PropertyType.Name + "." };
            }
            store.Write(record);
            return new UpdateResult() { Success = true };
        }

        public void SerializeCollection()
        {
            store.SerializeCollection();
        }

        public void DeserializeCollection()
        {
            store.DeserializeCollection();
        }

        public void Clear()
        {
            store.Clear();
        }
    }
}
