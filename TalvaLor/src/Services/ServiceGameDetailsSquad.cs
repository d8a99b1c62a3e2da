/*
 * Builds the match-details squad view in Xamarin.Forms from lists of FootballTeamPlayers. getSquad
 * stacks a pitch image behind a four-row grid: the home formation label, the home lineup, the away
 * lineup and the away formation label. It chooses each lineup layout by matching the formation
 * string. getSubTeam is a separate static helper that lists the lineup entries from index 11
 * onward as rows of picture, number, name and position.
 */
using TalvaLor.Model.GameDetailsModel;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TalvaLor.Services
{
    public partial class ServiceGameDetailsSquad
    {
    


        /// <summary>
        /// Lists every entry from index 11 onward, so indices 0 to 10 are skipped here.
        /// </summary>
        public static StackLayout getSubTeam(List<FootballTeamPlayers> linesup, string teamid)
        {
          
            // The returned stack gets an explicit HeightRequest at the end, sized from the number
            // of rows added.
            StackLayout oview = new StackLayout();
            oview.VerticalOptions = LayoutOptions.FillAndExpand;

            // i is declared outside the loop so its final value can size the view. With 15 entries
            // the loop runs for indices 11 to 14 and ends at i = 15. If the list has 11 or fewer
            // entries, no rows are added and i stays 11.
            int i = 11;
            for (; i< linesup.Count; i++)
            {

                // Each row is horizontal: the 50x50 image, the number label, then a vertical stack
                // with the name over the position.
                StackLayout olayout2 = new StackLayout();
                olayout2.Orientation = StackOrientation.Horizontal;

                Image oimage = new Image();
                // The picture URL is built from the entry's Playerid and converted to an
                // ImageSource through the string cast.
                oimage.Source = (ImageSource)("http://www.matchcenter.example/player-images/" + linesup[i].Playerid + ".png");
                oimage.WidthRequest = 50;
                oimage.HeightRequest = 50;

                Label olabel = new Label();
                olabel.Text = linesup[i].Playernumber;
                olabel.Margin = 5;
                olabel.HorizontalOptions = LayoutOptions.Start;
                olabel.VerticalOptions = LayoutOptions.Center;
                olabel.FontSize = 14;

                // Only the first listed entry, index 11, is treated differently. It shows the team
                // image from teamid instead of a player picture, and its number is blanked. Its
                // name and position labels are still filled from that entry.
                if (i == 11)
                {
                    oimage.Source = (ImageSource)("http://www.matchcenter.example/images-team/" + teamid + ".png");
                    olabel.Text = "";
                }

                StackLayout olayout3 = new StackLayout();
                olayout3.Orientation = StackOrientation.Vertical;

                Label olabel1 = new Label();
                olabel1.Text = linesup[i].Playername;
                olabel1.Margin = new Thickness(5, 10, 0, 0);
                olabel1.HorizontalOptions = LayoutOptions.Start;
                olabel1.FontAttributes = FontAttributes.Bold;
                olabel1.FontSize = 14;

                Label olabel2 = new Label();
                olabel2.Text = linesup[i].Playerposition;
                olabel2.Margin = new Thickness(5, 0, 0, 0);
                olabel2.HorizontalOptions = LayoutOptions.Start;
                olabel2.FontSize = 10;

                olayout2.Children.Add(oimage);
                olayout2.Children.Add(olabel);

                olayout3.Children.Add(olabel1);
                olayout3.Children.Add(olabel2);

                olayout2.Children.Add(olayout3);

                oview.Children.Add(olayout2);
            }

            // Each row is allotted 65 units. For 15 entries this is (15 - 11) * 65 = 260, and a
            // list of 11 or fewer entries gives 0.
            oview.HeightRequest = (i - 11) * 65;
            return oview;
        }



        /// <summary>
        /// Only formation strings that match exactly get their own layout. formation1 and
        /// homelinesup fill the upper half, and formation2 and awaylinesup fill the lower half.
        /// </summary>
        public Grid getSquad(string formation1, string formation2, List<FootballTeamPlayers> homelinesup, List<FootballTeamPlayers> awaylinesup)
        {
            Grid ogrid = new Grid();
            // The rows are the home formation label (45), the home half (340), the away half (340)
            // and the away formation label (45).
            ogrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            ogrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(340) });
            ogrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(340) });
            ogrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });

            ogrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            Image newImage = new Image();
            newImage.Source = "field3.jpg";
            newImage.VerticalOptions = LayoutOptions.FillAndExpand;
            newImage.HorizontalOptions = LayoutOptions.FillAndExpand;

            // The field image is added first and spans all four rows. Children added later at the
            // same cells draw over it, which keeps it as the background.
            ogrid.Children.Add(newImage, 0, 0);
            Grid.SetRowSpan(newImage, 4);

            Label label11 = new Label { Text = formation1 };
            label11.HorizontalOptions = LayoutOptions.Start;
            label11.TextColor = Color.White;
            Label label22 = new Label { Text = formation2 };
            label22.HorizontalOptions = LayoutOptions.End;
            label22.TextColor = Color.White;

            label11.Margin = new Thickness(30, 15, 0, 0);
            // The home label sits at the start with a left and top inset. The away label sits at
            // the end with a right inset, mirroring it.
            label22.Margin = new Thickness(0, 0, 30, 0);
            ogrid.Children.Add(label11, 0, 0);


            // These comparisons are exact and case-sensitive. Any string not listed, including
            // null or a differently spaced value, falls through to the 4-4-2 layout in the final
            // else.
            if (formation1 == "4-3-3")
            {
                ogrid.Children.Add(getTeam1_433(homelinesup), 0, 1);
            }
            else if (formation1 == "3-5-2")
            {
                ogrid.Children.Add(getTeam1_352(homelinesup), 0, 1);
            }
            else if (formation1 == "5-3-2")
            {
                ogrid.Children.Add(getTeam1_532(homelinesup), 0, 1);
            }
            else if (formation1 == "4-4-2")
            {
                ogrid.Children.Add(getTeam1_442(homelinesup), 0, 1);
            }
            else if (formation1 == "4-5-1")
            {
                ogrid.Children.Add(getTeam1_451(homelinesup), 0, 1);
            }
            else if (formation1 == "4-3-2-1")
            {
                ogrid.Children.Add(getTeam1_4321(homelinesup), 0, 1);
            }

            else if (formation1 == "4-3-1-2")
            {
                ogrid.Children.Add(getTeam1_4312(homelinesup), 0, 1);
            }
            else if (formation1 == "4-4-1-1")
            {
                ogrid.Children.Add(getTeam1_4411(homelinesup), 0, 1);
            }
            else if (formation1 == "4-2-3-1")
            {
                ogrid.Children.Add(getTeam1_4231(homelinesup), 0, 1);
            }
            else if (formation1 == "4-1-4-1")
            {
                ogrid.Children.Add(getTeam1_4141(homelinesup), 0, 1);
            }
            else
            {
                ogrid.Children.Add(getTeam1_442(homelinesup), 0, 1);
            }



            // The away side repeats the same matching with the getTeam2 methods in row 2, and it
            // also falls back to 4-4-2.
            if (formation2 == "4-3-3")
            {
                ogrid.Children.Add(getTeam2_433(awaylinesup), 0, 2);
            }
            else if (formation2 == "3-5-2")
            {
                ogrid.Children.Add(getTeam2_352(awaylinesup), 0, 2);
            }
            else if (formation2 == "5-3-2")
            {
                ogrid.Children.Add(getTeam2_532(awaylinesup), 0, 2);
            }
            else if (formation2 == "4-4-2")
            {
                ogrid.Children.Add(getTeam2_442(awaylinesup), 0, 2);
            }
            else if (formation2 == "4-5-1")
            {
                ogrid.Children.Add(getTeam2_451(awaylinesup), 0, 2);
            }
            else if (formation2 == "4-3-2-1")
            {
                ogrid.Children.Add(getTeam2_4321(awaylinesup), 0, 2);
            }
            else if (formation2 == "4-3-1-2")
            {
                ogrid.Children.Add(getTeam2_4312(awaylinesup), 0, 2);
            }
            else if (formation2 == "4-4-1-1")
            {
                ogrid.Children.Add(getTeam2_4411(awaylinesup), 0, 2);
            }
            else if (formation2 == "4-2-3-1")
            {
                ogrid.Children.Add(getTeam2_4231(awaylinesup), 0, 2);
            }
            else if (formation2 == "4-1-4-1")
            {
                ogrid.Children.Add(getTeam2_4141(awaylinesup), 0, 2);
            }
            else
            {
                ogrid.Children.Add(getTeam2_442(awaylinesup), 0, 2);
            }

            // The away formation label goes in the bottom row, below the away half.
            ogrid.Children.Add(label22, 0, 3);


            return ogrid;
        }
    }
}
