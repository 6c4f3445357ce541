/*
 * Holds one record's ids, information date, school status and data collection stage, all as text.
 */
namespace Supplemental_Report_Tool
{
    public class EmpEd
    {
        public string EmploymentEducationID { get; set; }
        public string EnrollmentID { get; set; }
        public string PersonalID { get; set; }
        public string InformationDate { get; set; }
        public string SchoolStatus { get; set; }
        public string DataCollectionStage { get; set; }

    }
}
