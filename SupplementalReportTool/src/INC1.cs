/*
 * Holds one income and benefits record as text: its ids and information date, fifteen income
 * source fields from Earned to OtherIncomeSource, and the data collection stage. The fifteen
 * sources follow, in name and order, the exit income fields that DataTableSet and Together write
 * out.
 */
namespace Supplemental_Report_Tool
{
    public class INC1
    {
        public string IncomeBenefitsID { get; set; }
        public string EnrollmentID { get; set; }
        public string PersonalID { get; set; }
        public string InformationDate { get; set; }
        public string Earned { get; set; }
        public string Unemployment { get; set; }
        public string SSI { get; set; }
        public string SSDI { get; set; }
        public string VADisabilityService { get; set; }
        public string VADisabilityNonService { get; set; }
        public string PrivateDisability { get; set; }
        public string WorkersComp { get; set; }
        public string TANF { get; set; }
        public string GA { get; set; }
        public string SocSecRetirement { get; set; }
        public string Pension { get; set; }
        public string ChildSupport { get; set; }
        public string Alimony { get; set; }
        public string OtherIncomeSource { get; set; }
        public string DataCollectionStage { get; set; }

    }
}
