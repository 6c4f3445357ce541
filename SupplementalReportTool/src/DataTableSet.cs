/*
 * Carries one wide person and enrollment row that CsvHelper reads by column position, and turns it
 * into one output line with its identifiers hashed. CSVOutput appends a fixed suffix to the
 * person, household, entry enrollment, exit enrollment and project ids and passes each through
 * HMISCSVStandards.GetHashString. It then joins those results with the other fields by a comma and
 * a space. CSVHeader gives 44 matching placeholder names, so both methods must keep the same count
 * and order. The dob, Child_personalid, leaver, youth and nonyouthhh properties are read but never
 * written out.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
    public class DataTableSet
    {
        /// <summary>
        /// Index gives the zero-based column CsvHelper reads into the property; gaps in the
        /// numbers, such as 20 or 34 to 40, are columns that no attribute here names.
        /// </summary>
        [Index(0)]
        public string personalid { get; set; }

        [Index(1)]
        public string dob { get; set; }

        [Index(2)]
        public string amindaknative { get; set; }

        /// <summary>
        /// The race fields from here to racenone carry no Index attribute, and neither do the exit
        /// income fields after exit_earned_income.
        /// </summary>
        public string asian { get; set; }

        public string blackafamerican { get; set; }

        public string Hispanic { get; set; }

        public string MENA { get; set; }

        public string nativehiotherpacific { get; set; }

        public string white { get; set; }

        public string racenone { get; set; }

        [Index(16)]
        public string entry_enrollmentid { get; set; }

        [Index(17)]
        public string householdid { get; set; }

        [Index(18)]
        public string projectid { get; set; }

        [Index(19)]
        public string entrydate { get; set; }

        [Index(21)]
        public string relationshiptohoh { get; set; }

        [Index(22)]
        public string formerwardchildwelfare { get; set; }

        [Index(23)]
        public string formerwardjuvenilejustice { get; set; }

        [Index(24)]
        public string exit_enrollmentid { get; set; }

        [Index(25)]
        public string exitdate { get; set; }

        [Index(26)]
        public string projectcompletionstatus { get; set; }

        [Index(27)]
        public string destinationsafeclient { get; set; }

        [Index(28)]
        public string destinationsafeworker { get; set; }

        [Index(29)]
        public string posadultconnections { get; set; }

        [Index(30)]
        public string pospeerconnections { get; set; }

        [Index(31)]
        public string poscommunityconnections { get; set; }

        [Index(32)]
        public string destination { get; set; }

        [Index(33)]
        public string pregnancystatus { get; set; }

        [Index(41)]
        public string exit_earned_income { get; set; }
        public string exit_unemployment_income { get; set; }
        public string exit_ssi_income { get; set; }
        public string exit_ssdi_income { get; set; }
        public string exit_vadisabilityservice_income { get; set; }
        public string exit_vadisabilitynonservice_income { get; set; }
        public string exit_privatedisability_income { get; set; }
        public string exit_workerscomp_income { get; set; }
        public string exit_tanf_income { get; set; }
        public string exit_ga_income { get; set; }
        public string exit_socsecretirement_income { get; set; }
        public string exit_pension_income { get; set; }
        public string exit_childsupport_income { get; set; }
        public string exit_alimony_income { get; set; }
        public string exit_othersource_income { get; set; }

        /// <summary>
        /// Kept as text and written unchanged as the sixth output value, unlike Age.age, which is
        /// parsed as an int.
        /// </summary>
        [Index(46)]
        public string age { get; set; }

        [Index(47)]
        public string Child_personalid { get; set; }

        [Index(48)]
        public string leaver { get; set; }

        [Index(49)]
        public string youth { get; set; }

        [Index(54)]
        public string nonyouthhh { get; set; }

        [Index(56)]
        public string CurrentSchoolAttend_exit { get; set; }

        [Index(59)]
        public string CurrentSchoolAttend_start { get; set; }

        /// <summary>
        /// Builds one line of 44 values, unquoted, in the order CSVHeader numbers them; the five id
        /// columns hold hashes and every other value is copied as text.
        /// </summary>
        public string CSVOutput()
        {
            // Each hashed id starts empty, so pexit stays empty when the exit branch below is
            // skipped.
            string ppid = "";
            string phid = "";
            string pentry = "";
            string pexit = "";
            string pproject = "";

            // Every id gets the same fixed suffix before hashing; the person, household, entry and
            // project ids are hashed even when they are empty.
            ppid = HMISCSVStandards.GetHashString(personalid + "SageData");
            phid = HMISCSVStandards.GetHashString(householdid + "SageData");
            pentry = HMISCSVStandards.GetHashString(entry_enrollmentid + "SageData");
            // Only an exact empty string skips hashing and leaves the exit column blank; a null id
            // passes this test and, because C# concatenates null as empty, the suffix alone is
            // hashed.
            if (exit_enrollmentid != "")
            {
                pexit = HMISCSVStandards.GetHashString(exit_enrollmentid + "SageData");
            }

            pproject = HMISCSVStandards.GetHashString(projectid + "SageData");

            // Order: hashed person and household ids, relationship, hashed entry and exit ids,
            // age, eight race fields, hashed project id, entry and exit details, fifteen exit
            // income fields, then two school attendance values.
            return ppid + ", " +
            phid + ", " +
            relationshiptohoh + ", " +
            pentry + ", " +
            pexit + ", " +
            age + ", " +
                amindaknative + ", " +
                asian + ", " +
                blackafamerican + ", " +
                Hispanic + ", " +
                MENA + ", " +
                nativehiotherpacific + ", " +
                white + ", " +
                racenone + ", " +
                pproject + ", " +
                entrydate + ", " +
                formerwardchildwelfare + ", " +
                formerwardjuvenilejustice + ", " +
                exitdate + ", " +
                projectcompletionstatus + ", " +
                destinationsafeclient + ", " +
                destinationsafeworker + ", " +
                posadultconnections + ", " +
                pospeerconnections + ", " +
                 poscommunityconnections + ", " +
                destination + ", " +
                pregnancystatus + ", " +
                exit_earned_income + ", " +
                exit_unemployment_income + ", " +
                exit_ssi_income + ", " +
                exit_ssdi_income + ", " +
                exit_vadisabilityservice_income + ", " +
                exit_vadisabilitynonservice_income + ", " +
                exit_privatedisability_income + ", " +
                exit_workerscomp_income + ", " +
                exit_tanf_income + ", " +
                exit_ga_income + ", " +
                exit_socsecretirement_income + ", " +
                exit_pension_income + ", " +
                exit_childsupport_income + ", " +
                exit_alimony_income + ", " +
                exit_othersource_income + ", " +
                CurrentSchoolAttend_exit + ", " +
                CurrentSchoolAttend_start;
        }

        /// <summary>
        /// Static, so it needs no instance; returns quoted names Item1 to Item44, joined by commas
        /// only, one for each value CSVOutput writes.
        /// </summary>
        public static string CSVHeader()
        {
            string HeaderString = "\"Item1\",\"Item2\",\"Item3\",\"Item4\",\"Item5\",\"Item6\",\"Item7\",\"Item8\",\"Item9\",\"Item10\",\"Item11\",\"Item12\",\"Item13\",\"Item14\"," +
                "\"Item15\",\"Item16\",\"Item17\",\"Item18\",\"Item19\",\"Item20\",\"Item21\",\"Item22\",\"Item23\",\"Item24\",\"Item25\",\"Item26\",\"Item27\",\"Item28\",\"Item29\",\"Item30\"," +
                "\"Item31\",\"Item32\",\"Item33\",\"Item34\",\"Item35\",\"Item36\",\"Item37\",\"Item38\",\"Item39\",\"Item40\",\"Item41\",\"Item42\",\"Item43\",\"Item44\"";
            return HeaderString;
        }
    }
}
