using System.Collections.Generic;
using Supplemental_Report_Tool;
using Xunit;

namespace SRT.Tests
{
	public class SummaryTests
	{
		static DataTableSet Youth(string strLeaver, string strDestination)
		{
			return new DataTableSet { youth = "1", age = "20", Child_personalid = "", leaver = strLeaver, destination = strDestination };
		}

		[Fact]
		public void ExitDestinationsCountLeaversByTheirGroup()
		{
			List<DataTableSet> aRows = new List<DataTableSet> { Youth("1", "410"), Youth("1", "116"), Youth("0", "410") };
			Summary sumTotal = new Summary();

			sumTotal.CalculateSummaryRow(aRows, new List<bool> { true, true, true });

			Assert.Equal("1", sumTotal.ExitPermanent);
			Assert.Equal("1", sumTotal.ExitHomeless);
			Assert.Equal("0", sumTotal.ExitTemporary);
			Assert.Equal("2", sumTotal.AllProjectLeavers);
		}

		[Fact]
		public void RowHasAValueForEachHeaderColumn()
		{
			Assert.Equal(DataTableSet.CSVHeader().Split(',').Length, Youth("1", "410").CSVOutput().Split(',').Length);
		}
	}
}
