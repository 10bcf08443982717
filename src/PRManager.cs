/*
 * Stores each Puerto Rico individual return as one JSON file, named by its taxpayer id, in the
 * configured dataRoot folder, and offers read and update operations over it. Every call works
 * straight from disk: it loads the whole PRIndividual through OpenTaxpayer and reads or replaces
 * one section. For writes it then saves the whole object back through SaveTaxpayer, so nothing is
 * cached between calls. Changes to demographics, W2 entries and W2PR entries, and the explicit
 * Compute call, run the tax engine's Individual.Compute before saving. Profile, form part and
 * summary updates are saved without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using jalneLin.Filing.CommonLayer.Data;
using jalneLin.Filing.ServiceLayer.Taxes;
using jalneLin.Filing.CommonLayer.Data.API.Taxes;
using jalneLin.Filing.CommonLayer.Core.Utility;
using jalneLin.Filing.CommonLayer.Core.Serialization;
using System.IO;
using System.Text.Json;
using jalneLin.Filing.ServiceLayer.TaxEngine.States.PR;
using Individual = jalneLin.Filing.ServiceLayer.TaxEngine.States.PR.Individual;

namespace jalneLin.Filing.BusinessLayer.Taxes
{
    public class PRManager
    {

        /// <summary>
        /// Lists every *.json file in the data root, creating the root first so a fresh install
        /// returns an empty list. Each file name without its extension becomes ReturnId; for
        /// example, abc.json gives abc. CreatedOn is the file's UTC creation time, formatted by
        /// ToString under the current culture.
        /// </summary>
        public List<IndividualListItem> GetClientList()
        {
            DirectoryInfo dataRoot = new DirectoryInfo(Config.Instance.GetAppSetting("dataRoot"));
            if (!dataRoot.Exists) dataRoot.Create();
            List<IndividualListItem> result = new List<IndividualListItem>();

            foreach (FileInfo fi in dataRoot.GetFiles("*.json"))
            {
                string soid = fi.Name.Replace(fi.Extension, "");
                string json = "";
                using (TextReader reader = fi.OpenText())
                {
                    json = reader.ReadToEnd();
                }
                // The stored return is read as a PRIndividualListItem rather than the full
                // PRIndividual and passed to IndividualListItem's constructor. ReturnId and
                // CreatedOn are then filled in from the file itself.
                IndividualListItem li = new(JsonSerializer.Deserialize<PRIndividualListItem>(json));
                li.ReturnId = soid;
                li.CreatedOn = fi.CreationTimeUtc.ToString();
                result.Add(li);
            }
            return result;
        }

        /// <summary>
        /// Maps a taxpayer id to dataRoot/&lt;id&gt;.json, creating the root if needed. The
        /// trailing separator and the ordinal prefix test reject ids that escape the root. With
        /// root /data, the id ../x resolves to /x.json and throws ArgumentException before any file
        /// is touched.
        /// </summary>
        private FileInfo GetTaxpayerFile(string fileName)
        {
            string dataRoot = Config.Instance.GetAppSetting("dataRoot");
            DirectoryInfo dataRootDi = new DirectoryInfo(dataRoot);
            if (!dataRootDi.Exists) dataRootDi.Create();
            string basePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(dataRoot)) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName + ".json"));
            if (!fullPath.StartsWith(basePath, StringComparison.Ordinal))
            {
                throw new ArgumentException("Invalid taxpayer id.", nameof(fileName));
            }
            return new FileInfo(fullPath);

        }

        /// <summary>
        /// A missing file makes OpenText throw FileNotFoundException. System.Text.Json runs with
        /// its default options, so property names must match in case.
        /// </summary>
        public PRIndividual OpenTaxpayer(string id)
        {
            FileInfo fileData = GetTaxpayerFile(id);
            string json = "";
            using (TextReader reader = fileData.OpenText())
            {
                json = reader.ReadToEnd();
            }
            return JsonSerializer.Deserialize<PRIndividual>(json);
        }

        /// <summary>
        /// CreateText creates or truncates the file. The using declaration disposes the writer when
        /// the method returns, which flushes the JSON to disk.
        /// </summary>
        private void SaveTaxpayer(string id, PRIndividual taxpayer)
        {
            using TextWriter writer = GetTaxpayerFile(id).CreateText();
            writer.Write(JsonSerializer.Serialize(taxpayer));

        }

        /// <summary>
        /// The new GUID string is both the returned taxpayer id and the file name. The profile is
        /// stored and also passed to PersonalInformation.Adjust before the first save, and no
        /// Compute runs here.
        /// </summary>
        public string CreateClient(FederalIndividual.Demographics clientProfile)
        {
            string result = Guid.NewGuid().ToString();
            PRIndividual data = new();
            data.ClientProfile = clientProfile;
            data.PersonalInformation.Adjust(clientProfile);
            SaveTaxpayer(result, data);
            return result;
        }

        /// <summary>
        /// An id with no file is ignored. An id that resolves outside the root still throws from
        /// GetTaxpayerFile.
        /// </summary>
        public void DeleteClient(string taxpayerId)
        {
            FileInfo fi = GetTaxpayerFile(taxpayerId);
            if (fi.Exists)
            {
                fi.Delete();
            }
        }

        public FederalIndividual.Demographics GetClientProfile(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.ClientProfile;
        }

        /// <summary>
        /// Stores the profile and passes it to PersonalInformation.Adjust, as CreateClient does,
        /// then saves without running Compute.
        /// </summary>
        public void UpdateClientProfile(string taxpayerId, FederalIndividual.Demographics clientProfile)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            data.ClientProfile = clientProfile;
            data.PersonalInformation.Adjust(clientProfile);
            SaveTaxpayer(taxpayerId, data);
        }

        public PRIndividual.Demographics GetDemographics(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.PersonalInformation;
        }

        /// <summary>
        /// PersonalInformation is replaced whole rather than merged field by field, and the return
        /// is recomputed from the new values.
        /// </summary>
        public void UpdateTaxpayer(string taxpayerId, PRIndividual.Demographics demographics)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            data.PersonalInformation = demographics;
            new Individual().Compute(data);
            SaveTaxpayer(taxpayerId, data); // saved after computations run
        }

        /// <summary>
        /// Form parts are stored as given, without Compute, so computed results stay as they were
        /// after the last call that ran it.
        /// </summary>
        public void UpdatePart1(string taxpayerId, PRIndividual.Part1 part1)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            data.FormPart1 = part1;
            SaveTaxpayer(taxpayerId, data);
        }

        public void UpdatePart2(string taxpayerId, PRIndividual.Part2 part2)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            data.FormPart2 = part2;
            SaveTaxpayer(taxpayerId, data);
        }

        public void UpdatePart3(string taxpayerId, PRIndividual.Part3 part3)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            data.FormPart3 = part3;
            SaveTaxpayer(taxpayerId, data);
        }

        public List<FederalIndividual.W2> GetW2List(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.W2List;
        }

        /// <summary>
        /// Returns null when no W2 has that id.
        /// </summary>
        public FederalIndividual.W2 GetW2(string taxpayerId, string w2Id)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.W2List.FirstOrDefault(w => w.Id == w2Id);
        }

        /// <summary>
        /// Any Id already on the incoming W2 is overwritten with a new GUID. That GUID is returned
        /// so the caller can address this entry later.
        /// </summary>
        public string AddW2(string taxpayerId, FederalIndividual.W2 w2)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            w2.Id = Guid.NewGuid().ToString();
            data.W2List.Add(w2);
            new Individual().Compute(data);
            SaveTaxpayer(taxpayerId, data);
            return w2.Id;
        }

        /// <summary>
        /// A matching W2 is replaced at its index, so list order is kept. An unknown w2Id appends
        /// the W2 as given, keeping whatever Id it carries. Compute runs and the return is saved in
        /// both cases.
        /// </summary>
        public void UpdateW2(string taxpayerId, string w2Id, FederalIndividual.W2 w2)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);

            FederalIndividual.W2 originalW2 = data.W2List.FirstOrDefault(w => w.Id == w2Id);
            if (originalW2 != null)
            {
                int index = data.W2List.IndexOf(originalW2);
                data.W2List[index] = w2;
            }
            else // W2 was not found, add it
            {
                data.W2List.Add(w2);
            }

            new Individual().Compute(data);
            SaveTaxpayer(taxpayerId, data);
        }

        /// <summary>
        /// An unknown id removes nothing, but the return is still recomputed and saved.
        /// </summary>
        public void DeleteW2(string taxpayerId, string w2Id)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);

            FederalIndividual.W2 originalW2 = data.W2List.FirstOrDefault(w => w.Id == w2Id);
            if (originalW2 != null)
            {
                data.W2List.Remove(originalW2);
            }

            new Individual().Compute(data);
            SaveTaxpayer(taxpayerId, data);
        }

        public List<PRIndividual.W2PR> GetW2PRList(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.W2PRList;
        }

        /// <summary>
        /// Returns null when no W2PR entry has that id.
        /// </summary>
        public PRIndividual.W2PR GetW2PR(string taxpayerId, string w2PRId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.W2PRList.FirstOrDefault(w => w.Id == w2PRId);
        }

        /// <summary>
        /// The entry gets a fresh GUID Id, replacing any it had, and that Id is returned after the
        /// recompute and save.
        /// </summary>
        public string AddW2PR(string taxpayerId, PRIndividual.W2PR w2PR)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            w2PR.Id = Guid.NewGuid().ToString();
            data.W2PRList.Add(w2PR);
            new Individual().Compute(data);
            SaveTaxpayer(taxpayerId, data);
            return w2PR.Id;
        }

        /// <summary>
        /// Follows the same replace-or-append rule as UpdateW2, applied to W2PRList: w2Id is
        /// matched against each W2PR's Id.
        /// </summary>
        public void UpdateW2PR(string taxpayerId, string w2Id, PRIndividual.W2PR w2PR)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);

            PRIndividual.W2PR originalW2 = data.W2PRList.FirstOrDefault(w => w.Id == w2Id);
            if (originalW2 != null)
            {
                int index = data.W2PRList.IndexOf(originalW2);
                data.W2PRList[index] = w2PR;
            }
            else // W2 was not found, add it
            {
                data.W2PRList.Add(w2PR);
            }

            new Individual().Compute(data);
            SaveTaxpayer(taxpayerId, data);
        }

        public void DeleteW2PR(string taxpayerId, string w2PRId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);

            // As with DeleteW2, a missing entry leaves the list unchanged, but Compute and the
            // save still run.
            PRIndividual.W2PR originalW2 = data.W2PRList.FirstOrDefault(w => w.Id == w2PRId);
            if (originalW2 != null)
            {
                data.W2PRList.Remove(originalW2);
            }

            new Individual().Compute(data);
            SaveTaxpayer(taxpayerId, data);
        }

        /// <summary>
        /// The summary is saved exactly as supplied, without running Compute.
        /// </summary>
        public void UpdateSummary(string taxpayerId, PRIndividual.Summary summary)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            data.TaxSummary = summary;
            SaveTaxpayer(taxpayerId, data);
        }

        public PRIndividual.Part1 GetPart1(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.FormPart1;
        }

        public PRIndividual.Part2 GetPart2(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.FormPart2;
        }

        public PRIndividual.Part3 GetPart3(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.FormPart3;
        }

        public PRIndividual.Summary GetSummary(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.TaxSummary;
        }

        public FederalIndividual.Form1040 GetF1040(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            return data.Form1040;
        }
        /// <summary>
        /// Loads, recomputes and saves the return, then returns that same computed object. This
        /// lets callers refresh results after updates that skip Compute.
        /// </summary>
        public PRIndividual Compute(string taxpayerId)
        {
            PRIndividual data = OpenTaxpayer(taxpayerId);
            new Individual().Compute(data);
            SaveTaxpayer(taxpayerId, data);
            return data;
        }
    }
}
