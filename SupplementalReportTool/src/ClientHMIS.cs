namespace Supplemental_Report_Tool
{
	/// <summary>
	/// Holds one client's ID, birth date and race fields as raw strings, with no validation.
	/// </summary>
	public class ClientHMIS
	{
		public string PersonalID { get; set; }
		public string DOB { get; set; }
		public string AmIndAKNative { get; set; }
		public string Asian { get; set; }
		public string BlackAfAmerican { get; set; }
		public string HispanicLatinaeo { get; set; }
		public string MidEastNAfrican { get; set; }
		public string NativeHIPacific { get; set; }
		public string White { get; set; }
		public string RaceNone { get; set; }
	}
}
