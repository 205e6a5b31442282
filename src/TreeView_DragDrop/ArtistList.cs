/*
 * Observable collection of artists with an AddRange helper that appends each item of another
 * collection in order, one Add call per item.
 */
using System.Windows.Resources;
using System.Collections.ObjectModel;

namespace TreeView_DragDrop
{
    public class ArtistList : ObservableCollection<Artist>
    {
        public void AddRange(ObservableCollection<Artist> range)
        {
            foreach (Artist item in range)
            {
                this.Add(item);
            }
        }

        public ArtistList() { }
    }
}
