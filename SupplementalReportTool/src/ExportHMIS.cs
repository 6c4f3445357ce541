namespace Supplemental_Report_Tool
{
	/// <summary>
	/// Both dates stay as text. ReadHMISCSV checks the first record's dates against DateStandard.
	/// </summary>
	public class ExportHMIS
	{
		public string ExportStartDate { get; set; }
		public string ExportEndDate { get; set; }
	}
}
