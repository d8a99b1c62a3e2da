/*
 * Fetches one game's details from DBFire by sport type and game id and publishes them through
 * MyGameDetailsObject, raising PropertyChanged so bindings update after the awaited lookup.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TalvaLor.Database;
using TalvaLor.Model;

namespace TalvaLor.ViewModels
{ 
	public class GameDetailsViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Static, so every instance reads and writes the same details object, but only the
		/// instance whose setter runs raises the notification.
		/// </summary>
		public static GameDetailsObject _gameDetailsObject;

		public GameDetailsObject MyGameDetailsObject
		{
			get
			{
				return _gameDetailsObject;
			}

			set
			{
				_gameDetailsObject = value;
				OnPropertyChanged(nameof(MyGameDetailsObject));
			}
		}

		/// <summary>
		/// Cannot be awaited, so completion is signalled only by the MyGameDetailsObject change
		/// event.
		/// </summary>
		public async void fillGameDetails(string sporttype, string gameid)
		{
			DBFire dbFire = new DBFire();
			GameDetailsObject gameObject = new GameDetailsObject();
			MyGameDetailsObject = await dbFire.getGameDetails(sporttype, gameid);

		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
