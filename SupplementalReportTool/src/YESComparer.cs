/*
 * Defines equality for YES records for hash-based sets, dictionaries or LINQ calls that take a
 * comparer: records match when eight fields agree, and the hash uses seven of them.
 */
using System;
using System.Collections.Generic;

namespace Supplemental_Report_Tool
{
    class YESComparer : IEqualityComparer<YES>
    {
        public bool Equals(YES x, YES y)
        {
            if (Object.ReferenceEquals(x, y))
            {
                // Same object
                return true;
            }
            // Only reached for distinct references, so a single null means no match.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            {
                return false;
            }
            return x.EnrollmentID == y.EnrollmentID && x.DataCollectionStage == y.DataCollectionStage && x.PersonalID == y.PersonalID && x.InformationDate == y.InformationDate && x.CurrentSchoolAttend == y.CurrentSchoolAttend && x.MostRecentEdStatus == y.MostRecentEdStatus && x.CurrentEdStatus == y.CurrentEdStatus && x.YouthEducationStatusID == y.YouthEducationStatusID;
        }

        public int GetHashCode(YES YES)
        {
            // Check for null objects
            if (YES == null)
            {
                return 0;
            }

            // Null fields count as 0. InformationDate is left out of the hash, but Equals also
            // checks it, so equal records still hash alike.
            int hashPersonal = YES.PersonalID?.GetHashCode() ?? 0;

            int hashYes = YES.YouthEducationStatusID?.GetHashCode() ?? 0;

            int hashEnroll = YES.EnrollmentID?.GetHashCode() ?? 0;

            int hashData = YES.DataCollectionStage?.GetHashCode() ?? 0;

            int hashSchool = YES.CurrentSchoolAttend?.GetHashCode() ?? 0;

            int hashMrEd = YES.MostRecentEdStatus?.GetHashCode() ?? 0;

            int hashCurrEd = YES.CurrentEdStatus?.GetHashCode() ?? 0;

            // XOR ignores order, so records with values swapped between fields get the same hash;
            // Equals then tells them apart.
            return hashPersonal ^ hashEnroll ^ hashData ^ hashSchool ^ hashMrEd ^ hashCurrEd ^ hashYes;
        }
    }
}
