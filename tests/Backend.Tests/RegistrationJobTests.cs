/*
 * Drives the step-by-step online registration operations on the ldccm database, mostly for form
 * G7F001. There is no constructor, so each fact runs g7registration.sql itself. Step puts
 * tnAngleselection 2 in front of the name/value pairs it is given. Profile and Segment fill every
 * field of their steps with defaults that individual calls override. After a step, Scalar reads
 * one value back, usually several columns joined with '|', so one string comparison checks them
 * all. The facts cover the saved flow, master-list filters, validation refusals, and calls whose
 * replies are the database errors they stop with.
 */
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J24: new-client online registration on the CCM database (tnAngleselection 2, account ldccm), form G7F001.
    /// Input: data/g7registration.sql.
    /// </summary>
    public class RegistrationJobTests
    {
        /// <summary>
        /// Builds ["tnAngleselection", 2, name1, value1, ...]. The array is two longer than the
        /// pairs, and CopyTo starts at index 2.
        /// </summary>
        static string Step(string operation, params object[] nameValues)
        {
            var args = new object[nameValues.Length + 2];
            args[0] = "tnAngleselection";
            args[1] = 2;
            nameValues.CopyTo(args, 2);
            return Service.Call(operation, args);
        }

        /// <summary>
        /// line3 feeds both third address lines and country feeds both address countries, so one
        /// argument changes the correspondence and permanent address together.
        /// </summary>
        static string Profile(string formcode, string line3 = "Near Station", string country = "G7")
        {
            return Step("UpdateProfileDetails", "tcFormcode", formcode, "tcPrefix", "MR", "tcFirstname", "Ravi", "tcSecondname", "Kumar",
                "tcLastname", "Shah", "tcNameasperpan", "Ravi Kumar Shah", "tcFatherspouseflag", "F", "tcFatherspouseprefix", "MR",
                "tcFatherspousename", "Mohan Shah", "tcMothersname", "Sita Shah", "tcGender", "M", "tcMaritalstatus", "U",
                "tcOccupation", "G7OC1", "tcOtheroccupation", "", "tcNationality", "M", "tcOthernationality", "", "tcResdstatuscode", "IN",
                "tcResphoneno", "022123456", "tcCorrsaddline1", "12 Hill Road", "tcCorrsaddline2", "Bandra West", "tcCorrsaddline3", line3,
                "tcCorrsaddcountry", country, "tcCorrsaddstate", "MH", "tcCorrsaddcity", "MUM", "tcCorrsaddpin", "400050",
                "tcCorraddressproof", "G7P1", "tcCorraddressrefid", "R1", "tdCorraddressproofissuedt", "20200101", "tdCorraddressproofexpirydt", "20300101",
                "tcSameascorrespondence", "Y", "tcPermaddline1", "12 Hill Road", "tcPermaddline2", "Bandra West", "tcPermaddline3", line3,
                "tcPermaddcountry", country, "tcPermaddstate", "MH", "tcPermaddcity", "MUM", "tcPermaddpin", "400050",
                "tcPfraddressproof", "G7P1", "tcPfraddressproofrefid", "R1", "tdPfraddressproofissuedt", "20200101", "tdPfraddressproofexpirydt", "20300101",
                "tcAddressasperkra", "Y");
        }

        /// <summary>
        /// fo sets the futures-and-options flag and dp chooses the new DP. The other segment flags
        /// are fixed, and equity is the only one set to Y.
        /// </summary>
        static string Segment(string formcode, string fo = "Y", string dp = "NSDL")
        {
            return Step("UpdateSegmentDPDetails", "tcFormcode", formcode, "tcIntroducercode", "", "tcEquityFlag", "Y", "tcCommodityFlag", "N",
                "tcCurrencyFlag", "N", "tcFutureoptionflag", fo, "tcMutualfundflag", "N", "tcExistingdpflag", "N", "tcDPdetails", "",
                "tcNewdpopenflag", "Y", "tcSelectdp", dp, "tcPoaflag", "N", "tcBrokerageScheme", "");
        }

        static string Scalar(string sql)
        {
            // Convert.ToString turns a DBNull into an empty string, and Trim drops any padding, so
            // a padded column still compares equal to the plain value.
            return System.Convert.ToString(Db.Query("ldccm", sql).Rows[0][0]).Trim();
        }

        [Fact]
        public void Registration_form_is_saved_step_by_step()
        {
            // Without a constructor, this script call is what gives the fact its fresh data.
            Db.Script("ldccm", "g7registration.sql");

            // The birth date goes in as yyyyMMdd (19900131) and is read back formatted as
            // 1990-01-31 in the check that follows.
            Assert.Equal("99~Success", Step("UpdateKYCCheckDetails", "tcFormcode", "G7F001", "tcPannumber", "ABCDE1234F", "tcBirthdate", "19900131",
                "tcIsUSCitizen", "N", "tcIsKRAVerified", "Y", "tcKraresponse", "G7 KRA VALIDATED", "tcMobileFamily", "2", "tcEmailFamily", "2"));
            // the LD angle (1) finds the form in loadmin's contract and only validates
            Assert.Equal("99~Success", Service.Call("UpdateKYCCheckDetails", "tnAngleselection", 1, "tcFormcode", "G7F001", "tcPannumber", "ABCDE1234F", "tcBirthdate", "19900131"));
            // The join also reads contract.ekycsteps, which stands at 1 after the KYC step.
            Assert.Equal("ABCDE1234F|1990-01-31|G7 KRA VALIDATED|1", Scalar("select concat(e.pan, '|', date_format(e.datebirth, '%Y-%m-%d'), '|', e.kraresponse, '|', c.ekycsteps) from ekyccheck e join contract c on c.formnumber = 'G7F001' where e.formnumber = 'G7F001'"));

            Assert.Equal("99~Success", Profile("G7F001"));
            // the optional third address lines left out (null)
            Assert.Equal("99~Success", Profile("G7F001", null));
            Assert.Equal("Ravi|Shah|G7OC1|1", Scalar("select concat(a.ffirstname, '|', a.flastname, '|', a.occupation, '|', t.tskfrmappprocessflag) from newekyc.application a join raise_backofficetsk t on t.formcode = 'G7F001' where a.formid = 'G7F001'"));

            // This step takes its dates as "yyyy-MM-dd HH:mm:ss" strings, while the earlier steps
            // use yyyyMMdd, and tnUpdateBank 0 leaves tcBankdetails unused.
            Assert.Equal("99~Success", Step("UpdateBankIncomeDetails", "tcFormcode", "G7F001", "tcGstnumber", "27ABCDE1234F1Z5", "tcAuthorizationtype", "",
                "tdAuthorizationdate", "2024-01-05 10:00:00", "tcPepstatus", "", "tcEducation", "", "tcAnnualincome", "", "tnNetworth", 500000,
                "tdNetworthdate", "2024-01-05 00:00:00", "tcPermaddresstypeflag", "", "tcCorresaddresstypeflag", "", "tdDeclarationdate", "2024-01-06 00:00:00",
                "tcDeclarationplace", "Mumbai", "tcDocipvcode", "", "tdDocipvdate", "", "tcNameofpersondoingipv", "", "tcIpvpersondesignation", "",
                "tcOrgpersonipv", "", "tcPriorexperienceflag", "N", "tnYearsincommodities", 2, "tnYearsinotherinvestment", 3,
                "tcDocsubmissioncode", "", "tnUpdateBank", 0, "tcBankdetails", ""));
            Assert.Equal("27ABCDE1234F1Z5|500000|Mumbai|f30000", Scalar("select concat(gstnumber, '|', networth, '|', declarationplace, '|', finalformstate) from employeeinformation where formcode = 'G7F001'"));

            // Only rows that a step has stamped with an uptime are counted, so seeded rows that no
            // step has touched are left out.
            string segments = "select concat(count(*), '|', max(module_code), '|', max(block_flag_fo), '|', max(filler9)) from quavevik_newekyc_rel where relcode = 'G7F001' and uptime is not null";
            Assert.Equal("99~Success", Segment("G7F001"));
            Assert.Equal("1|IAPPF|Y|Explicit Client", Scalar(segments));
            // Saving again with fo set to N updates the same row: the count stays 1 and the block
            // flag follows the new value.
            Assert.Equal("99~Success", Segment("G7F001", "N"));
            Assert.Equal("1|IAPPF|N|Explicit Client", Scalar(segments));
            // CDSL with the form's address flag Y: its pin passes the CDSL pin masters
            Db.Exec("ldccm", "update quavevik_newekyc_rel set address = 'Y', address1 = '12 Hill Road', pincd = '400050' where relcode = 'G7F001'");
            Assert.Equal("99~Success", Segment("G7F001", "N", "CDSL"));

            // The seed holds two documents for the form. Deleting document 2 leaves only seq 1, as
            // the following query shows.
            Assert.Equal("99~Success", Step("DeleteDocuments", "tcFormcode", "G7F001", "tnDcoumentid", 2));
            Assert.Equal("1", Scalar("select group_concat(seq) from clfdo where formcode = 'G7F001'"));

            // Status S is written to newekyc.formstatus for the form.
            Assert.Equal("99~Success", Step("Updateformstatus", "tcFormcode", "G7F001", "tcStatus", "S"));
            Assert.Equal("S", Scalar("select formstatus from newekyc where formcode = 'G7F001'"));
        }

        [Fact]
        public void Master_lists_are_filtered_by_their_argument()
        {
            Db.Script("ldccm", "g7registration.sql");

            // The lookup can match on description text as well as on code, and it answers with a
            // "code-description" value.
            Assert.Equal("{\"GT\":[{\"DESCRIPTION\":\"G703-G7 Related to a PEP\"}]}", Service.Call("getPoliticalconn", "lcPoliticalconn", "G7 Related to a PEP"));
            Assert.Equal("{\"GT\":[{\"DESCRIPTION\":\"G704-G7 Below 1 lakh\"}]}", Service.Call("getAnnualincome", "lcAicode", "G704"));
            // the code given is the one left out of the list
            Assert.Contains("{\"CODE\":\"G7D2\",\"DESCRIPTION\":\"G7 Online\"}", Service.Call("getDocsubmission", "tcDocSubmissioncode", "G7D1"));
            // The same call is run again to show that the excluded code appears nowhere in the
            // reply.
            Assert.DoesNotContain("G7D1", Service.Call("getDocsubmission", "tcDocSubmissioncode", "G7D1"));
            // Unlike the other lists, getAddresstype prefixes its JSON with 99~.
            Assert.StartsWith("99~{\"GT\":[", Service.Call("getAddresstype"));
            Assert.Contains("\"G701-G7 Residential\"", Service.Call("getAddresstype"));
            Assert.Contains("\"BANKCODE\":\"G7BK\"", Service.Call("getBrokSchemeMaster"));
            // When nothing matches, the reply is plain text instead of a JSON list.
            Assert.Equal("Record Not found !!", Service.Call("getAnnualincome", "lcAicode", "G7NONE"));
            // the options row of the firm asked for chooses the list
            Assert.Equal("{\"GT\":[{\"UNIQUENO\":\"1\",\"CODE\":\"G7C1\",\"VALUE\":\"G7 CAN graduate\"}]}", Service.Call("getEducationcode", "lcFirmNumber", "G7", "lcEducationcode", ""));
            Assert.Equal("{\"GT\":[{\"UNIQUENO\":\"2\",\"CODE\":\"G7E1\",\"VALUE\":\"G7 graduate\"}]}", Service.Call("getEducationcode", "lcFirmNumber", "G8", "lcEducationcode", ""));
            // one introducer each (the margin value is left to the to_char of the stand-in)
            Assert.Matches(@"^\{""GT"":\[\{""UNIQUENO"":""1"",""INTRODUCER"":""G7I1"",""INTRODUCERNAME"":""G7 Introducer One"",[^{]*\}\]\}$", Service.Call("getIntroducerMaster", "lcFirmNumber", "G7", "tcIntroducer", ""));
            Assert.Matches(@"^\{""GT"":\[\{""UNIQUENO"":""2"",""INTRODUCER"":""G7I2"",""INTRODUCERNAME"":""G7 Introducer Two"",[^{]*\}\]\}$", Service.Call("getIntroducerMaster", "lcFirmNumber", "G8", "tcIntroducer", ""));
        }

        [Fact]
        public void Steps_refuse_a_missing_form_code_and_a_bad_PAN()
        {
            Db.Script("ldccm", "g7registration.sql");

            // An empty form code and a five-character PAN give both messages, joined by '~' after
            // the heading.
            Assert.Equal("The following are mandatory ~contract number~PAN number is not matching the proper format",
                Step("UpdateKYCCheckDetails", "tcFormcode", "", "tcPannumber", "12345", "tcBirthdate", "19900131"));
            // An empty code and an unknown code G7X999 get different messages.
            Assert.Equal("Missing or Incorrect Parameters: form id detail not found ~", Profile(""));
            Assert.Equal("Missing or Incorrect Parameters: form code detail not found in our records ~", Profile("G7X999"));
            // an Indian address's pin is looked up in the pin masters (none here)
            Assert.EndsWith("~Corresponding Pincode:400050 does not exist in our records for State:MH", Profile("G7F001", country: "IN"));
            Assert.Equal("DBA002~Validation Error:ERRDEL100: FormCode cannot be Blank!~", Segment(""));
            // an IFSC with a character outside letters and digits is refused
            Assert.Contains("~-", Step("UpdateBankIncomeDetails", "tcFormcode", "G7F001", "tnNetworth", 1, "tnYearsincommodities", 0, "tnYearsinotherinvestment", 0,
                "tnUpdateBank", 1, "tcBankdetails", "7111222333~G7 Bank~Ravi~G7 SAVINGS~Fort~400002000~~HDFC-000123~G7 Bank~Y~Fort~G7 Bank~G7B"));
            Assert.Equal("newekyc:Invalid Formcode.", Step("DeleteDocuments", "tcFormcode", "G7X999", "tnDcoumentid", 1));
            Assert.StartsWith("Error !!  Form Number Not Found !!", Step("Updateformstatus", "tcFormcode", "", "tcStatus", "S"));
            // The refused delete of an unknown form left both seeded documents of G7F001 in place.
            Assert.Equal("2", Scalar("select count(*) from clfdo where formcode = 'G7F001'"));
        }

        // These do not reach their results; each answer says where the job stops (see README's Jobs table).
        [Fact]
        public void Jobs_whose_statements_are_hidden_or_incomplete_stop_with_the_database_error()
        {
            // The assertions pin the exact reply each call gives, so any change in how these calls
            // end shows up here.
            Db.Script("ldccm", "g7registration.sql");

            // getEkycData, Updateotp, Confirmotp, UpdateLoginDetails, UpdateAssignuser: SQL from Resources.StringDecoder ("")
            Assert.Equal("01~CommandText must be specified", Service.Call("getEkycData", "tnAngleselection", 2, "tnoption", 0, "tcFormcode", "G7F001"));
            Assert.StartsWith("CommandText must be specified", Step("Updateotp", "tcFormcode", "G7F001", "tcSendotp", 123456));
            Assert.Contains("ORA-00900", Step("Confirmotp", "tcFormcode", "G7F001", "tcConfirmotp", 654321));
            // UpdateDocumentDetails: the clfdo insert names :p2..:p4, which are never bound
            string folder = Path.Combine(Path.GetTempPath(), "g7docs");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "G7F001_pan.jpg"), "image");
            Assert.StartsWith("newekyc:ORA-01008: not all variables bound",
                Step("UpdateDocumentDetails", "tcFormcode", "G7F001", "tcFilePath", Path.Combine(folder, "G7F001_"), "tcDocdetails", "PAN~3~pan.jpg~ABCDE1234F"));
        }
    }
}
