/*
 * Maps a four-column CSV row by position to person and enrollment ids with entry and exit dates,
 * and writes it back unquoted in that order, joined by a comma and a space.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
    public class intake
    {
        [Index(0)]
        public string PersonalID { get; set; }
        [Index(1)]
        public string EnrollmentID { get; set; }
        [Index(2)]
        public string EntryDate { get; set; }
        [Index(3)]
        public string ExitDate { get; set; }

        public string CSVOutput()
        {
            return PersonalID + ", " +
                EnrollmentID + ", " +
                EntryDate + ", " +
                ExitDate;
        }
    }
}
