// Stand-in for the browser's Silverlight plug-in: it starts the App, prints the page as text and turns
// typed lines such as "1.1.2 1.2.1 > 2.1" into drags of the numbered items (nothing after ">": outside any item).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

var app = new TreeView_DragDrop.App();
app.Start();
if (app.RootVisual is FrameworkElement page)
{
    var tree = (RadTreeView)page.FindName("RadTreeView1");
    var output = (TextBlock)page.FindName("TextOutput");
    var numbered = new Dictionary<string, object>();

    void PrintItems(IEnumerable items, string prefix)
    {
        var count = 0;
        foreach (var item in items)
        {
            var number = prefix + ++count;
            numbered[number] = item;
            Console.WriteLine(new string(' ', 2 * prefix.Count(c => c == '.')) + number + " " + tree.Header(item));
            var branch = tree.Branch(item);
            if (branch != null)
            {
                PrintItems(branch, number + ".");
            }
        }
    }

    void PrintPage()
    {
        numbered.Clear();
        PrintItems(tree.ItemsSource, "");
        Console.WriteLine(output.Text);
    }

    PrintPage();
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        var parts = line.Split('>');
        var numbers = parts[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var target = parts.Length > 1 ? parts[1].Trim() : "";
        app.Input(() => tree.Drag(numbers.Select(n => numbered[n]).ToList(), target == "" ? null : numbered[target]));
        PrintPage();
    }
}

app.Stop();
