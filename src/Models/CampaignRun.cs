/*
 * Holds one campaign run summary as deserialized by FileDataLib.GetCampaignData, with every field
 * kept as text, dates and counts included. The DisplayName attributes supply readable labels.
 * Removing the spaces from each label gives the property name, except "Last Execution Date/Time",
 * whose slash remains.
 */
using System.ComponentModel;

namespace QCDataLib.Models
{
    public class CampaignRun
    {
        [DisplayName("Campaign Code")]
        public string CampaignCode { get; set; }

        [DisplayName("Campaign Name")]
        public string CampaignName { get; set; }

        [DisplayName("Aprimo ID")]
        public string AprimoID { get; set; }

        [DisplayName("List Manager")]
        public string ListManager { get; set; }

        [DisplayName("Program Manager")]
        public string ProgramManager { get; set; }

        [DisplayName("FlowChart Name")]
        public string FlowChartName { get; set; }

        [DisplayName("Last Execution Id")]
        public string LastExecutionId { get; set; }

        [DisplayName("Last Execution Date/Time")]
        public string LastExecutionDateTime { get; set; }

        [DisplayName("Executed By")]
        public string ExecutedBy { get; set; }

        [DisplayName("Last Run Approval Status")]
        public string LastRunApprovalStatus { get; set; }

        [DisplayName("Last Run Approval Date")]
        public string LastRunApprovalDate { get; set; }

        [DisplayName("Last Run QC Status")]
        public string LastRunQCStatus { get; set; }

        /// <summary>
        /// The lowercase "of" differs from NumberOfFiles in CampaignRunDetail.
        /// </summary>
        [DisplayName("Number of Files")]
        public string NumberofFiles { get; set; }
    }
}
