/*
 * Holds one album for display in the tree: its name, identifiers, an image name and the songs
 * shown beneath it. ToString returns the album name, so any control that renders the object as
 * text shows that name.
 */
namespace TreeView_DragDrop
{
    public class Album
    {
        private int _albumID;
        private int _artistID;
        private string _albumName;
        private string _imageName;

        /// <summary>
        /// Child collection of songs; the constructor leaves it null, and the XML loader assigns it
        /// when it builds the album.
        /// </summary>
        private SongList _songs;

        public Album()
        {
        }

        public int AlbumID
        {
            get
            {
                return this._albumID;
            }
            set
            {

                _albumID = value;
            }
        }



        public int ArtistID
        {
            get
            {
                return this._artistID;
            }
            set
            {

                _artistID = value;
            }
        }



        public string AlbumName
        {
            get
            {
                return this._albumName;
            }
            set
            {

                _albumName = value;
            }
        }



        public string ImageName
        {
            get
            {
                return this._imageName;
            }
            set
            {

                _imageName = value;
            }
        }

        public SongList Songs
        {
            get { return _songs; }
            set { _songs = value; }
        }

        public override string ToString()
        {
            return this.AlbumName;
        }
    }
}
