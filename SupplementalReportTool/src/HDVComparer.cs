using System.Collections.Generic;

namespace Supplemental_Report_Tool
{
	/// <summary>
	/// ReadHMISCSV uses this with Distinct to drop repeated HealthAndDV.csv rows.
	/// </summary>
	class HDVComparer : IEqualityComparer<HDV>
	{
		public bool Equals(HDV x, HDV y)
		{
			// Check whether the compared objects reference the same data.
			if (ReferenceEquals(x, y)) return true;

			// Check whether any of the compared objects is null.
			if (x is null || y is null)
				return false;

			// InformationDate takes part in equality but not in the hash. This stays consistent,
			// because records that are equal always hash alike.
			return x.EnrollmentID == y.EnrollmentID && x.DataCollectionStage == y.DataCollectionStage && x.PersonalID == y.PersonalID && x.InformationDate == y.InformationDate && x.PregnancyStatus == y.PregnancyStatus && x.HealthAndDVID == y.HealthAndDVID;
		}
		public int GetHashCode(HDV HDV)
		{
			 // Check whether the object is null
			if (HDV is null) return 0;

			int hashPersonalID = HDV.PersonalID?.GetHashCode() ?? 0;
			 int hashHealthAndDVID = HDV.HealthAndDVID?.GetHashCode() ?? 0;
			 int hashEnrollmentID = HDV.EnrollmentID?.GetHashCode() ?? 0;
			 int hashDataCollectionStage = HDV.DataCollectionStage?.GetHashCode() ?? 0;
			 int hashPregnancyStatus = HDV.PregnancyStatus?.GetHashCode() ?? 0;

			// XOR means swapped field values hash the same. That only adds collisions and never
			// affects equality.
			return hashEnrollmentID ^ hashPersonalID ^ hashDataCollectionStage ^ hashPregnancyStatus ^ hashHealthAndDVID;
		}
	}
}
