/*
 * Exposes the news list for binding and raises PropertyChanged only when the whole collection is
 * replaced through ListNews. Additions or removals inside the list are announced by the
 * ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TalvaLor.Model;

namespace TalvaLor.ViewModels
{
	/// <summary>
	/// Binding context of the news lists; the pages fill ListNews.
	/// </summary>
	public class NewsViewModel : INotifyPropertyChanged
	{
		public ObservableCollection<NewsTeam> _listNews;

		public ObservableCollection<NewsTeam> ListNews
		{
			get
			{
				return _listNews;
			}
			set
			{
				// Writing the public _listNews field directly skips this notification, so bound
				// lists refresh only when this setter is used.
				_listNews = value;
				OnPropertyChanged(nameof(ListNews));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
