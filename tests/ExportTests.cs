using System.IO;
using System.IO.Compression;
using Supplemental_Report_Tool;
using Xunit;

namespace SRT.Tests
{
	public class ExportTests
	{
		static string Entry(ZipArchive zipExport, string strName)
		{
			using (StreamReader srEntry = new StreamReader(zipExport.GetEntry(strName).Open()))
			{
				return srEntry.ReadToEnd();
			}
		}

		[Fact]
		public void ExportZipHoldsSummaryRHYElementsAndProject()
		{
			YHDPDataSet ydsDataSet = HMISZip.Households().Load();
			ydsDataSet.testCalc();
			string strPath = Path.GetTempFileName();
			string strProjectCSV = "\"Youth TH\",\"Youth Org\",\"XX-500\",\"2025-10-01\",\"2026-09-30\",\"2\",\"03/29/2026\"";

			FileWorker.WriteZipWithStream(strPath, ydsDataSet.CSVFilesSummery, ydsDataSet.CSVFilesRHYElements, strProjectCSV);

			using (ZipArchive zipExport = ZipFile.OpenRead(strPath))
			{
				Assert.Contains("\n\"Total\",4,1,1,1,1,0,1,0,0,1,0,0,0,0,0,1,0\n", Entry(zipExport, "Summary.csv"));
				Assert.Equal(new RHYElements().CSVHeader() + "\n" +
					"\"Completed project\",1,1,0,0\n" +
					"\"Exit destination safe - client\",1,1,0,0\n" +
					"\"Exit destination safe - worker\",1,1,0,0\n" +
					"\"Permanent positive adult connections\",1,1,0,0\n" +
					"\"Permanent positive peer connections\",1,1,0,0\n" +
					"\"Permanent positive community connections\",1,1,0,0\n" +
					"\"Pregnant at project start\",1,0,1,0", Entry(zipExport, "RHYElements.csv"));
				Assert.Equal(strProjectCSV, Entry(zipExport, "Project.csv"));
			}
		}
	}
}
