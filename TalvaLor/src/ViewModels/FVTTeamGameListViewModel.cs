/*
 * Loads a team's game list through ServiceFVTTeamGameList and exposes it as ListGames. The
 * ListGames setter raises PropertyChanged, so bound views refresh once the asynchronous fetch
 * completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TalvaLor.Model;
using TalvaLor.Services;

namespace TalvaLor.ViewModels
{
	public class FVTTeamGameListViewModel : INotifyPropertyChanged
	{
		public List<Games> _listGames;

		public List<Games> ListGames
		{
			get
			{
				return _listGames;
			}
			set
			{
				_listGames = value;
				OnPropertyChanged(nameof(ListGames));
			}
		}

		/// <summary>
		/// Returns to the caller before the fetch finishes, and callers learn of the result only
		/// through the ListGames change notification.
		/// </summary>
		public async void fillGames(string teamid)
		{
			ServiceFVTTeamGameList fvtList = new ServiceFVTTeamGameList();
			IList<FavoriteTeamGamesList> favTeamsList = await fvtList.getGames(teamid);
			// A null service result clears ListGames to null; otherwise only the first entry's
			// Games are used.
			ListGames = (favTeamsList != null) ? favTeamsList[0]?.Games : null;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
