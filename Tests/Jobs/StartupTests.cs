using Xunit;

namespace Tests.Jobs
{
    public class StartupTests : JobTest
    {
        // J2, J6, J7, J8 and J1: a first run goes through the onboarding to the menu; the next start opens it.
        [Fact]
        public void FirstRunOnboardsThenLaterStartsOpenTheMenu()
        {
            Assert.StartsWith("page MainMenuPage", ToMainMenu());
            Assert.Contains("\"Arsenal\"", Screen);
            Assert.StartsWith("page MainMenuPage", Start());
        }
    }
}
