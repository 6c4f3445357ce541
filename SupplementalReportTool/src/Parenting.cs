/*
 * Maps a three-column row by position, linking a parent person id and enrollment to a child person
 * id.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
    public class Parenting
    {
        [Index(0)]
        public string Parent_personalid { get; set; }
        [Index(1)]
        public string enrollmentid { get; set; }
        [Index(2)]
        public string Child_personalid { get; set; }

    }
}
