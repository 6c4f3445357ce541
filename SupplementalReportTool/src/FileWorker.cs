using System.IO;
using System.IO.Compression;

namespace Supplemental_Report_Tool
{
	public static class FileWorker
	{
		// writes the YHDP supplemental CSV zip for Sage, replacing a file already at strPath
		public static void WriteZipWithStream(string strPath, string strSummaryCSV, string strRHYElementsCSV, string strProjectCSV)
		{
			// FileMode.Create truncates any existing file, so stale entries from an earlier export
			// never remain.
			using (FileStream fsZip = new FileStream(strPath, FileMode.Create))
			using (ZipArchive zipExport = new ZipArchive(fsZip, ZipArchiveMode.Create))
			{
				WriteEntry(zipExport, "Summary.csv", strSummaryCSV);
				WriteEntry(zipExport, "RHYElements.csv", strRHYElementsCSV);
				WriteEntry(zipExport, "Project.csv", strProjectCSV);
			}
		}

		static void WriteEntry(ZipArchive zipExport, string strEntryName, string strText)
		{
			// Disposing the writer closes the entry. In Create mode only one entry may be open at
			// a time, so each entry must close before the next CreateEntry.
			using (StreamWriter swEntry = new StreamWriter(zipExport.CreateEntry(strEntryName).Open()))
			{
				swEntry.Write(strText);
			}
		}
	}
}
