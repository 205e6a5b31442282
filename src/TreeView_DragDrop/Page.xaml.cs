/*
 * Main view whose handlers police drag and drop in the tree. The drag-start handler refuses
 * artists and mixed selections. The drag-end handler refuses drops without a target and any drop
 * whose target type does not fit the first dragged item. Each refusal marks the event handled and,
 * except for a missing target, puts a message in front of the output text so the newest message is
 * on top.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace TreeView_DragDrop
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();
        }

        private void RadTreeView1_PreviewDragStarted(object sender, RadTreeViewDragEventArgs e)
        {
            var draggedItems = e.DraggedItems;
            // Only the first item's type is checked by the artist rule; the loop below then
            // requires every other item to have exactly that type.
            var firstDraggedItem = draggedItems[0];

            // do not allow to drag Artists
            if (firstDraggedItem.GetType() == typeof(Artist))
            {
                this.TextOutput.Text = "Artists can not be dragged\n" + this.TextOutput.Text;
                // Marking the preview event handled is how this handler refuses the drag.
                e.Handled = true;
                return;
            }

            // do not allow to drag different items
            foreach (var item in draggedItems)
            {
                if (item.GetType() != firstDraggedItem.GetType())
                {
                    this.TextOutput.Text = "You can not drag different item types\n" + this.TextOutput.Text;
                    e.Handled = true;
                    return;
                }                
            }
        }

        private void RadTreeView1_PreviewDragEnded(object sender, RadTreeViewDragEndedEventArgs e)
        {
            // cancel if there is no target item
            var targetItem = e.TargetDropItem;
            if (targetItem == null)
            {
                e.Handled = true;
                return;
            }

            // Item is the data object behind the target node and is compared by exact type below;
            // for example, dropping a Song onto another Song is refused because the target is not
            // an Album.
            var targetDataItem = targetItem.Item;

            // check the first dragged item types
            var firstDraggedItem = e.DraggedItems[0];
            var firstItemType = firstDraggedItem.GetType();

            if (firstItemType == typeof(Song))
            {
                // allow to drop Song to Album only
                if (targetDataItem.GetType() != typeof(Album))
                {
                    this.TextOutput.Text = "Song can be dropped in Album only\n" + this.TextOutput.Text;
                    e.Handled = true;
                }
                else
                {   
                }
            }
            else if (firstItemType == typeof(Album))
            {
                // allow to drop Album to Artist only
                if (targetDataItem.GetType() != typeof(Artist))
                {
                    this.TextOutput.Text = "Album can be dropped in Artist only\n" + this.TextOutput.Text;
                    e.Handled = true;
                }
                else
                {
                }
            }
        }
    }
}
