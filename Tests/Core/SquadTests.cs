/*
 * Checks that the pitch grid built by getSquad lays out each side by its own formation string, and
 * uses the 4-4-2 layout for both sides when neither string is one it knows. Each test builds two
 * sixteen-entry line-ups and turns both the pitch and the squad builder's own layouts into shape
 * strings. It then compares those strings. The constructor installs platform services before any
 * view is built.
 */
using System.IO;
using System.Linq;
using FormsHost;
using TalvaLor.Services;
using Xamarin.Forms;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The line-up pitch: ServiceGameDetails.getSquad hands the formation strings to
    /// ServiceGameDetailsSquad, which picks a layout per side and falls back to 4-4-2.
    /// </summary>
    public class SquadTests
    {
        // The pitch's images are URLs: their cache lives in the platform's app storage.
        public SquadTests()
        {
            // Platform services must be in place before any Xamarin.Forms view is created; the
            // image cache folder sits under the temp path.
            Device.PlatformServices = new HostPlatformServices(new UiLoop(), null, Path.Combine(Path.GetTempPath(), "talvalor-squad"));
        }

        private static string LineUp(string side)
        {
            // Entries differ by side and index: for side "H" and i = 3 the entry is
            // "{3;H3;3;pos3}", and sixteen of them are joined with commas.
            return string.Join(",", Enumerable.Range(1, 16).Select(i => "{" + i + ";" + side + i + ";" + i + ";pos" + i + "}"));
        }

        // Where each name sits: the grid cell of every nested layout, down to the labels.
        private static string Shape(View view)
        {
            // A layout becomes a bracketed list of each child's row.column followed by that
            // child's own shape, a label becomes its text, and any other view becomes empty; a
            // grid holding label "H1" at row 0, column 2 gives "[0.2H1]".
            var layout = view as Layout<View>;
            if (layout != null)
            {
                return "[" + string.Join(",", layout.Children.Select(c => Grid.GetRow(c) + "." + Grid.GetColumn(c) + Shape(c))) + "]";
            }
            return (view as Label)?.Text ?? "";
        }

        private static string Side(Grid pitch, int row)
        {
            // Single throws unless exactly one Grid sits in that row, so each side must have one
            // grid of its own.
            return Shape(pitch.Children.Single(c => Grid.GetRow(c) == row && c is Grid));
        }

        [Fact]
        public void EachSideGetsTheLayoutOfItsFormation()
        {
            var home = ServiceGameDetails.getLinesUp(LineUp("H"), "");
            var away = ServiceGameDetails.getLinesUp(LineUp("A"), "");
            var squad = new ServiceGameDetailsSquad();

            // The home side is expected in row 1 and the away side in row 2; the NotEqual checks
            // show the 4-4-2 shapes differ, so the equalities are not met by the fallback.
            Grid pitch = ServiceGameDetails.getSquad(home, away, "4-3-3", "5-3-2");
            Assert.Equal(Shape(squad.getTeam1_433(home)), Side(pitch, 1));
            Assert.Equal(Shape(squad.getTeam2_532(away)), Side(pitch, 2));
            Assert.NotEqual(Shape(squad.getTeam1_442(home)), Side(pitch, 1));
            Assert.NotEqual(Shape(squad.getTeam2_442(away)), Side(pitch, 2));
            Assert.Contains(pitch.Children, c => Grid.GetRow(c) == 3 && (c as Label)?.Text == "5-3-2");
        }

        [Fact]
        public void AnUnknownFormationFallsBackToFourFourTwo()
        {
            var home = ServiceGameDetails.getLinesUp(LineUp("H"), "");
            var away = ServiceGameDetails.getLinesUp(LineUp("A"), "");
            var squad = new ServiceGameDetailsSquad();

            // "433" has no dashes and the away formation is null, so both sides take the 4-4-2
            // layout.
            Grid pitch = ServiceGameDetails.getSquad(home, away, "433", null);
            Assert.Equal(Shape(squad.getTeam1_442(home)), Side(pitch, 1));
            Assert.Equal(Shape(squad.getTeam2_442(away)), Side(pitch, 2));
        }
    }
}
