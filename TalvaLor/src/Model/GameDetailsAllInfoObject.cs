/*
 * Bundles one game's id, sport type, ad and TV-present flags, TV listing, referee and stadium. The
 * constructor fills every field at once. Each property reads and writes its matching public field,
 * so a change made through either one is seen through both.
 */
using TalvaLor.Model;

namespace TalvaLor.Model
{
    public class GameDetailsAllInfoObject
    {
        public int id;
        public string sporttype;
        public bool ad;
        public  bool tv_exist;
        public Model.GameDetailsModel.TVListing tvListing;
        public string referee;
        public string stadium;
        /// <summary>
        /// The arguments come in a different order from the fields: sporttype, tvListing, id, ad,
        /// tv_exist, referee, stadium. ad and tv_exist sit side by side as bools, so swapping them
        /// still compiles and silently inverts both flags. Nothing is checked, so a null tvListing
        /// or referee is stored as is.
        /// </summary>
        public GameDetailsAllInfoObject(string sporttype, Model.GameDetailsModel.TVListing tvListing, int id, bool ad,bool tv_exist,string referee,string stadium)
        {
            this.sporttype = sporttype;
            this.id = id;
            this.ad = ad;
            this.tvListing = tvListing;
            this.tv_exist = tv_exist;
            this.referee = referee;
            this.stadium = stadium;
        }



        public int ID
        {
            get
            {
                return id;
            }
            set { id = value; }
        }
        public string Sporttype
        {
            get
            {
                return sporttype;
            }
            set { sporttype = value; }
        }
        public Model.GameDetailsModel.TVListing TvListing
        {
            get
            {
                return tvListing;
            }
            set { tvListing = value; }
        }

        public bool Ad
        {
            get
            {
                return ad;
            }
            set { ad = value; }
        }

        public bool Tv_exist
        {
            get
            {
                return tv_exist;
            }

            set
            {
                tv_exist = value;
            }
        }

        public string Referee
        {
            get
            {
                return referee;
            }

            set
            {
                referee = value;
            }
        }

        public string Stadium
        {
            get
            {
                return stadium;
            }

            set
            {
                stadium = value;
            }
        }
    }

}
