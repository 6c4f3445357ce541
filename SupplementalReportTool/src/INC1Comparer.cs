using System.Collections.Generic;

namespace Supplemental_Report_Tool
{
	/// <summary>
	/// ReadHMISCSV uses this with Distinct to drop repeated IncomeBenefits.csv rows.
	/// </summary>
	class INC1Comparer : IEqualityComparer<INC1>
	{
		public bool Equals(INC1 x, INC1 y)
		{
			// Check whether the compared objects reference the same data.
			if (ReferenceEquals(x, y)) return true;

			// Check whether any of the compared objects is null.
			if (x is null || y is null)
				return false;

			// Only Earned among the income fields is compared. Rows that differ in other income
			// sources but match here collapse to the first one read.
			return x.EnrollmentID == y.EnrollmentID && x.DataCollectionStage == y.DataCollectionStage && x.PersonalID == y.PersonalID && x.InformationDate == y.InformationDate && x.Earned == y.Earned && x.IncomeBenefitsID == y.IncomeBenefitsID;
		}
		public int GetHashCode(INC1 INC1)
		{
			 // Check whether the object is null
			if (INC1 is null) return 0;

			int hashPersonalID = INC1.PersonalID?.GetHashCode() ?? 0;
			 int hashIncomeBenefitsID = INC1.IncomeBenefitsID?.GetHashCode() ?? 0;
			 int hashEnrollmentID = INC1.EnrollmentID?.GetHashCode() ?? 0;
			 int hashDataCollectionStage = INC1.DataCollectionStage?.GetHashCode() ?? 0;
			 int hashEarned = INC1.Earned?.GetHashCode() ?? 0;

			// InformationDate is compared but not hashed. That is consistent, because equal
			// records still share a hash.
			return hashEnrollmentID ^ hashPersonalID ^ hashDataCollectionStage ^ hashEarned ^ hashIncomeBenefitsID;
		}
	}
}
