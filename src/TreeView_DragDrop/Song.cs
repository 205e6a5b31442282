/*
 * Holds one song as a leaf of the tree: its name plus song and album identifiers, with ToString
 * returning the song name for text display.
 */
namespace TreeView_DragDrop
{
    public class Song
    {
        /// <summary>
        /// The XML loader fills only SongName; the ID fields keep their default of zero unless they
        /// are set elsewhere.
        /// </summary>
        private int _songID;
        private int _albumID;
        private string _songName;

        public Song()
        {
        }

        public int SongID
        {
            get
            {
                return this._songID;
            }
            set
            {

                _songID = value;
            }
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



        public string SongName
        {
            get
            {
                return this._songName;
            }
            set
            {

                _songName = value;
            }
        }

        public override string ToString()
        {
            return this.SongName;
        }
    }
}
