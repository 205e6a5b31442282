/*
 * Observable collection of albums, so bound controls see additions and removals.
 */
using System.Collections.ObjectModel;

namespace TreeView_DragDrop
{
    public class AlbumList : ObservableCollection<Album>
    {
        public AlbumList() { }
    }
}
