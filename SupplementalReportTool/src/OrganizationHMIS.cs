namespace Supplemental_Report_Tool
{
	/// <summary>
	/// CsvHelper fills this from Organization.csv, matching columns to property names.
	/// </summary>
	public class OrganizationHMIS
	{
		public string OrganizationID { get; set; }
		public string OrganizationName { get; set; }
	}
}
