using System.IO;
using System.Text.RegularExpressions;
using Supplemental_Report_Tool;
using Xunit;

namespace SRT.Tests
{
	public class ImportTests
	{
		[Fact]
		public void GoodZipLoadsEveryRecord()
		{
			YHDPDataSet ydsDataSet = HMISZip.Households().Load();

			Assert.False(ydsDataSet.HasErrors, ydsDataSet.ErrorMessages);
			Assert.False(ydsDataSet.HasWarnings, ydsDataSet.ErrorMessages);
			Assert.Equal("2025-10-01", ydsDataSet.ExportRecords[0].ExportStartDate);
			Assert.Equal("Youth Org", ydsDataSet.OrganizationRecords[0].OrganizationName);
			Assert.Equal("Transitional Housing", ydsDataSet.ProjectRecords[0].strProjectTypeLongName());
			Assert.Equal("XX-500", ydsDataSet.ProjectCoCRecords[0].CoCCode);
			Assert.Equal(2, ydsDataSet.ProjectRecords.Count);
			Assert.Equal(8, ydsDataSet.ClientRecords.Count);
			Assert.Equal(9, ydsDataSet.EnrollmentRecords.Count);
			Assert.Equal(2, ydsDataSet.ExitRecords.Count);
			Assert.Single(ydsDataSet.HDVRecords);
			Assert.Single(ydsDataSet.INC1Records);
			Assert.Single(ydsDataSet.YESRecords);
		}

		[Fact]
		public void RecordMessagesAreErrorsListedOnce()
		{
			YHDPDataSet ydsDataSet = HMISZip.Households()
				.Enrollment("", "P1", "2026-01-05", "H9", "7").Enrollment("", "P2", "2026-01-05", "H9", "7").Load();

			Assert.True(ydsDataSet.HasErrors);
			Assert.Single(Regex.Matches(ydsDataSet.ErrorMessages, "there is an EnrollmentID that is blank"));
			Assert.Single(Regex.Matches(ydsDataSet.ErrorMessages, "Relationship to Head of Household"));
			Assert.StartsWith("<ul>", ydsDataSet.ErrorMessages);
		}

		[Fact]
		public void MissingRequiredFileIsAnError()
		{
			YHDPDataSet ydsDataSet = HMISZip.Households().Remove("Exit.csv").Load();

			Assert.True(ydsDataSet.HasErrors);
			Assert.Contains("Exit.csv", ydsDataSet.ErrorMessages);
		}

		[Fact]
		public void MissingOptionalFileIsAWarning()
		{
			YHDPDataSet ydsDataSet = HMISZip.Households().Remove("YouthEducationStatus.csv").Load();

			Assert.False(ydsDataSet.HasErrors, ydsDataSet.ErrorMessages);
			Assert.True(ydsDataSet.HasWarnings);
			Assert.Contains("YouthEducationStatus.csv", ydsDataSet.ErrorMessages);
		}

		[Fact]
		public void ExportDatesMustBeHMISDates()
		{
			HMISZip zipHMIS = HMISZip.Households().Remove("Export.csv").Add("Export.csv", "ExportID,ExportStartDate,ExportEndDate").Add("Export.csv", "EX1,10/01/2025,2026-09-30");

			YHDPDataSet ydsDataSet = zipHMIS.Load();

			Assert.True(ydsDataSet.HasErrors);
			Assert.Contains("Export Start Date", ydsDataSet.ErrorMessages);
		}

		[Fact]
		public void FileThatIsNotAZipIsAnError()
		{
			string strPath = Path.GetTempFileName();
			File.WriteAllText(strPath, "PersonalID,DOB");
			YHDPDataSet ydsDataSet = new YHDPDataSet();

			ydsDataSet = ydsDataSet.LoadData(strPath, ydsDataSet);

			Assert.True(ydsDataSet.HasErrors);
			Assert.Contains("not a readable zip", ydsDataSet.ErrorMessages);
		}
	}
}
