using Xunit;

namespace Backend.Tests
{
    /// <summary>J1: start-up settings (licence-gated) and connection.</summary>
    public class StartupJobTests
    {
        [Fact]
        public void GetInitSettings_without_a_licence_answers_with_the_licence_error()
        {
            Assert.Equal("ErLicense Not Found", Service.Call("GetInitSettings"));
        }
    }
}
