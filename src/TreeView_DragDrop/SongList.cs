/*
 * Observable collection of the songs that an album holds for the tree.
 */
using System.Collections.ObjectModel;

namespace TreeView_DragDrop
{
    public class SongList : ObservableCollection<Song>
    {
        public SongList() { }
    }
}
