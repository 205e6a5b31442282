// What Silverlight's build generates from App.xaml's x:Class.
using System;
using System.Windows;

namespace TreeView_DragDrop
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TreeView_DragDrop;component/App.xaml", UriKind.Relative));
        }
    }
}
