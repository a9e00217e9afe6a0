/*
 * Reads fixed JSON files from the site's /data folder through the current request's path mapping,
 * so each method needs a live HttpContext and rereads its file on every call. Campaign runs and
 * details become model lists, while the other files come back as raw text. The static Tabulate
 * flattens a JSON array of objects into a DataTable.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QCDataLib.Models;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;

namespace QCDataLib.FileData
{
    public class FileDataLib
    {
        public List<CampaignRun> GetCampaignData()
        {
            StreamReader r = new StreamReader(HttpContext.Current.Server.MapPath("/data/CampaignData.json"));
            string jsonData = r.ReadToEnd();
            r.Close();
            
            return JsonConvert.DeserializeObject<List<CampaignRun>>(jsonData);
        }

        public List<CampaignRunDetail> GetCampaignDetails(string CampaignCode)
        {
            StreamReader r = new StreamReader(HttpContext.Current.Server.MapPath("/data/CampaignDetails.json"));
            string jsonData = r.ReadToEnd();
            r.Close();

            // Matching uses exact, case-sensitive string equality, so "abc" does not match "ABC".
            // When nothing matches, the result is an empty list, not null.
            return JsonConvert.DeserializeObject<List<CampaignRunDetail>>(jsonData).FindAll(x=>x.CampaignCode == CampaignCode);
        }

        public List<CampaignRunDetail> GetAllCampaignDetails()
        {
            StreamReader r = new StreamReader(HttpContext.Current.Server.MapPath("/data/CampaignDetails.json"));
            string jsonData = r.ReadToEnd();
            r.Close();

            return JsonConvert.DeserializeObject<List<CampaignRunDetail>>(jsonData);
        }

        /// <summary>
        /// The text is returned unparsed, so malformed JSON only surfaces in whatever consumes it,
        /// such as Tabulate.
        /// </summary>
        public string GetCellReport()
        {
            StreamReader r = new StreamReader(HttpContext.Current.Server.MapPath("/data/CellReport.json"));
            string jsonData = r.ReadToEnd();
            r.Close();

            return jsonData;
        }

        public string GetFileGenerated()
        {
            StreamReader r = new StreamReader(HttpContext.Current.Server.MapPath("/data/FileGenerated.json"));
            string jsonData = r.ReadToEnd();
            r.Close();

            return jsonData;
        }

        public string GetTargetCellCount()
        {
            StreamReader r = new StreamReader(HttpContext.Current.Server.MapPath("/data/TargetCellCount.json"));
            string jsonData = r.ReadToEnd();
            r.Close();

            return jsonData;
        }

        public string GetTestData()
        {
            StreamReader r = new StreamReader(HttpContext.Current.Server.MapPath("/data/TestData.json"));
            string jsonData = r.ReadToEnd();
            r.Close();

            return jsonData;
        }

        /// <summary>
        /// The input must be a JSON array at the top level, or JArray.Parse throws. Array elements
        /// that are not objects are skipped.
        /// </summary>
        public static DataTable Tabulate(string json)
        {
            var jsonObject = JArray.Parse(json);
            var jsonResult = new JArray();

            foreach (JObject row in jsonObject.Children<JObject>())
            {
                JObject jsonRow = new JObject();

                foreach (JProperty column in row.Properties())
                {
                    // Only scalar values are kept, and nested objects and arrays are dropped. For
                    // example, {"Campaign Code":"A1","Cells":[1,2]} becomes {"CampaignCode":"A1"}.
                    if (column.Value is JValue)
                    {
                        // Keys that differ only by spaces, such as "A B" and "AB", collide here,
                        // and JObject.Add throws on the duplicate name.
                        jsonRow.Add(column.Name.Replace(" ", ""), column.Value);
                    }
                }

                jsonResult.Add(jsonRow);
            }

            return JsonConvert.DeserializeObject<DataTable>(jsonResult.ToString());
        }
    }
}
