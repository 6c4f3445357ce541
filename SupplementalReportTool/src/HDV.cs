/*
 * Holds one health and DV record as text and writes it as a line of six values joined by a comma
 * and a space.
 */
namespace Supplemental_Report_Tool
{
    public class HDV
    {
        public string HealthAndDVID { get; set; }
        public string EnrollmentID { get; set; }
        public string PersonalID { get; set; }
        public string InformationDate { get; set; }
        public string PregnancyStatus { get; set; }
        public string DataCollectionStage { get; set; }

        /// <summary>
        /// Fields are written in declaration order and are not quoted.
        /// </summary>
        public string CSVOutput()
        {
            return HealthAndDVID + ", " +
                EnrollmentID + ", " +
                PersonalID + ", " +
                InformationDate + ", " +
                PregnancyStatus + ", " +
                DataCollectionStage;
        }
    }
}
