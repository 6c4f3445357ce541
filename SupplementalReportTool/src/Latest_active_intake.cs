/*
 * Holds one enrollment row that CsvHelper reads by column position: person and enrollment ids,
 * entry, exit and engagement dates, project type, report end date and a Latest value. It writes
 * the row back as one line in the same eight-column order, joined by a comma and a space.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
    public class Latest_active_intake
    {
        [Index(0)]
        public string PersonalID { get; set; }
        [Index(1)]
        public string EnrollmentID { get; set; }
        [Index(2)]
        public string EntryDate { get; set; }
        [Index(3)]
        public string ExitDate { get; set; }
        [Index(4)]
        public string ProjectType { get; set; }
        [Index(5)]
        public string DateOfEngagement { get; set; }
        [Index(6)]
        public string ReportEnddate { get; set; }
        [Index(7)]
        public string Latest { get; set; }

        public string CSVOutput()
        {
            return PersonalID + ", " +
                EnrollmentID + ", " +
                EntryDate + ", " +
                ExitDate + ", " +
                ProjectType + ", " +
                DateOfEngagement + ", " +
                ReportEnddate + ", " +
                Latest;
        }
    }
    
}
