/*
 * Holds one team's ball possession as a whole number, passed in through the constructor.
 */
namespace TalvaLor.Model
{
    public class BallPossessionTeams
    {
        public int possesion;
        public BallPossessionTeams(int teampossesion)

        {
            this.Possesion = teampossesion;
        }

        public int Possesion { get; set; }
    }

}
