using System.Collections.Generic;

namespace Supplemental_Report_Tool
{
	/// <summary>
	/// Lets Distinct merge identical enrollment-exit pairs, for example when Exit.csv repeats an
	/// enrollment's exit.
	/// </summary>
	class IntakeComparer : IEqualityComparer<intake>
	{
		public bool Equals(intake x, intake y)
		{

			// Check whether the compared objects reference the same data.
			if (ReferenceEquals(x, y)) return true;

			// Check whether any of the compared objects is null.
			if (x is null || y is null)
				return false;

			return 
				x.PersonalID == y.PersonalID &&
				x.EnrollmentID == y.EnrollmentID &&
				x.EntryDate == y.EntryDate &&
				x.ExitDate == y.ExitDate;
		}

		public int GetHashCode(intake intake)
		{
			// Check whether the object is null
			if (intake is null) return 0;

			int hashPersonalID = intake.PersonalID?.GetHashCode() ?? 0;
			int hashEnrollmentID = intake.EnrollmentID?.GetHashCode() ?? 0;
			int hashEntryDate = intake.EntryDate?.GetHashCode() ?? 0;
			// An enrollment without an exit carries "" here, which hashes like any other value.
			int hashExitDate = intake.ExitDate?.GetHashCode() ?? 0;
			return
				hashPersonalID ^
				hashEnrollmentID ^ 
				hashEntryDate ^ 
				hashExitDate;
		}
	}
}
