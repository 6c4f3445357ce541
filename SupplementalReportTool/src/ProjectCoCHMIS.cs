namespace Supplemental_Report_Tool
{
	/// <summary>
	/// Read from ProjectCoC.csv. That file is optional, so the list may be empty.
	/// </summary>
	public class ProjectCoCHMIS
	{
		public string ProjectID { get; set; }
		public string CoCCode { get; set; }
	}
}
