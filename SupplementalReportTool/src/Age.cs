/*
 * Holds one age row that CsvHelper reads by column position, and writes it back in the same column
 * order as one line joined by a comma and a space.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
    public class Age
    {
        [Index(0)]
        public string personalid { get; set; }
        [Index(1)]
        public string entry_enrollmentid { get; set; }
        [Index(2)]
        public string exportstartdate { get; set; }
        [Index(3)]
        public string dob { get; set; }
        [Index(4)]
        public string entrydate { get; set; }
        /// <summary>
        /// Read as an int, so column 5 must hold a whole number for the row to convert.
        /// </summary>
        [Index(5)]
        public int age { get; set; }

        public string CSVOutput()
        {
            return personalid + ", " +
                entry_enrollmentid + ", " +
                exportstartdate + ", " +
                dob + ", " +
                entrydate + ", " +
                age.ToString();
        }
    }
}
