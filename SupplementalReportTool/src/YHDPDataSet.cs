using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using CsvHelper;

namespace Supplemental_Report_Tool
{
	public class YHDPDataSet
	{
		/// <summary>
		/// Holds errors and warnings together, and each message already carries its own &lt;li&gt;
		/// tags. HasErrors and HasWarnings tell the two kinds apart.
		/// </summary>
		List<string> astrErrorMessages = new List<string>();

		#region Start of Properties
		public List<ExportHMIS> ExportRecords { get; set; } = new List<ExportHMIS>();
		public List<OrganizationHMIS> OrganizationRecords { get; set; } = new List<OrganizationHMIS>();
		public List<ProjectHMIS> ProjectRecords { get; set; } = new List<ProjectHMIS>();
		public List<ProjectCoCHMIS> ProjectCoCRecords { get; set; } = new List<ProjectCoCHMIS>();
		public List<ClientHMIS> ClientRecords { get; set; } = new List<ClientHMIS>();
		public List<EnrollmentHMIS> EnrollmentRecords { get; set; } = new List<EnrollmentHMIS>();
		public List<ExitHMIS> ExitRecords { get; set; } = new List<ExitHMIS>();
		public List<HDV> HDVRecords { get; set; } = new List<HDV>();
		public List<INC1> INC1Records { get; set; } = new List<INC1>();
		public List<YES> YESRecords { get; set; } = new List<YES>();

		/// <summary>
		/// Set only by AddError and never cleared, so one dataset should be loaded once.
		/// </summary>
		public bool HasErrors { get; set; }
		public bool HasWarnings { get; set; }
		public int TotalYouth { get; set; }
		public string CSVFilesSummery { get; set; } = "";
		public string CSVFilesRHYElements { get; set; } = "";

		// every error and warning, each message once, for the Error and Warning screens
		public string ErrorMessages
		{
			// Distinct keeps the first occurrence in order. A message raised by many records
			// therefore shows once.
			get { return "<ul>" + string.Concat(astrErrorMessages.Distinct()) + "</ul>"; }
		}
		#endregion

		#region Import
		// reads the hashed HMIS CSV zip at strPath into the dataset it is given
		public YHDPDataSet LoadData(string strPath, YHDPDataSet ydsDataSet)
		{
			ZipArchive zipHMIS;
			try
			{
				zipHMIS = ZipFile.OpenRead(strPath);
			}
			catch (Exception)
			{
				ydsDataSet.AddError("<li>The file selected is not a readable zip file.</li>");
				return ydsDataSet;
			}
			// The archive is opened outside the using so that an open failure can be reported
			// instead of thrown.
			using (zipHMIS)
			{
				ydsDataSet.ReadHMISCSV(zipHMIS);
			}
			return ydsDataSet;
		}

		void ReadHMISCSV(ZipArchive zipHMIS)
		{
			// A missing required file adds an error, and a missing optional one adds a warning.
			// Either way the list becomes empty, so later code never sees null.
			ExportRecords = ReadCSV<ExportHMIS>(zipHMIS, "Export.csv", true);
			OrganizationRecords = ReadCSV<OrganizationHMIS>(zipHMIS, "Organization.csv", true);
			ProjectRecords = ReadCSV<ProjectHMIS>(zipHMIS, "Project.csv", true);
			ClientRecords = ReadCSV<ClientHMIS>(zipHMIS, "Client.csv", true);
			EnrollmentRecords = ReadCSV<EnrollmentHMIS>(zipHMIS, "Enrollment.csv", true);
			ExitRecords = ReadCSV<ExitHMIS>(zipHMIS, "Exit.csv", true);
			ProjectCoCRecords = ReadCSV<ProjectCoCHMIS>(zipHMIS, "ProjectCoC.csv", false);
			HDVRecords = ReadCSV<HDV>(zipHMIS, "HealthAndDV.csv", false).Distinct(new HDVComparer()).ToList();
			INC1Records = ReadCSV<INC1>(zipHMIS, "IncomeBenefits.csv", false).Distinct(new INC1Comparer()).ToList();
			YESRecords = ReadCSV<YES>(zipHMIS, "YouthEducationStatus.csv", false).Distinct(new YESComparer()).ToList();

			// The format check runs only when Export.csv exists, because a missing file is already
			// reported. testCalc's text comparisons depend on these dates being yyyy-MM-dd.
			if (FindCSV(zipHMIS, "Export.csv") != null)
			{
				if (ExportRecords.Count == 0)
				{
					AddError("<li>The Export.csv has no export record.</li>");
				}
				else if (!IsHMISDate(ExportRecords[0].ExportStartDate) || !IsHMISDate(ExportRecords[0].ExportEndDate))
				{
					AddError("<li>In the Export.csv the Export Start Date or Export End Date is not in the correct format (" + HMISCSVStandards.DateStandard.ToLower() + ")</li>");
				}
			}
			// Each enrollment and exit row carries its own message list. Those messages are copied
			// here so they surface as errors.
			foreach (List<string> astrRecordMessages in EnrollmentRecords.Select(e => e.ErrorMessages).Concat(ExitRecords.Select(x => x.ErrorMessages)))
			{
				foreach (string strMessage in astrRecordMessages)
				{
					AddError(strMessage);
				}
			}
		}

		static ZipArchiveEntry FindCSV(ZipArchive zipHMIS, string strFileName)
		{
			// Matches on the entry name alone, ignoring folders and case. If two folders hold the
			// same name, the first entry listed wins.
			return zipHMIS.Entries.FirstOrDefault(e => string.Equals(e.Name, strFileName, StringComparison.OrdinalIgnoreCase));
		}

		List<T> ReadCSV<T>(ZipArchive zipHMIS, string strFileName, bool blnRequired)
		{
			ZipArchiveEntry zipEntry = FindCSV(zipHMIS, strFileName);
			if (zipEntry == null)
			{
				if (blnRequired)
				{
					AddError("<li>The HMIS CSV is missing the required file " + strFileName + ".</li>");
				}
				else
				{
					AddWarning("<li>The HMIS CSV does not contain " + strFileName + ".</li>");
				}
				return new List<T>();
			}
			try
			{
				using (StreamReader srCSV = new StreamReader(zipEntry.Open()))
				using (CsvReader csvReader = new CsvReader(srCSV, CultureInfo.InvariantCulture))
				{
					// ToList must run inside the usings. GetRecords yields lazily and would fail
					// once the reader is disposed.
					return csvReader.GetRecords<T>().ToList();
				}
			}
			catch (Exception ex)
			{
				// Only the first line of the exception message is kept. It is HTML-encoded because
				// the messages are rendered as markup.
				AddError("<li>The " + strFileName + " could not be read: " + WebUtility.HtmlEncode(ex.Message.Split('\n')[0].Trim()) + "</li>");
				return new List<T>();
			}
		}

		static bool IsHMISDate(string strDate)
		{
			// Exact match only: a single-digit month or day without its leading zero fails.
			return DateTime.TryParseExact(strDate, HMISCSVStandards.DateStandard, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
		}
		#endregion

		#region Calculation
		// runs the supplemental calculation over the report period of the Export.csv
		public void testCalc()
		{
			try
			{
				string strReportStart = ExportRecords[0].ExportStartDate;
				string strReportEnd = ExportRecords[0].ExportEndDate;
				// Looking up an absent key in an ILookup returns an empty sequence, not an
				// exception.
				ILookup<string, EnrollmentHMIS> lkpEnrollments = EnrollmentRecords.ToLookup(e => e.EnrollmentID);
				ILookup<string, ExitHMIS> lkpExits = ExitRecords.ToLookup(x => x.EnrollmentID);
				ILookup<string, ClientHMIS> lkpClients = ClientRecords.ToLookup(c => c.PersonalID);

				// every enrollment with its exit
				List<intake> aIntake = (from enrollment in EnrollmentRecords
										from exit in lkpExits[enrollment.EnrollmentID].DefaultIfEmpty()
										select new intake
										{
											PersonalID = enrollment.PersonalID,
											EnrollmentID = enrollment.EnrollmentID,
											EntryDate = enrollment.EntryDate,
											ExitDate = exit == null ? "" : exit.ExitDate
										}).Distinct(new IntakeComparer()).ToList();

				// the enrollments active in the report period, the latest of each client marked
				List<Latest_active_intake> aActive = new List<Latest_active_intake>();
				foreach (intake inIntake in aIntake)
				{
					// The key always exists, since every intake came from EnrollmentRecords. If
					// EnrollmentIDs repeat, the first record wins.
					EnrollmentHMIS enrollment = lkpEnrollments[inIntake.EnrollmentID].First();
					ProjectHMIS project = ProjectRecords.FirstOrDefault(p => p.ProjectID == enrollment.ProjectID);
					Latest_active_intake laiActive = new Latest_active_intake
					{
						PersonalID = inIntake.PersonalID,
						EnrollmentID = inIntake.EnrollmentID,
						EntryDate = inIntake.EntryDate,
						ExitDate = inIntake.ExitDate,
						ProjectType = project == null ? "" : project.ProjectType,
						DateOfEngagement = enrollment.DateOfEngagement,
						ReportEnddate = strReportEnd,
						Latest = "0"
					};
					// Ordinal comparison matches date order because every date is zero-padded
					// yyyy-MM-dd. An enrollment counts if it starts by the report end and has no
					// exit or exits on or after the report start.
					if (string.CompareOrdinal(laiActive.EntryDate, strReportEnd) <= 0
						&& (laiActive.ExitDate == "" || string.CompareOrdinal(laiActive.ExitDate, strReportStart) >= 0)
						&& (laiActive.ProjectType != "4" || (!string.IsNullOrEmpty(laiActive.DateOfEngagement) && string.CompareOrdinal(laiActive.DateOfEngagement, strReportEnd) <= 0)))
					{
						aActive.Add(laiActive);
					}
				}
				foreach (IGrouping<string, Latest_active_intake> grpClient in aActive.GroupBy(a => a.PersonalID))
				{
					// The marked objects are the same instances held in aActive. OrderByDescending
					// is stable, so among equal entry dates the earlier intake in the list is
					// marked.
					grpClient.OrderByDescending(a => a.EntryDate, StringComparer.Ordinal).First().Latest = "1";
				}
				List<Latest_active_intake> aLatest = aActive.Where(a => a.Latest == "1").ToList();

				// age at the later of project start and report start
				List<Age> aAge = new List<Age>();
				foreach (Latest_active_intake laiLatest in aLatest)
				{
					ClientHMIS client = lkpClients[laiLatest.PersonalID].FirstOrDefault();
					// A client with no record or an unparseable DOB gets no Age row. Later that
					// client's age is "" and they are never youth.
					if (client != null && DateTime.TryParseExact(client.DOB, HMISCSVStandards.DateStandard, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dtmDOB))
					{
						// ParseExact throws on a malformed entry date, which aborts the whole
						// calculation through the catch below.
						DateTime dtmAgeDate = DateTime.ParseExact(string.CompareOrdinal(laiLatest.EntryDate, strReportStart) > 0 ? laiLatest.EntryDate : strReportStart, HMISCSVStandards.DateStandard, CultureInfo.InvariantCulture);
						// Example: 20 years apart by year, but the birthday falls later in the
						// year than the age date, so the age is 19. A Feb 29 birth counts as Feb
						// 28 in non-leap years.
						int intAge = dtmAgeDate.Year - dtmDOB.Year;
						if (dtmDOB.AddYears(intAge) > dtmAgeDate)
						{
							intAge--;
						}
						aAge.Add(new Age { personalid = laiLatest.PersonalID, entry_enrollmentid = laiLatest.EnrollmentID, exportstartdate = strReportStart, dob = client.DOB, entrydate = laiLatest.EntryDate, age = intAge });
					}
				}

				// one row per latest enrollment with its client, exit, health, income and education data
				List<Together> aTogether = new List<Together>();
				foreach (Latest_active_intake laiLatest in aLatest)
				{
					EnrollmentHMIS enrollment = lkpEnrollments[laiLatest.EnrollmentID].First();
					ClientHMIS client = lkpClients[laiLatest.PersonalID].FirstOrDefault() ?? new ClientHMIS();
					// Only an exit on or before the report end counts. An enrollment that exits
					// later is treated as still enrolled, and leaver becomes "0".
					ExitHMIS exit = lkpExits[laiLatest.EnrollmentID].FirstOrDefault(x => string.CompareOrdinal(x.ExitDate, strReportEnd) <= 0);
					// Stage "1" rows fill the start fields and stage "3" rows fill the exit
					// fields. A missing row leaves those fields "".
					HDV hdvStart = HDVRecords.FirstOrDefault(h => h.EnrollmentID == laiLatest.EnrollmentID && h.DataCollectionStage == "1");
					INC1 incExit = INC1Records.FirstOrDefault(i => i.EnrollmentID == laiLatest.EnrollmentID && i.DataCollectionStage == "3");
					YES yesExit = YESRecords.FirstOrDefault(y => y.EnrollmentID == laiLatest.EnrollmentID && y.DataCollectionStage == "3");
					YES yesStart = YESRecords.FirstOrDefault(y => y.EnrollmentID == laiLatest.EnrollmentID && y.DataCollectionStage == "1");
					aTogether.Add(new Together
					{
						personalid = laiLatest.PersonalID,
						householdid = enrollment.HouseholdID,
						relationshiptohoh = enrollment.RelationshipToHoH,
						entry_enrollmentid = enrollment.EnrollmentID,
						exit_enrollmentid = exit?.EnrollmentID ?? "",
						dob = client.DOB,
						amindaknative = client.AmIndAKNative,
						asian = client.Asian,
						blackafamerican = client.BlackAfAmerican,
						Hispanic = client.HispanicLatinaeo,
						MENA = client.MidEastNAfrican,
						nativehiotherpacific = client.NativeHIPacific,
						white = client.White,
						racenone = client.RaceNone,
						projectid = enrollment.ProjectID,
						entrydate = enrollment.EntryDate,
						formerwardchildwelfare = enrollment.FormerWardChildWelfare,
						formerwardjuvenilejustice = enrollment.FormerWardJuvenileJustice,
						exitdate = exit?.ExitDate ?? "",
						projectcompletionstatus = exit?.ProjectCompletionStatus ?? "",
						destinationsafeclient = exit?.DestinationSafeClient ?? "",
						destinationsafeworker = exit?.DestinationSafeWorker ?? "",
						posadultconnections = exit?.PosAdultConnections ?? "",
						pospeerconnections = exit?.PosPeerConnections ?? "",
						poscommunityconnections = exit?.PosCommunityConnections ?? "",
						destination = exit?.Destination ?? "",
						pregnancystatus = hdvStart?.PregnancyStatus ?? "",
						exit_earned_income = incExit?.Earned ?? "",
						exit_unemployment_income = incExit?.Unemployment ?? "",
						exit_ssi_income = incExit?.SSI ?? "",
						exit_ssdi_income = incExit?.SSDI ?? "",
						exit_vadisabilityservice_income = incExit?.VADisabilityService ?? "",
						exit_vadisabilitynonservice_income = incExit?.VADisabilityNonService ?? "",
						exit_privatedisability_income = incExit?.PrivateDisability ?? "",
						exit_workerscomp_income = incExit?.WorkersComp ?? "",
						exit_tanf_income = incExit?.TANF ?? "",
						exit_ga_income = incExit?.GA ?? "",
						exit_socsecretirement_income = incExit?.SocSecRetirement ?? "",
						exit_pension_income = incExit?.Pension ?? "",
						exit_childsupport_income = incExit?.ChildSupport ?? "",
						exit_alimony_income = incExit?.Alimony ?? "",
						exit_othersource_income = incExit?.OtherIncomeSource ?? "",
						CurrentSchoolAttend_exit = yesExit?.CurrentSchoolAttend ?? "",
						CurrentSchoolAttend_start = yesStart?.CurrentSchoolAttend ?? ""
					});
				}

				// parenting youth: a head of household aged 24 or under with a child in the household
				List<Parenting> aParenting = (from parent in aTogether
											  join age in aAge on parent.entry_enrollmentid equals age.entry_enrollmentid
											  join child in aTogether on parent.householdid equals child.householdid
											  where parent.relationshiptohoh == "1" && age.age <= 24 && child.relationshiptohoh == "2"
											  select new Parenting { Parent_personalid = parent.personalid, enrollmentid = parent.entry_enrollmentid, Child_personalid = child.personalid }).ToList();

				// every member of a household with someone over 24
				List<Nonyouth> aNonyouth = (from older in aTogether
											join age in aAge on older.entry_enrollmentid equals age.entry_enrollmentid
											where age.age > 24
											join member in aTogether on older.householdid equals member.householdid
											select new Nonyouth { personalid = member.personalid, householdid = member.householdid, enrollmentid = member.entry_enrollmentid, personalid2 = older.personalid }).ToList();

				// a Together row plus age, parenting, leaver, household and youth flags
				List<DataTableSet> aDataTableSet = new List<DataTableSet>();
				foreach (Together together in aTogether)
				{
					DataTableSet dtsRow = new DataTableSet();
					// Every Together property needs a same-named, assignable property on
					// DataTableSet. Otherwise GetProperty returns null and the calculation fails.
					foreach (System.Reflection.PropertyInfo piTogether in typeof(Together).GetProperties())
					{
						typeof(DataTableSet).GetProperty(piTogether.Name).SetValue(dtsRow, piTogether.GetValue(together));
					}
					Age ageRow = aAge.FirstOrDefault(a => a.entry_enrollmentid == together.entry_enrollmentid);
					// A parent with several children records only the first child found.
					Parenting parenting = aParenting.FirstOrDefault(p => p.Parent_personalid == together.personalid);
					dtsRow.age = ageRow == null ? "" : ageRow.age.ToString();
					dtsRow.Child_personalid = parenting == null ? "" : parenting.Child_personalid;
					dtsRow.leaver = together.exit_enrollmentid != "" ? "1" : "0";
					dtsRow.nonyouthhh = aNonyouth.Any(n => n.personalid == together.personalid) ? "1" : "0";
					// Youth requires a known age of 24 or under, no member over 24 in the
					// household, and not being the child of a parenting youth.
					dtsRow.youth = ageRow != null && ageRow.age <= 24 && dtsRow.nonyouthhh == "0" && !aParenting.Any(p => p.Child_personalid == together.personalid) ? "1" : "0";
					aDataTableSet.Add(dtsRow);
				}

				// the summary: the total, then each race
				Summary sumTotal = new Summary { FileName = "Total" };
				// Filter lists line up with aDataTableSet by index. This one selects every row.
				sumTotal.CalculateSummaryRow(aDataTableSet, aDataTableSet.Select(d => true).ToList());
				List<Summary> aSummary = new List<Summary> { sumTotal };
				foreach ((string strRowName, Func<DataTableSet, bool> fnRowFilter) in new (string, Func<DataTableSet, bool>)[]
				{
					("American Indian, Alaska Native, or Indigenous", d => d.amindaknative == "1"),
					("Asian or Asian American", d => d.asian == "1"),
					("Black, African American, or African", d => d.blackafamerican == "1"),
					("Hispanic/Latina/e/o", d => d.Hispanic == "1"),
					("Middle Eastern or North African", d => d.MENA == "1"),
					("Native Hawaiian or Pacific Islander", d => d.nativehiotherpacific == "1"),
					("White", d => d.white == "1"),
					("Client doesn't know/prefers not to answer/data not collected", d => d.racenone == "8" || d.racenone == "9" || d.racenone == "99")
				})
				{
					Summary sumRace = new Summary { FileName = strRowName };
					// Tells each race row whether the total had any data for the three history and
					// school columns.
					sumRace.CalculateSummaryRow(aDataTableSet, aDataTableSet.Select(fnRowFilter).ToList(), sumTotal.ChildWelfareHistory != "", sumTotal.JuvenileJusticeHistory != "", sumTotal.NotEnrolledEducation != "");
					aSummary.Add(sumRace);
				}
				CSVFilesSummery = sumTotal.CSVHeader() + "\n" + string.Join("\n", aSummary.Select(s => s.CSVOutput()));

				// the RHY elements: the safe exit answers of leavers, and pregnancy at project start
				List<RHYElements> aRHYElements = new List<RHYElements>();
				foreach ((string strRowName, Func<DataTableSet, bool> fnRowFilter) in new (string, Func<DataTableSet, bool>)[]
				{
					("Completed project", d => d.leaver == "1" && d.projectcompletionstatus == "1"),
					("Exit destination safe - client", d => d.leaver == "1" && d.destinationsafeclient == "1"),
					("Exit destination safe - worker", d => d.leaver == "1" && d.destinationsafeworker == "1"),
					("Permanent positive adult connections", d => d.leaver == "1" && d.posadultconnections == "1"),
					("Permanent positive peer connections", d => d.leaver == "1" && d.pospeerconnections == "1"),
					("Permanent positive community connections", d => d.leaver == "1" && d.poscommunityconnections == "1"),
					("Pregnant at project start", d => d.pregnancystatus == "1")
				})
				{
					RHYElements rhyRow = new RHYElements { RowName = strRowName };
					rhyRow.CalculateRHYRow(aDataTableSet, aDataTableSet.Select(fnRowFilter).ToList());
					aRHYElements.Add(rhyRow);
				}
				CSVFilesRHYElements = new RHYElements().CSVHeader() + "\n" + string.Join("\n", aRHYElements.Select(r => r.CSVOutput()));

				// Throws if the total is not a number, and the catch then reports it.
				TotalYouth = int.Parse(sumTotal.TotalYouth);
				if (TotalYouth == 0)
				{
					AddWarning("<li>There are no youth in the report period.</li>");
				}
				if (sumTotal.ChildWelfareHistory == "")
				{
					AddWarning("<li>No client has data for Formerly a Ward of Child Welfare/Foster Care Agency.</li>");
				}
				if (sumTotal.JuvenileJusticeHistory == "")
				{
					AddWarning("<li>No client has data for Formerly a Ward of Juvenile Justice System.</li>");
				}
				if (sumTotal.NotEnrolledEducation == "")
				{
					AddWarning("<li>No client has data for Current School Attendance at exit.</li>");
				}
			}
			catch (Exception ex)
			{
				// Any exception stops the remaining steps. CSV text assigned before the failure
				// stays set.
				AddError("<li>The calculation could not be completed: " + WebUtility.HtmlEncode(ex.Message) + "</li>");
			}
		}
		#endregion

		/// <summary>
		/// Errors and warnings share one list, so only the flag set here differs between them.
		/// </summary>
		void AddError(string strMessage)
		{
			HasErrors = true;
			astrErrorMessages.Add(strMessage);
		}

		void AddWarning(string strMessage)
		{
			HasWarnings = true;
			astrErrorMessages.Add(strMessage);
		}
	}
}
