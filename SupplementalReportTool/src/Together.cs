/*
 * Holds one merged person and enrollment row with every value as text, and writes it out as a line
 * plus a matching header line. Its 44 output columns follow the order of DataTableSet.CSVOutput,
 * except that ids are copied as they are rather than hashed and the sixth column is dob instead of
 * age. CSVOutput and CSVHeader must change together to keep names and values aligned.
 */
using CsvHelper.Configuration.Attributes;

namespace Supplemental_Report_Tool
{
    public class Together
    {
        /// <summary>
        /// personalid, householdid, entry_enrollmentid and exit_enrollmentid are written exactly as
        /// stored, so output from this type carries the unhashed ids.
        /// </summary>
        public string personalid { get; set; }

        public string householdid { get; set; }

        public string relationshiptohoh { get; set; }

        public string entry_enrollmentid { get; set; }

        public string exit_enrollmentid { get; set; }

        public string dob { get; set; }

        /// <summary>
        /// Eight race fields follow, written in this order as columns 7 to 14.
        /// </summary>
        public string amindaknative { get; set; }

        public string asian { get; set; }

        public string blackafamerican { get; set; }

        public string Hispanic { get; set; }

        public string MENA { get; set; }

        public string nativehiotherpacific { get; set; }

        public string white { get; set; }

        public string racenone { get; set; }

        /// <summary>
        /// projectid opens the enrollment block of columns 15 to 27, which runs through
        /// pregnancystatus.
        /// </summary>
        public string projectid { get; set; }

        public string entrydate { get; set; }

        public string formerwardchildwelfare { get; set; }

        public string formerwardjuvenilejustice { get; set; }

        public string exitdate { get; set; }

        public string projectcompletionstatus { get; set; }

        public string destinationsafeclient { get; set; }

        public string destinationsafeworker { get; set; }

        public string posadultconnections { get; set; }

        public string pospeerconnections { get; set; }

        public string poscommunityconnections { get; set; }

        public string destination { get; set; }

        public string pregnancystatus { get; set; }

        /// <summary>
        /// Fifteen exit income fields, in the same order as the income sources in INC1, written as
        /// columns 28 to 42.
        /// </summary>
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
        /// School attendance at exit and at start close the row as columns 43 and 44.
        /// </summary>
        public string CurrentSchoolAttend_exit { get; set; }
        public string CurrentSchoolAttend_start { get; set; }

        /// <summary>
        /// Joins all 44 properties in declaration order with a comma and a space; values are not
        /// quoted, and a null property yields an empty value because C# concatenates null as empty.
        /// </summary>
        public string CSVOutput()
        {
            return personalid + ", " +
                householdid + ", " +
                relationshiptohoh + ", " +
                entry_enrollmentid + ", " +
                exit_enrollmentid + ", " +
                dob + ", " +
                amindaknative + ", " +
                asian + ", " +
                blackafamerican + ", " +
                Hispanic + ", " +
                MENA + ", " +
                nativehiotherpacific + ", " +
                white + ", " +
                racenone + ", " +
                projectid + ", " +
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
        /// An instance method, unlike DataTableSet.CSVHeader, so it needs a Together object to call
        /// it. It returns the 44 property names in double quotes, in CSVOutput order; most
        /// separators are a comma followed by a tab, but the one after racenone is a comma alone.
        /// </summary>
        public string CSVHeader()
        {
            string HeaderString = "\"personalid\",\t\"householdid\",\t\"relationshiptohoh\",\t\"entry_enrollmentid\",\t\"exit_enrollmentid\",\t\"dob\",\t\"amindaknative\",\t\"asian\",\t\"blackafamerican\",\t\"Hispanic\",\t\"MENA\",\t\"nativehiotherpacific\",\t\"white\",\t\"racenone\"," + 
                "\"projectid\",\t\"entrydate\",\t\"formerwardchildwelfare\",\t\"formerwardjuvenilejustice\",\t\"exitdate\",\t\"projectcompletionstatus\",\t\"destinationsafeclient\",\t\"destinationsafeworker\",\t\"posadultconnections\",\t\"pospeerconnections\",\t" +
                "\"poscommunityconnections\",\t\"destination\",\t\"pregnancystatus\",\t\"exit_earned_income\",\t\"exit_unemployment_income\",\t\"exit_ssi_income\",\t\"exit_ssdi_income\",\t\"exit_vadisabilityservice_income\",\t\"exit_vadisabilitynonservice_income\",\t" +
                "\"exit_privatedisability_income\",\t\"exit_workerscomp_income\",\t\"exit_tanf_income\",\t\"exit_ga_income\",\t\"exit_socsecretirement_income\",\t\"exit_pension_income\",\t\"exit_childsupport_income\",\t\"exit_alimony_income\",\t" +
                "\"exit_othersource_income\",\t\"CurrentSchoolAttend_exit\",\t\"CurrentSchoolAttend_start\"";
            return HeaderString;
        }
    }
}
