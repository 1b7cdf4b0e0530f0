/*
 * Tests the password-change, password-reset and account-unlock operations for firm A1-000001 by
 * matching exact reply strings of the form code~message, where 99 means success and 01 means a
 * refusal. xUnit builds a new instance for each fact, so the constructor reruns a1login.sql before
 * every test and each one starts from the seeded clients. Three helpers wrap Service.Call with
 * fixed firm, software and connection arguments. Results are cross-checked through
 * LoginJobTests.CheckAccess, whose successful login reply starts with "99|". The reset tests point
 * the SMS provider row at a local HttpSink and catch mail in an SmtpSink to read the generated
 * password.
 */
using System;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J3: password and account (ForgetPassword, ChangePassword, UnlockAccount).</summary>
    public class PasswordJobTests
    {
        const string Firm = "A1-000001";

        /// <summary>
        /// Reseeding matters because these facts rewrite the stored passwords of A1CL001 and
        /// A1CL002 and unlock A1CL003, so without it the outcome of one fact would depend on which
        /// ran before it.
        /// </summary>
        public PasswordJobTests()
        {
            Db.Script("ldbo", "a1login.sql");
        }

        /// <summary>
        /// Service.Call takes argument names and values as alternating pairs, so every odd position
        /// here is a parameter name and the next one is its value.
        /// </summary>
        static string ChangePassword(string client, string current, string next)
        {
            return Service.Call("ChangePassword", "lcFirmNumber", Firm, "lcClientCode", client, "lcCurPassword", current, "lcNewPassword", next, "lcSoftware", "LD", "lcConnectTo", "a1-db");
        }

        static string Reset(string client, string mobile)
        {
            // Identifies the client by code and mobile number only, leaving email, PAN and date of
            // birth empty, and asks for delivery by SMS.
            return Service.Call("ForgetPassword", "lcFirmNumber", Firm, "lcClientCode", client, "lcEmailId", "", "lcPanId", "", "lcDateOfBirth", "",
                "lcUserMobile", mobile, "lcSendPwdVia", "SMS", "lcSoftware", "LD", "lcConnectTo", "a1-db");
        }

        static string Unlock(string client, string email, string pan, string dateOfBirth)
        {
            // The reverse of Reset: the mobile is left empty and the client must be matched by
            // email, PAN and date of birth.
            return Service.Call("UnlockAccount", "lcFirmNumber", Firm, "lcClientCode", client, "lcEmailId", email, "lcPanId", pan, "lcDateOfBirth", dateOfBirth,
                "lcUserMobile", "", "lcSendPwdVia", "SMS", "lcSoftware", "LD", "lcConnectTo", "a1-db");
        }

        [Fact]
        public void ChangePassword_gives_a_password_that_the_next_login_accepts()
        {
            Assert.Equal("99~Password Changed Successfully... Please login with your New Password", ChangePassword("A1CL001", "a1pass", "a1new"));
            // The new password must log in and the old one must then fail, which shows the change
            // replaced the stored password instead of adding a second one.
            Assert.StartsWith("99|", LoginJobTests.CheckAccess("A1CL001", "a1new"));
            Assert.StartsWith("01~Invalid Password", LoginJobTests.CheckAccess("A1CL001", "a1pass"));
        }

        [Fact]
        public void ChangePassword_refuses_a_wrong_current_password_and_an_unknown_user()
        {
            Assert.Equal("01~Current Password is Incorrect ", ChangePassword("A1CL001", "wrong", "a1new"));
            // An unknown client code gets the same invalid-user reply that Reset gives at the end
            // of the refusal test, including the trailing space.
            Assert.Equal("01~Message : Invalid User ID ", ChangePassword("A1CL999", "a1pass", "a1new"));
        }

        [Fact]
        public void ForgetPassword_sends_a_new_password_by_SMS_and_email_that_must_then_be_changed()
        {
            string sms, mail;
            // The sink answers every request with an empty body, and its Url is written into
            // provider row 4101 so the service's SMS request arrives here. Both sinks are disposed
            // at the end of the block, so the SMS and the mail are read inside it.
            using (var http = new HttpSink(request => ""))
            using (var smtp = new SmtpSink())
            {
                Db.Exec("ldbo", "UPDATE tblsmsprovider SET csmsproviderlink = @p0 WHERE nsmsprovider = 4101", http.Url + "sms");

                Assert.Equal("99~OTP is sent to your Registered Mobile Number and Email Id", Reset("A1CL002", "9100000002"));
                // The NotNull check that follows catches the case where no SMS request reached the
                // sink within the wait passed to First.
                HttpSink.Request request = http.First(10000);
                Assert.NotNull(request);
                sms = request.Query["text"];
                mail = smtp.MailTo("a1cl002@localhost", 10000);
            }
            // The generated password is read back from tblmobilelogin so the SMS and mail texts
            // can be matched against it.
            string otp = (string)Db.Query("ldbo", "SELECT cmobilepassword FROM tblmobilelogin WHERE cclientcode = 'A1CL002'").Rows[0][0];
            Assert.NotEqual("a1pass", otp);
            Assert.Contains("has been reset as " + otp + " for user id A1CL002", sms);
            Assert.Contains("a1cl002@localhost", mail);
            // The mail text has two spaces around the password and the user id, unlike the SMS
            // text, and the assertion keeps that exact spacing.
            Assert.Contains("has been reset as  " + otp + "  for user id  A1CL002", mail);

            // A freshly reset password is refused for a normal login, but ChangePassword still
            // accepts it as the current password. After that change the client can log in.
            Assert.StartsWith("01~Message : You have recently generated a new Password", LoginJobTests.CheckAccess("A1CL002", otp));
            Assert.StartsWith("99~", ChangePassword("A1CL002", otp, "a1mine"));
            Assert.StartsWith("99|", LoginJobTests.CheckAccess("A1CL002", "a1mine"));
        }

        [Fact]
        public void ForgetPassword_sends_the_mobile_number_as_its_own_field_to_the_fifth_and_eighth_SMS_providers()
        {
            // Runs the same reset once for provider 5 and once for provider 8, each with fresh
            // sinks. The unnamed SmtpSink only absorbs the mail so that sending it does not fail.
            foreach (int provider in new[] { 5, 8 })
                using (var http = new HttpSink(request => ""))
                using (new SmtpSink())
                {
                    // The old row is deleted first so the insert cannot duplicate it. The new row
                    // copies the captions and credentials of row 4101 but takes the sink's Url as
                    // its link.
                    Db.Exec("ldbo", "DELETE FROM tblsmsprovider WHERE nsmsprovider = " + provider);
                    Db.Exec("ldbo", "INSERT INTO tblsmsprovider (nsmsprovider, csmsproviderlink, csmsuseridcaption, csmsuserid, csmsuserpwdcaption, csmsuserpwd, cphonenocaption, cmessagesender, ctextcaption, nfeedid) " +
                        "SELECT @p0, @p1, csmsuseridcaption, csmsuserid, csmsuserpwdcaption, csmsuserpwd, cphonenocaption, cmessagesender, ctextcaption, nfeedid FROM tblsmsprovider WHERE nsmsprovider = 4101", provider, http.Url + "sms");
                    // Switches the firm to the copied provider so that the reset sends its SMS
                    // through it.
                    Db.Exec("ldbo", "UPDATE tblsetupparameters SET nsmsprovider = @p0 WHERE cfirmnumber = @p1", provider, Firm);

                    Assert.StartsWith("99~", Reset("A1CL002", "9100000002"));
                    // With these providers the mobile number must arrive in its own "to" query
                    // field.
                    Assert.Equal("9100000002", http.First(10000).Query["to"]);
                }
        }

        [Fact]
        public void ForgetPassword_refuses_a_mobile_number_that_is_not_the_registered_one()
        {
            // The refusal masks the registered number, keeping its first two and last three
            // digits, so 9100000002 is shown as 91*****002.
            Assert.Equal("01~Message : Incorrect Mobile Number, Mobile Number registered is 91*****002, Can not reset password", Reset("A1CL002", "9199999999"));
            Assert.Equal("01~Message : Invalid User ID ", Reset("A1CL999", "9100000002"));
        }

        [Fact]
        public void UnlockAccount_with_the_email_PAN_and_date_of_birth_lets_the_locked_client_log_in()
        {
            // A1CL003 is seeded as locked, so a correct password is still refused before the
            // unlock.
            Assert.Equal("01~Message : Your Account is Locked, Unlock Your Account", LoginJobTests.CheckAccess("A1CL003", "a1pass"));
            Assert.Equal("99~Your Account is unlocked", Unlock("A1CL003", "A1CL003@LOCALHOST", "AAAPA1003A", "17/05/1980"));
            Assert.StartsWith("99|", LoginJobTests.CheckAccess("A1CL003", "a1pass"));
        }

        [Fact]
        public void UnlockAccount_refuses_a_wrong_email_PAN_or_date_of_birth()
        {
            Assert.Equal("01~Message : Invalid Email Id, Can not Unlock Account...", Unlock("A1CL003", "other@localhost", "AAAPA1003A", "17/05/1980"));
            // The uppercase address accepted in the unlock test is the same address as this
            // client's, so the email check does not depend on letter case, while a bare code
            // without a domain is refused.
            Assert.Equal("01~Message : Invalid Email Id, Can not Unlock Account...", Unlock("A1CL003", "a1cl003", "AAAPA1003A", "17/05/1980"));
            // A blank email moves the check on to the PAN. The next line blanks the email again so
            // the date of birth is the value that fails, and the line after blanks all three to
            // get the prompt to enter them.
            Assert.Equal("01~Message : Invalid PAN Id, Can not Unlock Account...", Unlock("A1CL003", " ", "AAAPA9999A", "17/05/1980"));
            Assert.Equal("01~Message : Invalid Date Of Birth, Can not Unlock Account...", Unlock("A1CL003", " ", "AAAPA1003A", "18/05/1980"));
            Assert.Equal("01~Message : Enter Email Id, PAN Id or Date Of Birth, Can not Unlock Account...", Unlock("A1CL003", " ", " ", " "));
            // None of the refused attempts cleared the lock.
            Assert.Equal("01~Message : Your Account is Locked, Unlock Your Account", LoginJobTests.CheckAccess("A1CL003", "a1pass"));
        }
    }
}
