// Stand-in for Telerik's RadControls for Silverlight (Telerik.Windows.Controls): the tree view, its item,
// drag events and templates, as TreeView_DragDrop uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class DataTemplateSelector
    {
        public virtual DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return null;
        }
    }

    public class HierarchicalDataTemplate : DataTemplate
    {
        public Binding ItemsSource { get; set; }
    }

    public class RadTreeViewItem
    {
        public object Item { get; set; }
    }

    public class RadTreeViewDragEventArgs : EventArgs
    {
        public IList<object> DraggedItems { get; set; }

        public bool Handled { get; set; }
    }

    public class RadTreeViewDragEndedEventArgs : RadTreeViewDragEventArgs
    {
        public RadTreeViewItem TargetDropItem { get; set; }
    }

    public class RadTreeView : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }

        public DataTemplateSelector ItemTemplateSelector { get; set; }

        public bool IsDragDropEnabled { get; set; }

        public event EventHandler<RadTreeViewDragEventArgs> PreviewDragStarted;

        public event EventHandler<RadTreeViewDragEndedEventArgs> PreviewDragEnded;

        // The text of the TextBlock that the item's template makes for it.
        public string Header(object item)
        {
            return ((TextBlock)this.ItemTemplateSelector.SelectTemplate(item, this).LoadContent(item)).Text;
        }

        // The item's children: what its template binds as ItemsSource, null where it binds none.
        public IList Branch(object item)
        {
            var template = this.ItemTemplateSelector.SelectTemplate(item, this) as HierarchicalDataTemplate;
            return template?.ItemsSource?.ValueOf(item) as IList;
        }

        // A drag with the mouse of draggedItems, dropped inside the item target, or outside any item where target is null.
        public void Drag(IList<object> draggedItems, object target)
        {
            if (!this.IsDragDropEnabled)
            {
                return;
            }

            var started = new RadTreeViewDragEventArgs { DraggedItems = draggedItems };
            this.PreviewDragStarted?.Invoke(this, started);
            if (started.Handled)
            {
                return;
            }

            var targetItem = target == null ? null : new RadTreeViewItem { Item = target };
            var ended = new RadTreeViewDragEndedEventArgs { DraggedItems = draggedItems, TargetDropItem = targetItem };
            this.PreviewDragEnded?.Invoke(this, ended);
            if (ended.Handled)
            {
                return;
            }

            // Always drops inside target, at the end of its branch; RadTreeView can also drop
            // before or after an item, by mouse position.
            foreach (var item in draggedItems)
            {
                this.Holder((IList)this.ItemsSource, item).Remove(item);
                this.Branch(target).Add(item);
            }
        }

        private IList Holder(IList items, object item)
        {
            return items.Contains(item) ? items : items.Cast<object>().Select(this.Branch)
                .Where(branch => branch != null).Select(branch => this.Holder(branch, item)).FirstOrDefault(found => found != null);
        }
    }
}
