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

            int hashPersonal = YES.PersonalID.GetHashCode();

            int hashYes = YES.YouthEducationStatusID.GetHashCode();

            int hashEnroll = YES.EnrollmentID.GetHashCode();

            int hashData = YES.DataCollectionStage.GetHashCode();

            int hashSchool = YES.CurrentSchoolAttend.GetHashCode();

            int hashMrEd = YES.MostRecentEdStatus.GetHashCode();

            int hashCurrEd = YES.CurrentEdStatus.GetHashCode();

            return hashPersonal ^ hashEnroll ^ hashData ^ hashSchool ^ hashMrEd ^ hashCurrEd ^ hashYes;
        }
    }
}
