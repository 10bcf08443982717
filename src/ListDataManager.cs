/*
 * Manages lookup lists kept as JSON files and forwards ListData record operations to the service
 * layer. ImportData splits one JSON object of named lists into separate files in a Lists folder
 * beside the imported file. GetLookupListNames and GetLookupList read the Lists folder under the
 * configured DataRoot, so the two line up only when the import file sits directly in that root.
 * GetPathInside checks each path built from a caller-supplied name. The remaining methods each
 * create a new service-layer ListDataManager and pass the call through, with Update writing an
 * access-log entry first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using jalneLin.Filing.CommonLayer.Data;
using jalneLin.Filing.ServiceLayer.Taxes;
using jalneLin.Filing.CommonLayer.Core.Serialization;
using jalneLin.Filing.CommonLayer.Core.Utility;
using Newtonsoft;
using System.IO;
using Newtonsoft.Json;

namespace jalneLin.Filing.BusinessLayer.Taxes
{
    public class ListDataManager
    {
        /// <summary>
        /// The file must hold a JSON object whose properties are list names, each mapping to a
        /// string-to-string object. For example, {"States":{"PR":"Puerto Rico"}} produces
        /// Lists/States.json containing {"PR":"Puerto Rico"}. A list file of the same name that
        /// already exists is overwritten by CreateText.
        /// </summary>
        public void ImportData(string fileName)
        {
            // Under the data root, create a subdirectory named "Lists"
            FileInfo fileData = new FileInfo(GetPathInside(Config.Instance.GetAppSetting("DataRoot"), fileName));
            string json = "";
            using (TextReader reader = fileData.OpenText())
            {
                json = reader.ReadToEnd();
            }
            Dictionary<string, Dictionary<string, string>> distinctLists = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(json);
            foreach (string key in distinctLists.Keys)
            {
                // Each key becomes a file name, so it is checked against the Lists folder. A key
                // such as ../x resolves outside that folder and throws, and lists for keys
                // processed earlier in the loop are already written by then.
                FileInfo listFile = new FileInfo(GetPathInside(Path.Combine(fileData.DirectoryName,"Lists"), key + ".json"));
                if (!listFile.Directory.Exists) 
                    listFile.Directory.Create();
                // Write the list to a json file
                using (TextWriter writer = listFile.CreateText())
                {
                    writer.Write(JsonConvert.SerializeObject(distinctLists[key]));
                }
            }
        }

        public List<string> GetLookupListNames()
        {
            List<string> result = new List<string>();
            DirectoryInfo dataRoot = new DirectoryInfo(Config.Instance.GetAppSetting("DataRoot"));
            // CreateSubdirectory returns the Lists folder and creates it if it is missing, so a
            // fresh data root yields an empty list rather than an error. Each name is the file
            // name with its extension text removed; for example, States.json gives States.
            DirectoryInfo listRoot = dataRoot.CreateSubdirectory("Lists");
            foreach (FileInfo fi in listRoot.GetFiles())
            {
                result.Add(fi.Name.Replace(fi.Extension,""));
            }
            return result;
        }

        public Dictionary<string,string> GetLookupList(string name)
        {
            // The name is resolved inside the Lists folder under DataRoot. A list with no file
            // makes OpenText throw FileNotFoundException.
            FileInfo fileData = new FileInfo(GetPathInside(Path.Combine(Config.Instance.GetAppSetting("DataRoot"), "Lists"), name + ".json"));
            Dictionary<string, string> result;
            using (TextReader reader = fileData.OpenText())
            {
                result = JsonConvert.DeserializeObject<Dictionary<string,string>>(reader.ReadToEnd());
            }
            return result;
        }
        
        /// <summary>
        /// Resolves relativePath against baseFolder and throws unless the result stays under it.
        /// Appending the separator to the base stops a sibling folder such as /data2 from passing a
        /// prefix test against /data. For base /data, ../etc/x.json resolves to /etc/x.json, fails
        /// the check and throws. The comparison is ordinal, so differences in letter case count.
        /// </summary>
        private static string GetPathInside(string baseFolder, string relativePath)
        {
            string basePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(baseFolder)) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            if (!fullPath.StartsWith(basePath, StringComparison.Ordinal))
            {
                throw new ArgumentException("Invalid file name.", nameof(relativePath));
            }
            return fullPath;
        }

        public IEnumerable<ListData> GetListDataList()
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.ListDataManager().GetListDataList();
        }
        
        public long GetDocumentCount()
        {
            return new ServiceLayer.Taxes.ListDataManager().GetDocumentCount();
        }
        
        /// <summary>
        /// A page size of zero returns every record and ignores pageNumber. Other values reach the
        /// service as given.
        /// </summary>
        public List<ListData> GetListDataList(int pageSize, int pageNumber)
        {
            if (pageSize == 0)
            {
                return GetListDataList().ToList();
            }
            else
            {
                
                return new ServiceLayer.Taxes.ListDataManager().GetListDataList(pageSize, pageNumber).ToList();
            }
        }
        public IEnumerable<CommonLayer.Data.API.Taxes.ListData> Search(CommonLayer.Data.Filter.Taxes.ListData filter)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.ListDataManager().Search(filter);
        }
        
        public ListData GetListData(string soid)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.ListDataManager().GetListData(soid);
        }
        
        public string SaveListData(ListData listData)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.ListDataManager().SaveListData(listData);
        }
        
        public void DeleteListData(string soid)
        {
            new jalneLin.Filing.ServiceLayer.Taxes.ListDataManager().DeleteListData(soid);
        }
        /// <summary>
        /// The audit record, which includes the ip, is written before the service update runs. The
        /// service receives every argument except the ip.
        /// </summary>
        public UpdateResult Update(string userName, string userSoid, string ip, string soid, string fieldName, string data)
        {
            jalneLin.Filing.ServiceLayer.Taxes.ListDataManager svc = new ServiceLayer.Taxes.ListDataManager();
            // Capture the update details in the audit log
            Log.Access.Record(userName, userSoid, ip, "ListData", soid, fieldName, data);
            return svc.Update(userName, userSoid, soid, fieldName, data);
        }
        
        public void SerializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.ListDataManager().SerializeCollection();
        }
        
        public void DeserializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.ListDataManager().DeserializeCollection();

        }
        
        public void Clear()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.ListDataManager().Clear();
        }
      
    }
}
