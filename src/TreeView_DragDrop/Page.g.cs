// What Silverlight's build generates from Page.xaml's x:Class.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace TreeView_DragDrop
{
    public partial class Page
    {
        internal StackPanel LayoutRoot;
        internal RadTreeView RadTreeView1;
        internal TextBlock TextOutput;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TreeView_DragDrop;component/Page.xaml", UriKind.Relative));
            this.LayoutRoot = (StackPanel)this.FindName("LayoutRoot");
            this.RadTreeView1 = (RadTreeView)this.FindName("RadTreeView1");
            this.TextOutput = (TextBlock)this.FindName("TextOutput");
        }
    }
}
