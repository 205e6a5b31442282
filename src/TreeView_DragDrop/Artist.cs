/*
 * Holds one artist for the tree: name, identifier, image name and the albums nested under it, with
 * ToString returning the artist name for text display.
 */
namespace TreeView_DragDrop
{
    public class Artist
    {
        private int _artistID;
        private string _artistName;
        private string _imageName;

        /// <summary>
        /// Child albums; the constructor leaves this null, and the XML loader assigns it.
        /// </summary>
        private AlbumList _albums;

        public Artist()
        {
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



        public string ArtistName
        {
            get
            {
                return this._artistName;
            }
            set
            {

                _artistName = value;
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



        public AlbumList Albums
        {
            get { return _albums; }
            set { _albums = value; }
        }

        public override string ToString()
        {
            return this.ArtistName;
        }
    }
}
