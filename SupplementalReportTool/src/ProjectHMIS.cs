namespace Supplemental_Report_Tool
{
	public class ProjectHMIS
	{
		public string ProjectID { get; set; }
		public string OrganizationID { get; set; }
		public string ProjectName { get; set; }
		/// <summary>
		/// testCalc treats "4" specially: those enrollments need a date of engagement to count as
		/// active.
		/// </summary>
		public string ProjectType { get; set; }

		// the HMIS name of the project type
		public string strProjectTypeLongName()
		{
			// Codes are text as read from the CSV. Any unlisted code, including "5" or null,
			// returns "".
			switch (ProjectType)
			{
				case "0": return "Emergency Shelter - Entry Exit";
				case "1": return "Emergency Shelter - Night-by-Night";
				case "2": return "Transitional Housing";
				case "3": return "PH - Permanent Supportive Housing";
				case "4": return "Street Outreach";
				case "6": return "Services Only";
				case "7": return "Other";
				case "8": return "Safe Haven";
				case "9": return "PH - Housing Only";
				case "10": return "PH - Housing with Services";
				case "11": return "Day Shelter";
				case "12": return "Homelessness Prevention";
				case "13": return "PH - Rapid Re-Housing";
				case "14": return "Coordinated Entry";
				default: return "";
			}
		}
	}
}
