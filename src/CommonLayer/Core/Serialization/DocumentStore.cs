/*
 * Stores the records of one DataObject type as JSON files, one file per soid, using
 * System.Text.Json. ReadAll, Count and Clear each scan only the type's folder for *.json, so the
 * collection file beside the folder is never taken for a record. SerializeCollection snapshots the
 * current records into that file, and DeserializeCollection writes them back one at a time through
 * Write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using jalneLin.Filing.CommonLayer.Core.Utility;
using jalneLin.Filing.CommonLayer.Data.Model;

namespace jalneLin.Filing.CommonLayer.Core.Serialization
{
    /// <summary>
    /// Keeps each record of a collection as Collections/&lt;type name&gt;/&lt;soid&gt;.json under
    /// the data root, and the whole collection as Collections/&lt;type name&gt;.json when it is
    /// serialized.
    /// </summary>
    public class DocumentStore<T> where T : DataObject
    {
        /// <summary>
        /// Built when the store is constructed from the DataRoot setting, and CreateDirectory also
        /// succeeds when the folder already exists.
        /// </summary>
        private readonly DirectoryInfo folder = Directory.CreateDirectory(Path.Combine(Config.Instance.GetAppSetting("DataRoot"), "Collections", typeof(T).Name));

        private string CollectionFile
        {
            // For the Check type this is Collections/Check.json, which sits next to the
            // Collections/Check folder rather than inside it.
            get { return folder.FullName + ".json"; }
        }

        public List<T> ReadAll()
        {
            // The ordinal sort by soid keeps the order the same whatever order the file system
            // lists the files in.
            return folder.GetFiles("*.json").Select(f => JsonSerializer.Deserialize<T>(File.ReadAllText(f.FullName))).OrderBy(r => r.Soid, StringComparer.Ordinal).ToList();
        }

        public int Count()
        {
            return folder.GetFiles("*.json").Length;
        }

        public T Read(string soid)
        {
            FileInfo file = GetFile(soid);
            // Returns null rather than throwing when no file exists for the soid.
            return file.Exists ? JsonSerializer.Deserialize<T>(File.ReadAllText(file.FullName)) : null;
        }

        public void Write(T record)
        {
            // Overwrites any existing file that has the same soid.
            File.WriteAllText(GetFile(record.Soid).FullName, JsonSerializer.Serialize(record));
        }

        public void Delete(string soid)
        {
            // FileInfo.Delete does nothing when the file is absent, so deleting an unknown soid is
            // silent.
            GetFile(soid).Delete();
        }

        public void Clear()
        {
            foreach (FileInfo file in folder.GetFiles("*.json"))
            {
                file.Delete();
            }
        }

        public void SerializeCollection()
        {
            File.WriteAllText(CollectionFile, JsonSerializer.Serialize(ReadAll()));
        }

        public void DeserializeCollection()
        {
            // Records already in the folder but missing from the collection file are kept, and
            // records with a matching soid are overwritten.
            foreach (T record in JsonSerializer.Deserialize<List<T>>(File.ReadAllText(CollectionFile)))
            {
                Write(record);
            }
        }

        /// <summary>
        /// Throws for a soid that would name a file outside the collection's folder.
        /// </summary>
        private FileInfo GetFile(string soid)
        {
            // Path.GetFileName drops any directory part, so "../x" becomes "x", no longer equals
            // the soid, and is rejected.
            if (Path.GetFileName(soid) != soid)
            {
                throw new ArgumentException("Invalid soid.", nameof(soid));
            }
            return new FileInfo(Path.Combine(folder.FullName, soid + ".json"));
        }
    }
}
