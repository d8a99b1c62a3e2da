using System;
using System.IO;
using FormsHost;
using TalvaLor.Database;
using Tests.Web;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>
    /// A job run as a user would: the server stand-in in this process, a fresh data folder (so the first
    /// start is a first run), the app started the way the host starts it, then the host's commands.
    /// </summary>
    [Collection("AppDatabase")]
    public abstract class JobTest : IDisposable
    {
        private readonly WebSetup web = new WebSetup();
        private Host host;

        /// <summary>The screen after the last step.</summary>
        protected string Screen { get; private set; }

        protected Host Host
        {
            get { return host; }
        }

        protected string Folder
        {
            get { return SQLiteDB.GetDataFolder(); }
        }

        /// <summary>Starts the app (again, as a later start would, when it has run before).</summary>
        protected string Start(params string[] args)
        {
            host?.Dispose();
            host = new Host();
            return Screen = host.Start(args);
        }

        /// <summary>Runs the host's commands, one after the other; returns the last screen.</summary>
        protected string Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                Screen = host.Run(command);
            }
            return Screen;
        }

        /// <summary>A first start and its onboarding (J2, J6, J7, J8), ending on the main menu.</summary>
        protected string ToMainMenu()
        {
            Start();
            // The start image, English, the first popular team, the first TV country, next.
            return Do("tap 2", "tap 3", "tap imgvrt", "answer OK", "tap imgNextMyTeams", "tap imgfvrt", "answer OK", "tap imgNextMyTeams1");
        }

        public void Dispose()
        {
            host?.Dispose();
            web.Dispose();
        }
    }
}
