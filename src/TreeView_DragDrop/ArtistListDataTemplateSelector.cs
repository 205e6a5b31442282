/*
 * Chooses the tree item template by the data object's runtime type. Artist, Album and Song map to
 * the application resources keyed "Artist", "Album" and "Song"; anything else gets null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace TreeView_DragDrop
{
    public class ArtistListDataTemplateSelector : DataTemplateSelector
    {
        private HierarchicalDataTemplate artistTemplate;
        private HierarchicalDataTemplate albumTemplate;
        private DataTemplate songTemplate;

        public ArtistListDataTemplateSelector()
            : base()
        {
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Resources are read from the application on each call, so each field holds whatever
            // the last lookup found; the as-cast yields null when a key is absent or holds another
            // template type.
            this.artistTemplate = Application.Current.Resources["Artist"] as HierarchicalDataTemplate;
            this.albumTemplate = Application.Current.Resources["Album"] as HierarchicalDataTemplate;
            this.songTemplate = Application.Current.Resources["Song"] as DataTemplate;

            if (item is Artist)
            {
                return artistTemplate;
            }
            else if (item is Album)
            {
                return albumTemplate;
            }
            else if (item is Song)
            {
                return songTemplate;
            }

            return null;
        }
    }
}
