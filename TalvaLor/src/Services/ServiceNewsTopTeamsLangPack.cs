/*
 * Supplies a fixed, in-code lookup table that pairs numeric team identifiers, held as text, with
 * the names of the languages available for each team. The single static method builds the table
 * from literals on every call and returns the list, so there is no shared state, no file or
 * database read, and no required call order. The method takes no argument and does no filtering,
 * so a caller that wants one team's languages must search the returned list itself by matching
 * Teamid.
 */
using TalvaLor.Model;
using System.Collections.Generic;

namespace TalvaLor.Services
{
    /// <summary>
    /// Holds only a static method and no fields, so it never needs an instance. The table changes
    /// only by editing the initializer below and recompiling.
    /// </summary>
    public class ServiceNewsTopTeamsLangPack
    {
        //method to return news team list of top teams with corresponding language packs
        public static List<NewsTeamTopTeamLanguagePack> setnewsTeamTopTeamLanguagePack()
        {
            // Each entry turns an integer literal into its decimal string, so team 656 is stored
            // as "656" and a lookup must compare against that text rather than an int. Entries
            // keep initializer order rather than numeric order (846 is followed by 770), so a
            // caller needing sorted output must sort first. Every entry lists "English" first, but
            // the order of the other languages varies (656 has German before French, 666 has
            // French before German), so code should test membership, not position. Teams 992 and
            // 1586 carry all five languages used in the table.
            List<NewsTeamTopTeamLanguagePack> newsTeamTopTeamLanguagePack = new List<NewsTeamTopTeamLanguagePack>
            {
                 new NewsTeamTopTeamLanguagePack {Teamid = (656).ToString(), LanguageSets = new List<string> {"English", "German", "French", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (657).ToString(), LanguageSets = new List<string> {"English", "German", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (658).ToString(), LanguageSets = new List<string> {"English", "German", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (663).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (666).ToString(), LanguageSets = new List<string> {"English", "French", "German", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (830).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (831).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (833).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (834).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (835).ToString(), LanguageSets = new List<string> {"English", "German", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (837).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (838).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (839).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (840).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (841).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (842).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (844).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (845).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (846).ToString(), LanguageSets = new List<string> {"English", "German"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (770).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (771).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (772).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (773).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (774).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (775).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (776).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (777).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (778).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (779).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (780).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (781).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (782).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (783).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (785).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (786).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (787).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (788).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (792).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (798).ToString(), LanguageSets = new List<string> {"English", "French"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (992).ToString(), LanguageSets = new List<string> {"English", "French", "German", "Italian", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (993).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (994).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (995).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (996).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (997).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (997).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (998).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (999).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1000).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1001).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1002).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1003).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1004).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1005).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1006).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1007).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1008).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1017).ToString(), LanguageSets = new List<string> {"English", "Italian"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1586).ToString(), LanguageSets = new List<string> {"English", "French", "German", "Italian", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1587).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1588).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1589).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1590).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1591).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1592).ToString(), LanguageSets = new List<string> {"English", "French", "German", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1593).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1594).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1595).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1596).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1597).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1598).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1600).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1601).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1603).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1605).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1609).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1617).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1618).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1752).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1753).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1754).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1755).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1756).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1758).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1759).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1760).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1761).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1762).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1763).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1764).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1765).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1766).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1767).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1768).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1769).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1771).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},

                 new NewsTeamTopTeamLanguagePack {Teamid = (1773).ToString(), LanguageSets = new List<string> {"English", "Spanish"}},



            };

            // A new list with new entry objects is built on every call, so a caller may add,
            // remove or edit entries without affecting what any other caller later receives. The
            // cost is rebuilding the whole table each time, so a caller that looks up many teams
            // should keep one returned list rather than calling again for each team. As written,
            // the returned list is never null and never empty.
            return newsTeamTopTeamLanguagePack;
        }
    }

}
