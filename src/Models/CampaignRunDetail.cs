/*
 * Holds one execution record of a campaign, read from the details file by FileDataLib and tied to
 * its campaign by CampaignCode. All values are strings.
 */
namespace QCDataLib.Models
{
    public class CampaignRunDetail
    {
        public string CampaignCode { get; set; }
        public string ExecutionID { get; set; }
        public string ListManager { get; set; }
        public string ProgramManager { get; set; }
        /// <summary>
        /// Casing differs from CampaignRun (FlowchartName, Executedby), which matters for
        /// case-sensitive lookups but not for Json.NET's default case-insensitive property
        /// matching.
        /// </summary>
        public string FlowchartName { get; set; }
        public string StartDateTime { get; set; }
        public string EndDateTime { get; set; }
        public string RunLength { get; set; }
        public string Executedby { get; set; }
        public string ApprovalStatus { get; set; }
        public string ApprovalButton { get; set; }
        public string ApprovalDate { get; set; }
        public string StatusUpdatedBy { get; set; }
        public string RunQCStatus { get; set; }
        public string NumberOfFiles { get; set; }
    }
}
