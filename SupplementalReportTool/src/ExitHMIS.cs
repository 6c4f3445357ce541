/*
 * Holds one row of the exit CSV, with CsvHelper binding columns 0 to 43 to string properties by
 * position through Index attributes. ExitID, ExitDate, Destination, ProjectCompletionStatus and
 * the five safe-exit and connection answers check their input. On failure they append an HTML list
 * item to the row's message list, and except for ExitDate they leave the stored value as it was.
 * Every other column is copied as given. The constructor builds the list before any setter runs,
 * and callers read it through ErrorMessages once the row is filled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
	public class ExitHMIS
	{
		/// <summary>
		/// Accumulates messages from every checking setter on this row; setters append to it
		/// without a null check.
		/// </summary>
		List<string> astrErrorMessages;

		#region Start of Fields 
		// strings to track what fields need to be in the CSV.
		#endregion

		#region Constructor
		public ExitHMIS()
		{
			// Runs before any property assignment, so setters always find a list to append to.
			ErrorCountReset();
		}

		/// <summary>
		/// Swaps in a new list instead of clearing the old one, so a reference taken earlier from
		/// ErrorMessages keeps its messages.
		/// </summary>
		public void ErrorCountReset()
		{
			astrErrorMessages = new List<string>();
		}

		/// <summary>
		/// Exposes the list itself, so callers see later additions and can change its contents.
		/// </summary>
		public List<string> ErrorMessages 
		{
			get	{ return astrErrorMessages; }
		}
		
		#endregion

		#region Start of Properties
		private string strExitID;
		/// <summary>
		/// Column positions come only from the Index values, so they must follow the exit file's
		/// layout.
		/// </summary>
		[Index(0)]
		public string ExitID
		{
			get	{ return strExitID; }

			set	 
			{
				// Only a zero-length ID is reported; one made of spaces is stored. After the
				// message the setter returns, so the ID stays null on a fresh row.
				if( value.Length < 1 )
				{
					astrErrorMessages.Add( "<li>In the Exit.csv there is an ExitID that is blank</li>" );
					return;
				}

				strExitID = value; 
			}
		}

		private string strEnrollmentID;
		[Index(1)]
		public string EnrollmentID
		{
			get { return strEnrollmentID; }
			set { strEnrollmentID = value; }
		}

		private string strPersonalID;
		[Index(2)]
		public string PersonalID
		{
			get { return strPersonalID; }
			set { strPersonalID = value; }
		}

		private string strExitDate;
		private DateTime dtmExitDate;
		[Index(3)]
		public string ExitDate
		{
			get	{ 
				// Returns the parsed date reformatted with the standard pattern; after a failed
				// parse it returns DateTime.MinValue in that format.
				return dtmExitDate.ToString(HMISCSVStandards.DateStandard); 
			}

			set	 
			{ 
				// Whitespace is trimmed before quote marks, so spaces outside the quotes are
				// removed, but spaces inside them stay and make the exact parse fail.
				value = value.Trim().Trim( '"' );
				// TryParseExact overwrites dtmExitDate even when it fails, setting it to
				// DateTime.MinValue. Unlike EntryDate, the rejected text is not kept anywhere.
				if( !DateTime.TryParseExact( value, HMISCSVStandards.DateStandard, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtmExitDate ) )
				{
					astrErrorMessages.Add( "<li>In the Exit.csv the Exit Date is not in the correct format (" + HMISCSVStandards.DateStandard.ToLower() + ")</li>" );
				}
			}
		}

		/// <summary>
		/// Gives the parsed exit date for comparisons; it reads DateTime.MinValue when ExitDate was
		/// missing or invalid.
		/// </summary>
		public DateTime GetExitDateAsDate
		{
			get	{ return this.dtmExitDate; }
		}

		private string strDestination;
		[Index(4)]
		public string Destination
		{
			get { return strDestination; }
			set
			{
				// Trimming lets " 101 " match "101".
				value = value.Trim();
				// The 32 accepted destination codes are compared as exact strings, so "08" fails
				// while "8" passes, and an empty cell is not in the list and is reported. An
				// accepted code returns early and skips the message.
				if( new string[] { "116", "101", "118", "215", "206", "207", "225", "204", "205", "302", "329", "314", "332", "312", "313", "327", "336", "335", "422", "423", "426", "410", "435", "421", "411", "30", "17", "24", "37", "8", "9", "99" }.Contains( value ) )
				{
					strDestination = value;
					return;
				}
				astrErrorMessages.Add( "<li>CSV File: Exit.csv HMIS Data Element: Exit Destination</li>" );
			}
		}
		private string strDestinationSubsidyType;
		/// <summary>
		/// Columns 5 through 8 are kept as given, without trimming or checks.
		/// </summary>
		[Index(5)]
		public string DestinationSubsidyType
		{
			get { return strDestinationSubsidyType; }
			set { strDestinationSubsidyType = value; }
		}

		private string strOtherDestination;
		[Index(6)]
		public string OtherDestination
		{
			get { return strOtherDestination; }
			set { strOtherDestination = value; }
		}

		private string strHousingAssessment;
		[Index(7)]
		public string HousingAssessment
		{
			get { return strHousingAssessment; }
			set { strHousingAssessment = value; }
		}

		private string strSubsidyInformation;
		[Index(8)]
		public string SubsidyInformation
		{
			get { return strSubsidyInformation; }
			set { strSubsidyInformation = value; }
		}

		private string strProjectCompletionStatus;
		[Index(9)]
		public string ProjectCompletionStatus
		{
			get { return strProjectCompletionStatus; }
			set 
			{
				value = value.Trim();
				// Accepts 0 through 3 or blank after trimming; any other text, such as "4", adds a
				// message and leaves the previous value.
				if( new string[] { "0", "1", "2", "3", "" }.Contains( value ) )
				{
					strProjectCompletionStatus = value;
				}
				else 
				{
					astrErrorMessages.Add( "<li>CSV File: Exit.csv HMIS Data Element: ProjectCompletionStatus.</li>" );
				}
			}
		}

		private string strEarlyExitReason;
		/// <summary>
		/// The early-exit, exchange and counseling columns that follow are stored unchecked, and
		/// nothing here ties them to ProjectCompletionStatus.
		/// </summary>
		[Index(10)]
		public string EarlyExitReason
		{
			get { return strEarlyExitReason; }
			set { strEarlyExitReason = value; }
		}

		private string strExchangeForSex;
		[Index(11)]
		public string ExchangeForSex
		{
			get { return strExchangeForSex; }
			set { strExchangeForSex = value; }
		}

		private string strExchangeForSexPastThreeMonths;
		[Index(12)]
		public string ExchangeForSexPastThreeMonths
		{
			get { return strExchangeForSexPastThreeMonths; }
			set { strExchangeForSexPastThreeMonths = value; }
		}

		private string strCountOfExchangeForSex;
		[Index(13)]
		public string CountOfExchangeForSex
		{
			get { return strCountOfExchangeForSex; }
			set { strCountOfExchangeForSex = value; }
		}

		private string strAskedOrForcedToExchangeForSex;
		[Index(14)]
		public string AskedOrForcedToExchangeForSex
		{
			get { return strAskedOrForcedToExchangeForSex; }
			set { strAskedOrForcedToExchangeForSex = value; }
		}

		private string strAskedOrForcedToExchangeForSexPastThreeMonths;
		[Index(15)]
		public string AskedOrForcedToExchangeForSexPastThreeMonths
		{
			get { return strAskedOrForcedToExchangeForSexPastThreeMonths; }
			set { strAskedOrForcedToExchangeForSexPastThreeMonths = value; }
		}

		private string strWorkPlaceViolenceThreats;
		[Index(16)]
		public string WorkPlaceViolenceThreats
		{
			get { return strWorkPlaceViolenceThreats; }
			set { strWorkPlaceViolenceThreats = value; }
		}

		private string strWorkplacePromiseDifference;
		[Index(17)]
		public string WorkplacePromiseDifference
		{
			get { return strWorkplacePromiseDifference; }
			set { strWorkplacePromiseDifference = value; }
		}

		private string strCoercedToContinueWork;
		[Index(18)]
		public string CoercedToContinueWork
		{
			get { return strCoercedToContinueWork; }
			set { strCoercedToContinueWork = value; }
		}

		private string strLaborExploitPastThreeMonths;
		[Index(19)]
		public string LaborExploitPastThreeMonths
		{
			get { return strLaborExploitPastThreeMonths; }
			set { strLaborExploitPastThreeMonths = value; }
		}

		private string strCounselingReceived;
		[Index(20)]
		public string CounselingReceived
		{
			get { return strCounselingReceived; }
			set { strCounselingReceived = value; }
		}

		private string strIndividualCounseling;
		[Index(21)]
		public string IndividualCounseling
		{
			get { return strIndividualCounseling; }
			set { strIndividualCounseling = value; }
		}

		private string strFamilyCounseling;
		[Index(22)]
		public string FamilyCounseling
		{
			get { return strFamilyCounseling; }
			set { strFamilyCounseling = value; }
		}

		private string strGroupCounseling;
		[Index(23)]
		public string GroupCounseling
		{
			get { return strGroupCounseling; }
			set { strGroupCounseling = value; }
		}

		private string strSessionCountAtExit;
		[Index(24)]
		public string SessionCountAtExit
		{
			get { return strSessionCountAtExit; }
			set { strSessionCountAtExit = value; }
		}

		private string strPostExitCounselingPlan;
		[Index(25)]
		public string PostExitCounselingPlan
		{
			get { return strPostExitCounselingPlan; }
			set { strPostExitCounselingPlan = value; }
		}

		private string strSessionsInPlan;
		[Index(26)]
		public string SessionsInPlan
		{
			get { return strSessionsInPlan; }
			set { strSessionsInPlan = value; }
		}

		private string strDestinationSafeClient;
		[Index(27)]
		public string DestinationSafeClient
		{
			get { return strDestinationSafeClient; }
			set 
			{
				value = value.Trim();
				// Accepts 0, 1, 8, 9, 99 or blank, a wider set than the caseworker answer below,
				// which takes only 0, 1, 2 or blank.
				if( new string[] { "0", "1", "8", "9", "99", "" }.Contains( value ) )
				{
						strDestinationSafeClient = value;
				}
				else 
				{
					astrErrorMessages.Add( "<li>CSV File: Exit.csv HMIS Data Element: Safe and Appropriate Exit  Response Option: Exit destination safe -as determined by the Client </li>" );
				}
			}
		}

		private string strDestinationSafeWorker;
		[Index(28)]
		public string DestinationSafeWorker
		{
			get { return strDestinationSafeWorker; }
			set 
			{
				value = value.Trim();
				// From this column through PosCommunityConnections each answer allows only 0, 1, 2
				// or blank. For example, " 2 " is trimmed to "2" and stored, while "8" is reported
				// and not stored.
				if( new string[] { "0", "1", "2", "" }.Contains( value ) )
				{
						strDestinationSafeWorker = value;
				}
				else 
				{
					astrErrorMessages.Add( "<li>CSV File: Exit.csv HMIS Data Element: Safe and Appropriate Exit Response Option: Exit destination safe -as determined by the project/caseworker </li>" );
				}
			}
		}

		private string strPosAdultConnections;
		[Index(29)]
		public string PosAdultConnections
		{
			get { return strPosAdultConnections; }
			set 
			{
				value = value.Trim();
				if( new string[] { "0", "1", "2", "" }.Contains( value ) )
				{
						strPosAdultConnections = value;
				}
				else 
				{
					astrErrorMessages.Add( "<li>CSV File: Exit.csv HMIS Data Element: Safe and Appropriate Exit Response Option: Client has permanent positive adult connections outside of project (PosAdultConnections). </li>" );
				}
			}
		}

		private string strPosPeerConnections;
		[Index(30)]
		public string PosPeerConnections
		{
			get { return strPosPeerConnections; }
			set 
			{
				value = value.Trim();
				if( new string[] { "0", "1", "2", "" }.Contains( value ) )
				{
						strPosPeerConnections = value;
				}
				else 
				{
					astrErrorMessages.Add( "<li>CSV File: Exit.csv HMIS Data Element: Safe and Appropriate Exit Response Option Client has permanent positive peer connections outside of project (PosPeerConnections)</li>" );
				}
			}
		}

		private string strPosCommunityConnections;
		[Index(31)]
		public string PosCommunityConnections
		{
			get { return strPosCommunityConnections; }
			set 
			{
				value = value.Trim();
				if( new string[] { "0", "1", "2", "" }.Contains( value ) )
				{
						strPosCommunityConnections = value;
				}
				else 
				{
					astrErrorMessages.Add( "<li>CSV File: Exit.csv HMIS Data Element: Safe and Appropriate Exit Response Option Client has permanent positive community connections outside of project (PosCommunityConnection)</li>" );
				}
			}
		}

		private string strAftercareDate;
		/// <summary>
		/// The aftercare columns are raw text; unlike ExitDate, AftercareDate is not parsed.
		/// </summary>
		[Index(32)]
		public string AftercareDate
		{
			get { return strAftercareDate; }
			set { strAftercareDate = value; }
		}

		private string strAftercareProvided;
		[Index(33)]
		public string AftercareProvided
		{
			get { return strAftercareProvided; }
			set { strAftercareProvided = value; }
		}

		private string strEmailSocialMedia;
		[Index(34)]
		public string EmailSocialMedia
		{
			get { return strEmailSocialMedia; }
			set { strEmailSocialMedia = value; }
		}

		private string strTelephone;
		[Index(35)]
		public string Telephone
		{
			get { return strTelephone; }
			set { strTelephone = value; }
		}

		private string strInPersonIndividual;
		[Index(36)]
		public string InPersonIndividual
		{
			get { return strInPersonIndividual; }
			set { strInPersonIndividual = value; }
		}

		private string strInPersonGroup;
		[Index(37)]
		public string InPersonGroup
		{
			get { return strInPersonGroup; }
			set { strInPersonGroup = value; }
		}

		private string strCMExitReason;
		[Index(38)]
		public string CMExitReason
		{
			get { return strCMExitReason; }
			set { strCMExitReason = value; }
		}

		private string strDateCreated;
		private DateTime dtmDateCreated;
		/// <summary>
		/// The audit date columns keep their raw text with no parsing, so no format error is ever
		/// reported for them.
		/// </summary>
		[Index(39)]
		public string DateCreated
		{
			get { return strDateCreated; }
			set { strDateCreated = value; }
		}

		private string strDateUpdated;
		private DateTime dtmDateUpdated;
		[Index(40)]
		public string DateUpdated
		{
			get { return strDateUpdated; }
			set { strDateUpdated = value; }
		}

		private string strUserID;
		[Index(41)]
		public string UserID
		{
			get { return strUserID; }
			set { strUserID = value; }
		}

		private string strDateDeleted;
		private DateTime dtmDateDeleted;
		[Index(42)]
		public string DateDeleted
		{
			get { return strDateDeleted; }
			set { strDateDeleted = value; }
		}

		private string strExportID;
		/// <summary>
		/// ExportID is the last mapped column, at Index 43, giving 44 columns per exit row.
		/// </summary>
		[Index(43)]
		public string ExportID
		{
			get { return strExportID; }
			set { strExportID = value; }
		}
		#endregion

	}
}
