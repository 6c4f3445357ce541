/*
 * Builds one summary row of counts over youth records and writes it as a CSV line.
 * CalculateSummaryRow fills every count property as a string by making one pass over the
 * DataTableSet list per column, pairing each row with the RowFilter flag at the same index. The
 * income columns add up parsed exit income fields. The history and education columns are left
 * empty when their source field holds no answer in any row. The exit columns sort leavers by
 * destination using the HMISCSVStandards collections, and CSVOutput writes the properties in the
 * order CSVHeader names them.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Supplemental_Report_Tool
{
	public class Summary
	{
		public string FileName { get; set; }
		/// <summary>
		/// The Index attributes give the zero-based CSV column CsvHelper maps to each property when
		/// reading; FileName has none.
		/// </summary>
		[Index(0)] public string TotalYouth { get; set; }
		[Index(1)] public string AllProjectLeavers { get; set; }
		[Index(18)] public string Minor { get; set; }
		[Index(19)] public string Parenting { get; set; }
		[Index(20)] public string ChildWelfareHistory { get; set; }
		[Index(21)] public string JuvenileJusticeHistory { get; set; }
		[Index(22)] public string EarnedIncome { get; set; }
		[Index(23)] public string OtherIncome { get; set; }
		[Index(24)] public string NoIncome { get; set; }
		[Index(25)] public string NotEnrolledEducation { get; set; }
		[Index(26)] public string EnrolledNotAttendingEducation { get; set; }
		[Index(27)] public string CurrentlyEnrolledEducation { get; set; }
		[Index(28)] public string ExitHomeless { get; set; }
		[Index(29)] public string ExitInstitution { get; set; }
		[Index(30)] public string ExitTemporary { get; set; }
		[Index(31)] public string ExitPermanent { get; set; }
		[Index(32)] public string ExitOther { get; set; }

		/// <summary>
		/// Writes FileName in double quotes, then the 17 counts, for 18 fields in all, matching
		/// CSVHeader. A history or education column left empty by CalculateSummaryRow appears as
		/// two adjacent commas.
		/// </summary>
		public string CSVOutput()
		{
			return "\"" + FileName + "\"," +
				TotalYouth + "," +
				AllProjectLeavers + "," +
				Minor + "," +

				this.Parenting + "," +

				ChildWelfareHistory + "," +

				JuvenileJusticeHistory + "," +

				EarnedIncome + "," +
				OtherIncome + "," +
				NoIncome + "," +

				NotEnrolledEducation + "," +
				EnrolledNotAttendingEducation + "," +
				CurrentlyEnrolledEducation + "," +

				ExitHomeless + "," +
				ExitInstitution + "," +
				ExitTemporary + "," +
				ExitPermanent + "," +
				ExitOther;
		}

		public string CSVHeader()
		{
			// The first header cell is a quoted space over the FileName column; in the verbatim
			// string each doubled quote emits one quote.
			return @""" "",""Total youth"",""All project leavers"",""Minor - under 18 & not a child"",""Parenting"",""Child welfare history"",""Juvenile justice history"",""Earned Income"",""Other Income"",""No Income"",""Not currently enrolled in any school or educational course"",""Currently enrolled but NOT attending regularly "",""Currently enrolled and attending regularly "",""Exit -Homeless Situations "",""Exit-Institutional Situations "",""Exit-Temporary Housing Situations "",""Exit-Permanent Housing situation "",""Exit- Other""";
		}

		/// <summary>
		/// Passes false for all three has-data flags, so the child welfare, juvenile justice and
		/// education columns come out empty whenever their source field has no answer in any row.
		/// </summary>
		public void CalculateSummaryRow(List<DataTableSet> dtsDataTableSet, List<bool> RowFilter)
		{
			CalculateSummaryRow(dtsDataTableSet, RowFilter, false, false, false);
		}
		/// <summary>
		/// When true, each bool parameter forces its columns to hold a number, which may be 0, even
		/// when the source field is blank or "99" in every row. RowFilter is read at the same index
		/// as each row, so it needs an entry for every row that reaches that test.
		/// </summary>
		public void CalculateSummaryRow(List<DataTableSet> dtsDataTableSet, List<bool> RowFilter, bool ChildWelfareTotalHasData, bool JuvenileJusticeTotalHasData, bool YESEducationTotalHasData)
		{
			int total = 0;
			// YESorBlank is shared by the history and education passes and is reset before each of
			// them.
			int YESorBlank = 0;
			bool hasdata = false;
			bool hasdatajuvenile = false;
			bool hasdataeducation = false;

			total = 0;
			// A row counts as a youth only when youth is exactly the string "1". The RowFilter
			// flag is checked last, so it is read only for rows that pass the other tests.
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			TotalYouth = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			AllProjectLeavers = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				// age is parsed only for youth rows, because && stops at the first false test. A
				// youth row with a non-numeric or empty age throws FormatException, and a null age
				// throws ArgumentNullException. Age 17 counts and 18 does not.
				if (subDataSet.youth == "1" && int.Parse(subDataSet.age) <= 17 && RowFilter[intIndex])
				{
					total++;
				}
			}
			Minor = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				// Any Child_personalid other than the empty string counts as parenting, and that
				// includes null.
				if (subDataSet.youth == "1" && subDataSet.Child_personalid != "" && RowFilter[intIndex])
				{
					total++;
				}
			}
			Parenting = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				// Only an exit_earned_income of exactly "1" counts here, while the income sums
				// below parse the same field as a number.
				if (subDataSet.youth == "1" && subDataSet.exit_earned_income == "1" && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			EarnedIncome = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				// Sums the 14 non-earned exit income fields for every row before any filter is
				// applied, treating null or empty as 0. A non-numeric value in any row throws
				// FormatException, even when that row would not be counted. For example,
				// exit_ssi_income "1" and exit_tanf_income "1" with the rest empty give 2, which
				// is above 0, so a filtered youth leaver counts.
				int total_other_income_at_exit = 0;
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_unemployment_income) ? 0 : int.Parse(subDataSet.exit_unemployment_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_ssi_income) ? 0 : int.Parse(subDataSet.exit_ssi_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_ssdi_income) ? 0 : int.Parse(subDataSet.exit_ssdi_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_vadisabilityservice_income) ? 0 : int.Parse(subDataSet.exit_vadisabilityservice_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_vadisabilitynonservice_income) ? 0 : int.Parse(subDataSet.exit_vadisabilitynonservice_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_privatedisability_income) ? 0 : int.Parse(subDataSet.exit_privatedisability_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_workerscomp_income) ? 0 : int.Parse(subDataSet.exit_workerscomp_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_tanf_income) ? 0 : int.Parse(subDataSet.exit_tanf_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_ga_income) ? 0 : int.Parse(subDataSet.exit_ga_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_socsecretirement_income) ? 0 : int.Parse(subDataSet.exit_socsecretirement_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_pension_income) ? 0 : int.Parse(subDataSet.exit_pension_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_childsupport_income) ? 0 : int.Parse(subDataSet.exit_childsupport_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_alimony_income) ? 0 : int.Parse(subDataSet.exit_alimony_income);
				total_other_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_othersource_income) ? 0 : int.Parse(subDataSet.exit_othersource_income);
				
				if (subDataSet.youth == "1" && total_other_income_at_exit > 0 && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			OtherIncome = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				// This is the same sum with exit_earned_income added, for 15 fields in all. A row
				// with every field empty sums to 0 and counts as no income. A row with only
				// exit_earned_income "1" sums to 1, so it is not counted here, though it counts
				// under EarnedIncome.
				int total_income_at_exit = 0;
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_earned_income) ? 0 : int.Parse(subDataSet.exit_earned_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_unemployment_income) ? 0 : int.Parse(subDataSet.exit_unemployment_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_ssi_income) ? 0 : int.Parse(subDataSet.exit_ssi_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_ssdi_income) ? 0 : int.Parse(subDataSet.exit_ssdi_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_vadisabilityservice_income) ? 0 : int.Parse(subDataSet.exit_vadisabilityservice_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_vadisabilitynonservice_income) ? 0 : int.Parse(subDataSet.exit_vadisabilitynonservice_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_privatedisability_income) ? 0 : int.Parse(subDataSet.exit_privatedisability_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_workerscomp_income) ? 0 : int.Parse(subDataSet.exit_workerscomp_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_tanf_income) ? 0 : int.Parse(subDataSet.exit_tanf_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_ga_income) ? 0 : int.Parse(subDataSet.exit_ga_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_socsecretirement_income) ? 0 : int.Parse(subDataSet.exit_socsecretirement_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_pension_income) ? 0 : int.Parse(subDataSet.exit_pension_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_childsupport_income) ? 0 : int.Parse(subDataSet.exit_childsupport_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_alimony_income) ? 0 : int.Parse(subDataSet.exit_alimony_income);
				total_income_at_exit += string.IsNullOrEmpty(subDataSet.exit_othersource_income) ? 0 : int.Parse(subDataSet.exit_othersource_income);

				if (subDataSet.youth == "1" && total_income_at_exit == 0 && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			NoIncome = total.ToString();
			
			total = 0;
			YESorBlank = 0;
			hasdata = false;
			// total counts filtered youth whose answer is "1", but hasdata looks at every row and
			// ignores youth and RowFilter. YESorBlank counts rows whose value is anything other
			// than "", "99" or null, and it never drops, so hasdata stays false after the first
			// such row. hasdata therefore ends true only when the list is non-empty and every row
			// is blank, "99" or null; an empty list leaves it false.
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && subDataSet.formerwardchildwelfare == "1" && RowFilter[intIndex])
				{
					total++;
					hasdata = false;
				}
				if (subDataSet.formerwardchildwelfare == "" || subDataSet.formerwardchildwelfare == "99" || subDataSet.formerwardchildwelfare == null)
				{
					if (YESorBlank > 0)
					{
						hasdata = false;
					}
					else
					{
						hasdata = true;
					}
				}
				else
				{
					YESorBlank++;
					hasdata = false;
				}
			}
			// For example, rows with "99", "" and null give hasdata true, so the column is empty
			// unless ChildWelfareTotalHasData is true, in which case it shows 0. A single row with
			// "0" makes hasdata false, and the column shows the count.
			if (hasdata && !ChildWelfareTotalHasData)
			{
				ChildWelfareHistory = "";
			}
			else
			{
				ChildWelfareHistory = total.ToString();
			}

			total = 0;
			YESorBlank = 0;
			hasdatajuvenile = false;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				// This follows the same pattern as the child welfare pass, on
				// formerwardjuvenilejustice, and JuvenileJusticeTotalHasData overrides the empty
				// result.
				if (subDataSet.youth == "1" && subDataSet.formerwardjuvenilejustice == "1" && RowFilter[intIndex])
				{
					total++;
					hasdatajuvenile = false;
				}
				if (subDataSet.formerwardjuvenilejustice == "" || subDataSet.formerwardjuvenilejustice == "99" || subDataSet.formerwardjuvenilejustice == null)
				{
					if (YESorBlank > 0)
					{
						hasdatajuvenile = false;
					}
					else
					{
						hasdatajuvenile = true;
					}
				}
				else
				{
					YESorBlank++;
					hasdatajuvenile = false;
				}
			}
			if (hasdatajuvenile && !JuvenileJusticeTotalHasData)
			{
				JuvenileJusticeHistory = "";
			}
			else
			{
				JuvenileJusticeHistory = total.ToString();
			}

			total = 0;
			YESorBlank = 0;
			hasdataeducation = false;
			// This pass and the next two count filtered youth by CurrentSchoolAttend_exit values
			// "0", "1" and "2" in turn, and each recomputes hasdataeducation the way the child
			// welfare pass does. All three read the same field and share YESEducationTotalHasData,
			// so the three education columns are either all empty or all numbers.
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && subDataSet.CurrentSchoolAttend_exit == "0" && RowFilter[intIndex])
				{
					total++;
					hasdataeducation = false;
				}
				if (subDataSet.CurrentSchoolAttend_exit == "" || subDataSet.CurrentSchoolAttend_exit == "99" || subDataSet.CurrentSchoolAttend_exit == null)
				{
					if (YESorBlank > 0)
					{
						hasdataeducation = false;
					}
					else
					{
						hasdataeducation = true;
					}
				}
				else
				{
					YESorBlank++;
					hasdataeducation = false;
				}
			}
			if (hasdataeducation && !YESEducationTotalHasData)
			{
				NotEnrolledEducation = "";
			}
			else
			{
				NotEnrolledEducation = total.ToString();
			}

			total = 0;
			YESorBlank = 0;
			hasdataeducation = false;
			// Counts the value "1" into EnrolledNotAttendingEducation.
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && subDataSet.CurrentSchoolAttend_exit == "1" && RowFilter[intIndex])
				{
					total++;
					hasdataeducation = false;
				}
				if (subDataSet.CurrentSchoolAttend_exit == "" || subDataSet.CurrentSchoolAttend_exit == "99" || subDataSet.CurrentSchoolAttend_exit == null)
				{
					if (YESorBlank > 0)
					{
						hasdataeducation = false;
					}
					else
					{
						hasdataeducation = true;
					}
				}
				else
				{
					YESorBlank++;
					hasdataeducation = false;
				}
			}
			if (hasdataeducation && !YESEducationTotalHasData)
			{
				EnrolledNotAttendingEducation = "";
			}
			else
			{
				EnrolledNotAttendingEducation = total.ToString();
			}

			total = 0;
			YESorBlank = 0;
			hasdataeducation = false;
			// Counts the value "2" into CurrentlyEnrolledEducation.
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && subDataSet.CurrentSchoolAttend_exit == "2" && RowFilter[intIndex])
				{
					total++;
					hasdataeducation = false;
				}
				if (subDataSet.CurrentSchoolAttend_exit == "" || subDataSet.CurrentSchoolAttend_exit == "99" || subDataSet.CurrentSchoolAttend_exit == null)
				{
					if (YESorBlank > 0)
					{
						hasdataeducation = false;
					}
					else
					{
						hasdataeducation = true;
					}
				}
				else
				{
					YESorBlank++;
					hasdataeducation = false;
				}
			}
			if (hasdataeducation && !YESEducationTotalHasData)
			{
				CurrentlyEnrolledEducation = "";
			}
			else
			{
				CurrentlyEnrolledEducation = total.ToString();
			}

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				// Each of the five exit passes counts filtered youth leavers whose destination is
				// in the matching HMISCSVStandards collection. A destination found in none of them
				// is counted in no exit column, and one listed in several collections is counted
				// in each.
				if (subDataSet.youth == "1" && HMISCSVStandards.aDestinationHomeless.Contains(subDataSet.destination) && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			ExitHomeless = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && HMISCSVStandards.aDestinationInstitutional.Contains(subDataSet.destination) && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			ExitInstitution = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && HMISCSVStandards.aDestinationTemporaryHousing.Contains(subDataSet.destination) && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			ExitTemporary = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && HMISCSVStandards.aDestinationPermanentHousing.Contains(subDataSet.destination) && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			ExitPermanent = total.ToString();

			total = 0;
			foreach ((DataTableSet subDataSet, int intIndex) in dtsDataTableSet.Select((subDataSet, intIndex) => (subDataSet, intIndex)))
			{
				if (subDataSet.youth == "1" && HMISCSVStandards.aDestinationOther.Contains(subDataSet.destination) && subDataSet.leaver == "1" && RowFilter[intIndex])
				{
					total++;
				}
			}
			ExitOther = total.ToString();
		}
	}
}
