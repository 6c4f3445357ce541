/*
 * Maps a four-column CSV row by position: person, household and enrollment ids, then a second
 * person id.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
    public class Nonyouth
    {
        [Index(0)]
        public string personalid { get; set; }
        [Index(1)]
        public string householdid { get; set; }
        [Index(2)]
        public string enrollmentid { get; set; }
        [Index(3)]
        public string personalid2 { get; set; }
    }
}
