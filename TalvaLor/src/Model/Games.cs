/*
 * Models one listed game with its team, score, time and TV data, and turns raw inputs into display
 * values once, in the constructor. Logo file names get a fixed image base address, and each of the
 * hd, sd and ip flags picks an available or unavailable icon name. After that the properties just
 * pass through to the fields, so changing Hd, Sd, Ip or a logo later does not redo that work.
 */
using TalvaLor.Model;


namespace TalvaLor.Model
{
    public class Games
    {
        public int gameid;
        public string cupname;
        public string team1;
        public string team2;
        public string team1id;
        public string team2id;
        public string logo1;
        public string logo2;
        public string country;
        public string score1;
        public string score2;
        public string matchtime;
        public string dateofevent;
        public string sd;
        public string hd;
        public string ip;
        public string hd_img;
        public string sd_img;
        public string ip_img;
        /// <summary>
        /// ad is stored as given and does not affect any icon or derived field.
        /// </summary>
        public bool ad;

        /// <summary>
        /// Every argument is stored as given except logo1 and logo2, which are prefixed, and hd, sd
        /// and ip, which also choose the three icon fields.
        /// </summary>
        public Games(int gameid, string cupname, string team1, string team2, string team1id, string team2id, string logo1, string logo2, string country, string score1, string score2, string matchtime, string dateofevent, string sd, string hd, string ip, bool ad)
        {
            this.gameid = gameid;
            this.cupname = cupname;
            this.team1 = team1;
            this.team2 = team2;
            this.team1id = team1id;
            this.team2id = team2id;
            // This is plain concatenation: a logo of "abc.png" becomes the base address followed
            // by abc.png. A null or empty logo yields just the base address, never null.
            this.logo1 = "http://www.sportsfeed.example/images-team/" + logo1;
            this.logo2 = "http://www.sportsfeed.example/images-team/" + logo2;
            this.country = country;
            this.score1 = score1;
            this.score2 = score2;
            this.matchtime = matchtime;
            this.dateofevent = dateofevent;
            this.sd = sd;
            this.hd = hd;
            this.ip = ip;
            this.ad = ad;

            // Only the exact string "1" counts as available; null, "0", "true" and " 1" all take
            // the unavailable icon.
            if (hd != null && hd == "1")
            {
                this.hd_img = "icon_hd_available.png";
            }
            else
            {
                this.hd_img = "icon_hd_unavailable.png";
            }

            // SD follows the same rule: sd must equal "1" exactly.
            if (sd != null && sd == "1")
            {
                this.sd_img = "icon_sd_available.png";
            }
            else
            {
                this.sd_img = "icon_sd_unavailable.png";
            }
            // The ip flag picks the online icon pair under the same exact-"1" rule.
            if (ip != null && ip == "1")
            {
                this.ip_img = "icon_online_available.png";
            }
            else
            {
                this.ip_img = "icon_online_unavailable.png";
            }

        }

        /// <summary>
        /// Gameid is an int, unlike the team ids, which are strings.
        /// </summary>
        public int Gameid
        {
            get
            {
                return gameid;
            }
            set { gameid = value; }
        }
        public string Cupname
        {
            get
            {
                return cupname;
            }
            set { cupname = value; }
        }
        public string Team1
        {
            get
            {
                return team1;
            }
            set { team1 = value; }
        }
        public string Team2
        {
            get
            {
                return team2;
            }
            set { team2 = value; }
        }
        public string Team1id
        {
            get
            {
                return team1id;
            }
            set { team1id = value; }
        }
        public string Team2id
        {
            get
            {
                return team2id;
            }
            set { team2id = value; }
        }
        /// <summary>
        /// The setter stores the value as given, so a bare file name set here lacks the base
        /// address that the constructor adds.
        /// </summary>
        public string Logo1
        {
            get
            {
                return logo1;
            }
            set { logo1 = value; }
        }
        public string Logo2
        {
            get
            {
                return logo2;
            }
            set { logo2 = value; }
        }
        public string Country
        {
            get
            {
                return country;
            }
            set { country = value; }
        }
        public string Score1
        {
            get
            {
                return score1;
            }
            set { score1 = value; }
        }
        public string Score2
        {
            get
            {
                return score2;
            }
            set { score2 = value; }
        }
        public string Matchtime
        {
            get
            {
                return matchtime;
            }
            set { matchtime = value; }
        }
        public string Dateofevent
        {
            get
            {
                return dateofevent;
            }
            set { dateofevent = value; }
        }
        /// <summary>
        /// Setting Sd, Hd or Ip after construction leaves the matching icon field at its old value,
        /// so set Sd_img, Hd_img or Ip_img as well.
        /// </summary>
        public string Sd
        {
            get
            {
                return sd;
            }
            set { sd = value; }
        }
        public string Hd
        {
            get
            {
                return hd;
            }
            set { hd = value; }
        }
        public string Ip
        {
            get
            {
                return ip;
            }
            set { ip = value; }
        }
        public bool Ad
        {
            get
            {
                return ad;
            }
            set { ad = value; }
        }
        /// <summary>
        /// Icon names are bare file names, and assigning another name here overrides the
        /// constructor's choice.
        /// </summary>
        public string Hd_img
        {
            get
            {
                return hd_img;
            }
            set { hd_img = value; }
        }
        public string Sd_img
        {
            get
            {
                return sd_img;
            }
            set { sd_img = value; }
        }
        public string Ip_img
        {
            get
            {
                return ip_img;
            }
            set { ip_img = value; }
        }


    }
}
