/*
 * Checks the App and its Page through the stub runtime. The constructor starts a fresh App for
 * each test and finds the tree and the message TextBlock by name. Outline and Item read the tree
 * only through the stub RadTreeView's Header and Branch, so items are addressed by the same dotted
 * 1-based numbers the Host prints. The drag theory calls Drag directly, which raises the page's
 * preview events, and then checks the whole outline and the message; a null outline means the tree
 * should be unchanged.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Xunit;

namespace TreeView_DragDrop.Tests
{
    // One class, so that no two tests share Application.Current at once.
    public class AppTests
    {
        private const string Artists = "Mira Vale(Paper Moons(Lantern,Low Tide),Night Roads(Harbour,Static,Northbound)),"
            + "The Copper Fields(Glass Orchard(Rain Song,Kestrel))";

        private readonly App app = new App();
        private readonly RadTreeView tree;
        private readonly TextBlock output;

        public AppTests()
        {
            this.app.Start();
            var page = (FrameworkElement)this.app.RootVisual;
            this.tree = (RadTreeView)page.FindName("RadTreeView1");
            this.output = (TextBlock)page.FindName("TextOutput");
        }

        // The tree as its templates show it: each item's text, then its branch in brackets.
        private string Outline(IEnumerable items)
        {
            return string.Join(",", items.Cast<object>().Select(item => this.tree.Header(item)
                + (this.tree.Branch(item) is IList branch ? "(" + this.Outline(branch) + ")" : "")));
        }

        // An item by its 1-based numbers, as the Host prints them.
        private object Item(string number)
        {
            object item = null;
            foreach (var index in number.Split('.'))
            {
                // For "1.2", the first index takes the first artist from the root ItemsSource, and
                // the second index takes the second entry of that artist's branch, here Night
                // Roads.
                item = (item == null ? (IList)this.tree.ItemsSource : this.tree.Branch(item))[int.Parse(index) - 1];
            }

            return item;
        }

        [Fact]
        public void StartedPageShowsArtistsAlbumsAndSongs()
        {
            Assert.Equal(Artists, this.Outline(this.tree.ItemsSource));
        }

        [Fact]
        public void RetrieveDataTakesOnlyArtistsDirectlyUnderTheRoot()
        {
            // The Artist inside Group is not a direct child of Root, so the expected outline holds
            // only A.
            var xml = "<Root><Artist><ArtistName>A</ArtistName><Album><AlbumName>B</AlbumName><Song><SongName>C</SongName></Song>"
                + "</Album></Artist><Group><Artist><ArtistName>N</ArtistName></Artist></Group></Root>";
            var artists = new RadTreeViewXMLDataSource().retrieveData(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            Assert.Equal("A(B(C))", this.Outline(artists));
        }

        /// <summary>
        /// The first case moves song 1.1.2, Low Tide, into album 1.2, where the stub's Drag appends
        /// it after Northbound. The null-target case drops outside any item and expects no change
        /// and no message.
        /// </summary>
        [Theory]
        [InlineData("1.1.2", "1.2", "Mira Vale(Paper Moons(Lantern),Night Roads(Harbour,Static,Northbound,Low Tide)),"
            + "The Copper Fields(Glass Orchard(Rain Song,Kestrel))", "")]
        [InlineData("1.2", "2", "Mira Vale(Paper Moons(Lantern,Low Tide)),The Copper Fields(Glass Orchard(Rain Song,Kestrel),"
            + "Night Roads(Harbour,Static,Northbound))", "")]
        [InlineData("1.1.2", "1", null, "Song can be dropped in Album only\n")]
        [InlineData("1.2", "1.1", null, "Album can be dropped in Artist only\n")]
        [InlineData("1", "2", null, "Artists can not be dragged\n")]
        [InlineData("1.1.1 1.2", "2", null, "You can not drag different item types\n")]
        [InlineData("1.1.1", null, null, "")]
        public void DragFollowsThePageRules(string dragged, string target, string outline, string message)
        {
            var items = dragged.Split(' ').Select(this.Item).ToList();

            this.tree.Drag(items, target == null ? null : this.Item(target));

            Assert.Equal(outline ?? Artists, this.Outline(this.tree.ItemsSource));
            Assert.Equal(message, this.output.Text);
        }

        [Fact]
        public void UnhandledExceptionIsReportedToThePage()
        {
            var page = new StringWriter();
            var error = Console.Error;
            // The stub HtmlWindow.Eval writes its script to standard error, so swapping
            // Console.Error captures what the page is sent; the finally restores it even if Input
            // throws.
            Console.SetError(page);
            try
            {
                this.app.Input(() => throw new InvalidOperationException("Broken drag"));
            }
            finally
            {
                Console.SetError(error);
            }

            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application Broken drag", page.ToString());
        }
    }
}
