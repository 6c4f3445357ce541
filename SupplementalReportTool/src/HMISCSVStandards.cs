using System;
using System.Security.Cryptography;
using System.Text;

namespace Supplemental_Report_Tool
{
	public static class HMISCSVStandards
	{
		// the date format of the HMIS CSV
		public const string DateStandard = "yyyy-MM-dd";

		// HMIS exit destinations grouped by their hundreds
		public static readonly string[] aDestinationHomeless = { "116", "101", "118" };
		public static readonly string[] aDestinationInstitutional = { "215", "206", "207", "225", "204", "205" };
		public static readonly string[] aDestinationTemporaryHousing = { "302", "329", "314", "332", "312", "313", "327", "336", "335" };
		public static readonly string[] aDestinationPermanentHousing = { "422", "423", "426", "410", "435", "421", "411" };
		/// <summary>
		/// These codes fall in no hundred, unlike the groups above.
		/// </summary>
		public static readonly string[] aDestinationOther = { "30", "17", "24", "37", "8", "9", "99" };

		// SHA-256 of the UTF-8 text, as hex
		public static string GetHashString(string strInput)
		{
			// Always 64 uppercase hex characters, for any input including the empty string.
			return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(strInput)));
		}
	}
}
