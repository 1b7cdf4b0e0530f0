/*
 * Checks three refusals of Cliole.Initconnection, each on a fresh instance, because a failure
 * leaves its reason in that instance's gcErrormessage.
 */
using System;
using clientlevel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Cliole.Initconnection's checks, on the database stand-in: only the LD user works, with its password and a branch.</summary>
    public class ConnectionRuleTests
    {
        internal static string Connect(Cliole connection, string user, string password, string branch)
        {
            return connection.Initconnection("127.0.0.1/any", user, password, "1", "20252026", "", "", 1, DateTime.Today, branch, true, "");
        }

        [Fact]
        public void Initconnection_refuses_another_user_a_wrong_password_and_an_empty_branch()
        {
            Assert.Equal("Sorry Masters user is Not Allowed To Access User Work Area...!", Connect(new Cliole(), "ldbo", "ldbo", "T1"));

            var wrong = new Cliole();
            // A wrong password answers "death", and the reason ends gcErrormessage.
            Assert.Equal("death", Connect(wrong, "loadmin", "wrong", "T1"));
            Assert.EndsWith("Invalid Username & Password", wrong.gcErrormessage);

            // A branch of a single space counts as no branch.
            Assert.Equal("Client Not Accessible For Work Area User...!", Connect(new Cliole(), "loadmin", "loadmin", " "));
        }
    }
}
