/*
 * Builds one labelled row of youth counts and writes it as a CSV line. CalculateRHYRow fills the
 * four counts from a list of DataTableSet rows and a parallel list of filter flags, and CSVOutput
 * writes them in the same column order that CSVHeader names.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Supplemental_Report_Tool
{
	public class RHYElements
	{
		public string RowName { get; set; }
		[Index(0)] public string TotalYouth { get; set; }
		[Index(1)] public string AllProjectLeavers { get; set; }
		[Index(18)] public string Minor { get; set; }
		[Index(19)] public string Parenting { get; set; }

		public string CSVOutput()
		{
			return "\"" + RowName + "\"," +
				TotalYouth + "," +
				AllProjectLeavers + "," +
				Minor + "," +

				this.Parenting;
		}

		public string CSVHeader()
		{
			return @""" "",""Total youth"",""All project leavers"",""Minor - under 18 & not a child"",""Parenting""";
		}

		/// <summary>
		/// Each count is its own pass over the whole list, keeping a row only when youth is exactly
		/// "1" and the RowFilter flag at the same index is true. RowFilter is read last, so it
		/// needs an entry for every row that passes the earlier tests.
		/// </summary>
		public void CalculateRHYRow(List<DataTableSet> dtsDataTableSet, List<bool> RowFilter)
		{
			int total = 0;

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			TotalYouth = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			AllProjectLeavers = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				// age is parsed only for youth rows because && stops at the first false test. A
				// non-numeric age on such a row throws FormatException. Age 17 counts and 18 does
				// not.
				if (subDataSet.youth == "1" && int.Parse(subDataSet.age) <= 17 && RowFilter[intIndex])
				{
					total++;
				}
			}
			Minor = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && subDataSet.Child_personalid != "" && RowFilter[intIndex])
				{
					total++;
				}
			}
			this.Parenting = total.ToString();
		}
	}
}
