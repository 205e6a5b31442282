/*
 * Tree data source that fills itself from an XML resource packaged in the application assembly.
 * Setting Source builds a component URI for the resource name, opens its stream, parses it into
 * Artist, Album and Song objects and appends the artists to this collection. Each set adds again
 * without clearing, so items from earlier sources remain.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Resources;
using Telerik.Windows.Controls;

namespace TreeView_DragDrop
{
    public class RadTreeViewXMLDataSource : ArtistList
    {
        private string _source;
        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;

                // GetResourceUri turns a name such as Data.xml into
                // /AssemblyName;component/Data.xml, the relative component form resolved against
                // the application package.
                StreamResourceInfo sri = Application.GetResourceStream(GetResourceUri(value));
                this.AddRange(this.retrieveData(sri.Stream));
            }
        }

        internal static Uri GetResourceUri(string resource)
        {
            // get the name of the executing assembly
            AssemblyName executingAssembly = new AssemblyName(typeof(RadTreeViewXMLDataSource).Assembly.FullName);

            // create an assembly-qualified name for the resource
            string name = "/" + executingAssembly.Name + ";component/" + resource;

            // return the uri
            Uri uri = new Uri(name, UriKind.Relative);
            return uri;

        }
        public RadTreeViewXMLDataSource()
        {
        }

        public ArtistList retrieveData(Stream xmlStream)
        {
            System.Xml.XmlReader xReader = System.Xml.XmlReader.Create(xmlStream);
            XDocument xDoc = XDocument.Load(xReader);

            ArtistList artistList = new ArtistList();

            // get all artists from xml document
            foreach (XElement artEl in xDoc.Descendants("Artist"))
            {
                // only from the root 
                if (artEl.Parent.Equals(xDoc.Root))
                {
                    AlbumList albums = new AlbumList();
                    // Descendants searches every depth below the element, not just its direct
                    // children.
                    foreach (XElement albEl in artEl.Descendants("Album"))
                    {
                        SongList songList = new SongList();
                        foreach (XElement songEl in albEl.Descendants("Song"))
                        {
                            Song song = new Song();
                            // Element returns null when the child is missing, so reading Value
                            // then throws NullReferenceException; each Song, Album and Artist
                            // element needs its name child.
                            song.SongName = songEl.Element("SongName").Value;

                            songList.Add(song);
                        }

                        // retrieve albums
                        Album album = new Album();
                        album.AlbumName = albEl.Element("AlbumName").Value;

                        album.Songs = songList;

                        albums.Add(album);
                    }

                    // retrieve artist
                    Artist artist = new Artist();
                    artist.ArtistName = artEl.Element("ArtistName").Value;

                    artist.Albums = albums;

                    artistList.Add(artist);
                }
            }

            return artistList;
        }
    }
}
