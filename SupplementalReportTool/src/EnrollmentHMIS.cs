/*
 * Holds one row of the enrollment CSV. CsvHelper binds each column to a string property by its
 * position, through Index attributes 0 to 66. Most setters store the cell text as given.
 * EnrollmentID, HouseholdID, EntryDate, RelationshipToHoH and the two former-ward properties check
 * their input; when it fails they add an HTML list item to a shared message list instead of
 * throwing. The constructor creates that list before any setter can run, and callers read it
 * through ErrorMessages after the row is filled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
	public class EnrollmentHMIS
	{
		/// <summary>
		/// Collects the messages from every checking setter on this row; it has no initializer, so
		/// it stays null until ErrorCountReset assigns it.
		/// </summary>
		List<string> astrErrorMessages;

		#region Start of Fields 
		// strings to track what fields need to be in the CSV.
		#endregion

		#region Constructor
		public EnrollmentHMIS()
		{
			// Creating the list here means setters called during CSV reading can append to it
			// without a null check.
			ErrorCountReset();
		}

		/// <summary>
		/// Replaces the list with a new empty one rather than clearing it, so a list obtained
		/// earlier from ErrorMessages keeps its old messages while later ones go to the new list.
		/// </summary>
		public void ErrorCountReset()
		{
			astrErrorMessages = new List<string>();
		}

		/// <summary>
		/// Returns the live list, not a copy, so messages added by later setter calls appear in a
		/// reference the caller already holds, until ErrorCountReset swaps it out.
		/// </summary>
		public List<string> ErrorMessages 
		{
			get	{ return astrErrorMessages; }
		}

		#endregion

		#region Start of Properties
		private string strEnrollmentID;
		/// <summary>
		/// CsvHelper binds by column position, so each Index value must match the column's place in
		/// the file; the attribute applies to the property below despite the blank line.
		/// </summary>
		[Index(0)]

		public string EnrollmentID
		{
			get	 
			{ 
				return strEnrollmentID; 
			}

			set	 
			{
				// Only a zero-length string counts as blank, so a cell of spaces is stored as it
				// is. On a blank cell the setter returns early and the field keeps its earlier
				// value, which is null on a new row.
				if( value.Length < 1 )
				{
					astrErrorMessages.Add( "<li>In the Enrollment.csv there is an EnrollmentID that is blank.</li>" );
					return;
				}
				strEnrollmentID = value; 
			}
		}
		
		private string strPersonalID;
		/// <summary>
		/// PersonalID and ProjectID are kept exactly as the reader supplies them, with no trimming
		/// or check.
		/// </summary>
		[Index(1)]
		public string PersonalID {
			get { return strPersonalID; }
			set { strPersonalID = value; }
		}

		private string strProjectID;
		[Index(2)]
		public string ProjectID
		{
			get { return strProjectID; }
			set { strProjectID = value; }
		}

		private string strEntryDate;
		private DateTime dtmEntryDate;
		[Index(3)]
		public string EntryDate
		{
			// Reads back the parsed date, reformatted with the same pattern used to parse it.
			// After a failed parse the out parameter holds DateTime.MinValue, so the getter
			// returns that value formatted, not the bad input.
			get { return dtmEntryDate.ToString(HMISCSVStandards.DateStandard); }
			set
			{
				// Whitespace is trimmed before quote marks, so a cell with spaces outside its
				// quotes is reduced to the bare text. A quoted value with spaces inside the quotes
				// keeps those spaces and then fails the exact parse.
				value = value.Trim().Trim( '"' );
				// Parsing is exact against HMISCSVStandards.DateStandard, with the invariant
				// culture and no style flags, so an extra character, a different separator or
				// inner whitespace makes it fail.
				if( !DateTime.TryParseExact( value, HMISCSVStandards.DateStandard, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtmEntryDate ) )
				{
					astrErrorMessages.Add( "<li>In the Enrollment.csv the Entry Date is not in the correct format (" + HMISCSVStandards.DateStandard.ToLower() + ")</li>" );
					// The rejected text is kept here. A later successful parse does not overwrite
					// it, so it holds the most recent bad input.
					strEntryDate = value;
				}
			}
		}

		/// <summary>
		/// Gives the parsed DateTime for date arithmetic; it is DateTime.MinValue when EntryDate
		/// failed to parse or was never set.
		/// </summary>
		public DateTime GetEntryDateAsDate
		{
			get	{ return this.dtmEntryDate; }
		}

		private string strHouseholdID;
		[Index(4)]
		public string HouseholdID
		{
			get	 
			{ 
				return strHouseholdID; 
			}

			set	 
			{
				// Same blank rule as EnrollmentID: only zero length is rejected, and the prior
				// value is kept.
				if( value.Length < 1 )
				{
					astrErrorMessages.Add( "<li>In the Enrollment.csv there is a HousholdID that is blank.</li>" );
					return;
				}
				strHouseholdID = value; 
			}
		}

		private string strRelationshipToHoH;
		[Index(5)]
		public string RelationshipToHoH
		{
			get { return strRelationshipToHoH; }

			set
			{
				// Trimming first lets a padded code such as " 2 " match "2".
				value = value.Trim();
				// Accepts only 1 to 5 and 99. Unlike the former-ward properties, an empty cell is
				// rejected and reported. A rejected code is not stored, and the message does not
				// name it.
				if( new string[] { "1", "2", "3", "4", "5", "99" }.Contains( value ) )
				{
					strRelationshipToHoH = value;
				}
				else
				{
					astrErrorMessages.Add( "<li>CSV File: Enrollment.csv HMIS Data Element: Relationship to Head of Household</li>" );
				}
			}
		}

		private string strEnrollmentCoC;
		[Index(6)]
		public string EnrollmentCoC
		{
			get { return strEnrollmentCoC; }
			set { strEnrollmentCoC = value; }
		}

		/// <summary>
		/// From here most columns are copied verbatim, with no trimming, range check or message, so
		/// padded or out-of-range codes pass through unchanged.
		/// </summary>
		private string strLivingSituation;
		[Index(7)]
		public string LivingSituation
		{
			get { return strLivingSituation; }
			set { strLivingSituation = value; }
		}
		private string strRentalSubsidyType;
		[Index(8)]
		public string RentalSubsidyType
		{
			get { return strRentalSubsidyType; }
			set { strRentalSubsidyType = value; }
		}

		private string strLengthOfStay;
		[Index(9)]
		public string LengthOfStay
		{
			get { return strLengthOfStay; }
			set { strLengthOfStay = value; }
		}

		private string strLOSUnderThreshold;
		[Index(10)]
		public string LOSUnderThreshold
		{
			get { return strLOSUnderThreshold; }
			set { strLOSUnderThreshold = value; }
		}

		private string strPreviousStreetESSH;
		[Index(11)]
		public string PreviousStreetESSH
		{
			get { return strPreviousStreetESSH; }
			set { strPreviousStreetESSH = value; }
		}

		/// <summary>
		/// Unlike EntryDate, this and the later date columns such as DateOfEngagement and
		/// MoveInDate are stored as raw text, so a badly formatted date raises no message.
		/// </summary>
		private string strDateToStreetESSH;
		[Index(12)]
		public string DateToStreetESSH
		{
			get { return strDateToStreetESSH; }
			set { strDateToStreetESSH = value; }
		}

		private string strTimesHomelessPastThreeYears;
		[Index(13)]
		public string TimesHomelessPastThreeYears
		{
			get { return strTimesHomelessPastThreeYears; }
			set { strTimesHomelessPastThreeYears = value; }
		}

		private string strMonthsHomelessPastThreeYears;
		[Index(14)]
		public string MonthsHomelessPastThreeYears
		{
			get { return strMonthsHomelessPastThreeYears; }
			set { strMonthsHomelessPastThreeYears = value; }
		}

		private string strDisablingCondition;
		[Index(15)]
		public string DisablingCondition
		{
			get { return strDisablingCondition; }
			set { strDisablingCondition = value; }
		}

		private string strDateOfEngagement;
		[Index(16)]
		public string DateOfEngagement
		{
			get { return strDateOfEngagement; }
			set { strDateOfEngagement = value; }
		}

		private string strMoveInDate;
		[Index(17)]
		public string MoveInDate
		{
			get { return strMoveInDate; }
			set { strMoveInDate = value; }
		}

		private string strDateOfPATHStatus;
		[Index(18)]
		public string DateOfPATHStatus
		{
			get { return strDateOfPATHStatus; }
			set { strDateOfPATHStatus = value; }
		}

		private string strClientEnrolledInPATH;
		[Index(19)]
		public string ClientEnrolledInPATH
		{
			get { return strClientEnrolledInPATH; }
			set { strClientEnrolledInPATH = value; }
		}

		private string strReasonNotEnrolled;
		[Index(20)]
		public string ReasonNotEnrolled
		{
			get { return strReasonNotEnrolled; }
			set { strReasonNotEnrolled = value; }
		}

		private string strPercentAMI;
		[Index(21)]
		public string PercentAMI
		{
			get { return strPercentAMI; }
			set { strPercentAMI = value; }
		}

		private string strReferralSource;
		[Index(22)]
		public string ReferralSource
		{
			get { return strReferralSource; }
			set { strReferralSource = value; }
		}

		private string strCountOutreachReferralApproaches;
		[Index(23)]
		public string CountOutreachReferralApproaches
		{
			get { return strCountOutreachReferralApproaches; }
			set { strCountOutreachReferralApproaches = value; }
		}

		private string strDateOfBCPStatus;
		[Index(24)]
		public string DateOfBCPStatus
		{
			get { return strDateOfBCPStatus; }
			set { strDateOfBCPStatus = value; }
		}

		private string strEligibleForRHY;
		[Index(25)]
		public string EligibleForRHY
		{
			get { return strEligibleForRHY; }
			set { strEligibleForRHY = value; }
		}

		private string strReasonNoServices;
		[Index(26)]
		public string ReasonNoServices
		{
			get { return strReasonNoServices; }
			set { strReasonNoServices = value; }
		}

		private string strRunawayYouth;
		[Index(27)]
		public string RunawayYouth
		{
			get { return strRunawayYouth; }
			set { strRunawayYouth = value; }
		}

		private string strFormerWardChildWelfare;
		[Index(28)]
		public string FormerWardChildWelfare
		{
			get { return strFormerWardChildWelfare; }
			set 
			{
				value = value.Trim();
				// Accepts 0, 1, 8, 9, 99 or an empty string. Because trimming runs first, a cell
				// of only spaces is stored as empty, while "2" is rejected and leaves the previous
				// value.
				if( new string[] { "0", "1", "8", "9", "99", "" }.Contains( value ) )
				{
						strFormerWardChildWelfare = value;
				}
				else
				{
					astrErrorMessages.Add( "<li>CSV File: Enrollment.csv HMIS Data Element: Formerly a Ward of Child Welfare/Foster Care Agency </li>" );
				}
			}
		}

		private string strChildWelfareYears;
		/// <summary>
		/// The years and months columns are not checked against the ward answer, so a row answering
		/// 0 above can still carry durations here.
		/// </summary>
		[Index(29)]
		public string ChildWelfareYears
		{
			get { return strChildWelfareYears; }
			set { strChildWelfareYears = value; }
		}

		private string strChildWelfareMonths;
		[Index(30)]
		public string ChildWelfareMonths
		{
			get { return strChildWelfareMonths; }
			set { strChildWelfareMonths = value; }
		}

		private string strFormerWardJuvenileJustice;
		[Index(31)]
		public string FormerWardJuvenileJustice
		{
			get { return strFormerWardJuvenileJustice; }
			set 
			{
				value = value.Trim();
				// Same accepted codes and blank handling as FormerWardChildWelfare; a mismatch
				// adds a message naming the juvenile justice element instead.
				if( new string[] { "0", "1", "8", "9", "99", "" }.Contains( value ) )
				{
					strFormerWardJuvenileJustice = value;
				}
				else 
				{
					astrErrorMessages.Add( "<li>CSV File: Enrollment.csv HMIS Data Element: Formerly a Ward of Juvenile Justice System</li>" );
				}
			}
		}

		private string strJuvenileJusticeYears;
		[Index(32)]
		public string JuvenileJusticeYears
		{
			get { return strJuvenileJusticeYears; }
			set { strJuvenileJusticeYears = value; }
		}

		private string strJuvenileJusticeMonths;
		[Index(33)]
		public string JuvenileJusticeMonths
		{
			get { return strJuvenileJusticeMonths; }
			set { strJuvenileJusticeMonths = value; }
		}

		private string strUnemploymentFam;
		[Index(34)]
		public string UnemploymentFam
		{
			get { return strUnemploymentFam; }
			set { strUnemploymentFam = value; }
		}

		private string strMentalHealthDisorderFam;
		[Index(35)]
		public string MentalHealthDisorderFam
		{
			get { return strMentalHealthDisorderFam; }
			set { strMentalHealthDisorderFam = value; }
		}

		private string strPhysicalDisabilityFam;
		[Index(36)]
		public string PhysicalDisabilityFam
		{
			get { return strPhysicalDisabilityFam; }
			set { strPhysicalDisabilityFam = value; }
		}

		private string strAlcoholDrugUseDisorderFam;
		[Index(37)]
		public string AlcoholDrugUseDisorderFam
		{
			get { return strAlcoholDrugUseDisorderFam; }
			set { strAlcoholDrugUseDisorderFam = value; }
		}

		private string strInsufficientIncome;
		[Index(38)]
		public string InsufficientIncome
		{
			get { return strInsufficientIncome; }
			set { strInsufficientIncome = value; }
		}

		private string strIncarceratedParent;
		[Index(39)]
		public string IncarceratedParent
		{
			get { return strIncarceratedParent; }
			set { strIncarceratedParent = value; }
		}

		private string strVAMCStation;
		[Index(40)]
		public string VAMCStation
		{
			get { return strVAMCStation; }
			set { strVAMCStation = value; }
		}

		private string strTargetScreenReqd;
		[Index(41)]
		public string TargetScreenReqd
		{
			get { return strTargetScreenReqd; }
			set { strTargetScreenReqd = value; }
		}

		private string strTimeToHousingLoss;
		[Index(42)]
		public string TimeToHousingLoss
		{
			get { return strTimeToHousingLoss; }
			set { strTimeToHousingLoss = value; }
		}

		private string strAnnualPercentAMI;
		[Index(43)]
		public string AnnualPercentAMI
		{
			get { return strAnnualPercentAMI; }
			set { strAnnualPercentAMI = value; }
		}

		private string strLiteralHomelessHistory;
		[Index(44)]
		public string LiteralHomelessHistory
		{
			get { return strLiteralHomelessHistory; }
			set { strLiteralHomelessHistory = value; }
		}

		private string strClientLeaseholder;
		[Index(45)]
		public string ClientLeaseholder
		{
			get { return strClientLeaseholder; }
			set { strClientLeaseholder = value; }
		}

		private string strHOHLeasesholder;
		[Index(46)]
		public string HOHLeasesholder
		{
			get { return strHOHLeasesholder; }
			set { strHOHLeasesholder = value; }
		}

		private string strSubsidyAtRisk;
		[Index(47)]
		public string SubsidyAtRisk
		{
			get { return strSubsidyAtRisk; }
			set { strSubsidyAtRisk = value; }
		}

		private string strEvictionHistory;
		[Index(48)]
		public string EvictionHistory
		{
			get { return strEvictionHistory; }
			set { strEvictionHistory = value; }
		}

		private string strCriminalRecord;
		[Index(49)]
		public string CriminalRecord
		{
			get { return strCriminalRecord; }
			set { strCriminalRecord = value; }
		}

		private string strIncarceratedAdult;
		[Index(50)]
		public string IncarceratedAdult
		{
			get { return strIncarceratedAdult; }
			set { strIncarceratedAdult = value; }
		}

		private string strPrisonDischarge;
		[Index(51)]
		public string PrisonDischarge
		{
			get { return strPrisonDischarge; }
			set { strPrisonDischarge = value; }
		}

		private string strSexOffender;
		[Index(52)]
		public string SexOffender
		{
			get { return strSexOffender; }
			set { strSexOffender = value; }
		}

		private string strDisabledHoH;
		[Index(53)]
		public string DisabledHoH
		{
			get { return strDisabledHoH; }
			set { strDisabledHoH = value; }
		}

		private string strCurrentPregnant;
		[Index(54)]
		public string CurrentPregnant
		{
			get { return strCurrentPregnant; }
			set { strCurrentPregnant = value; }
		}

		private string strSingleParent;
		[Index(55)]
		public string SingleParent
		{
			get { return strSingleParent; }
			set { strSingleParent = value; }
		}

		private string strDependentUnder6;
		[Index(56)]
		public string DependentUnder6
		{
			get { return strDependentUnder6; }
			set { strDependentUnder6 = value; }
		}

		private string strHH5Plus;
		[Index(57)]
		public string HH5Plus
		{
			get { return strHH5Plus; }
			set { strHH5Plus = value; }
		}

		private string strCoCPrioritized;
		[Index(58)]
		public string CoCPrioritized
		{
			get { return strCoCPrioritized; }
			set { strCoCPrioritized = value; }
		}

		private string strHPScreeningScore;
		[Index(59)]
		public string HPScreeningScore
		{
			get { return strHPScreeningScore; }
			set { strHPScreeningScore = value; }
		}

		private string strThresholdScore;
		[Index(60)]
		public string ThresholdScore
		{
			get { return strThresholdScore; }
			set { strThresholdScore = value; }
		}

		private string strMentalHealthConsultation;
		[Index(61)]
		public string MentalHealthConsultation
		{
			get { return strMentalHealthConsultation; }
			set { strMentalHealthConsultation = value; }
		}

		private string strDateCreated;
		private DateTime dtmDateCreated;
		/// <summary>
		/// DateCreated, DateUpdated and DateDeleted keep their text with no parsing or format
		/// check, so any value is accepted.
		/// </summary>
		[Index(62)]
		public string DateCreated
		{
			get { return strDateCreated; }
			set { strDateCreated = value; }
		}

		private string strDateUpdated;
		private DateTime dtmDateUpdated;
		[Index(63)]
		public string DateUpdated
		{
			get { return strDateUpdated; }
			set { strDateUpdated = value; }
		}

		private string strUserID;
		[Index(64)]
		public string UserID
		{
			get { return strUserID; }
			set { strUserID = value; }
		}

		private string strDateDeleted;
		private DateTime dtmDateDeleted;
		[Index(65)]
		public string DateDeleted
		{
			get { return strDateDeleted; }
			set { strDateDeleted = value; }
		}

		private string strExportID;
		/// <summary>
		/// ExportID is the last mapped column, at Index 66, so a row spans 67 columns; a column
		/// added after it takes Index 67.
		/// </summary>
		[Index(66)]
		public string ExportID
		{
			get { return strExportID; }
			set { strExportID = value; }
		}

        #endregion

    }
}
