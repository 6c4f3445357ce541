/*
 * Holds one youth education status record as text: ids, information date, current school
 * attendance, most recent and current education status, and data collection stage.
 */
namespace Supplemental_Report_Tool
{
    public class YES
    {
        public string YouthEducationStatusID { get; set; }
        public string EnrollmentID { get; set; }
        public string PersonalID { get; set; }
        public string InformationDate { get; set; }
        public string CurrentSchoolAttend { get; set; }
        public string MostRecentEdStatus { get; set; }
        public string CurrentEdStatus { get; set; }        
        public string DataCollectionStage { get; set; }

    }
}
