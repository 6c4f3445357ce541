using System.Collections.Generic;

namespace Supplemental_Report_Tool
{
	/// <summary>
	/// Two EmpEd records count as equal only when all six compared fields match, using string
	/// equality.
	/// </summary>
	class EmpEdComparer : IEqualityComparer<EmpEd>
	{
		public bool Equals(EmpEd x, EmpEd y)
		{
			// Check whether the compared objects reference the same data.
			if (ReferenceEquals(x, y)) return true;

			// Check whether any of the compared objects is null.
			if (x is null || y is null)
				return false;

			return x.EnrollmentID == y.EnrollmentID && x.DataCollectionStage == y.DataCollectionStage && x.PersonalID == y.PersonalID && x.InformationDate == y.InformationDate && x.SchoolStatus == y.SchoolStatus && x.EmploymentEducationID == y.EmploymentEducationID;
		}
		/// <summary>
		/// InformationDate takes part in Equals but not in the hash. That is allowed, because equal
		/// records still hash alike. With XOR, two fields that swap values produce the same hash.
		/// </summary>
		public int GetHashCode(EmpEd EmpEd)
		{
			 // Check whether the object is null
			if (EmpEd is null) return 0;

			int hashPersonalID = EmpEd.PersonalID?.GetHashCode() ?? 0;
			 int hashEmploymentEducationID = EmpEd.EmploymentEducationID?.GetHashCode() ?? 0;
			 int hashEnrollmentID = EmpEd.EnrollmentID?.GetHashCode() ?? 0;
			 int hashDataCollectionStage = EmpEd.DataCollectionStage?.GetHashCode() ?? 0;
			 int hashSchoolStatus = EmpEd.SchoolStatus?.GetHashCode() ?? 0;

			return hashEnrollmentID ^ hashPersonalID ^ hashDataCollectionStage ^ hashSchoolStatus ^ hashEmploymentEducationID;
		}
	}
}
