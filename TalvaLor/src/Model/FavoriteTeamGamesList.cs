/*
 * Pairs a start point string with a list of Games, and exposes each through both a public field
 * and a property over that same field.
 */
using System.Collections.Generic;

namespace TalvaLor.Model
{ 
    public class FavoriteTeamGamesList
    {
        public string startpoint;
        public List<Games> games;
        /// <summary>
        /// Leaves both the start point and the games list null until they are set.
        /// </summary>
        public FavoriteTeamGamesList()
        {
        }

        public FavoriteTeamGamesList(string startpoint, List<Games> games)
        {
            this.startpoint = startpoint;
            this.games = games;
        }

        public string Startpoint
        {
            get
            {
                return startpoint;
            }
            set { startpoint = value; }
        }

        public List<Games> Games
        {
            get
            {
                return games;
            }
            set { games = value; }
        }
    }
}
