/*
 * The library's example: a window showing the spinner, and over it the column-picking dialog
 * filled from the first three lines of a comma-separated file.
 * Usage: Example.exe <file.csv> <number of columns to select>
 */
using SharedClasses;
using SharedControls.HelperWindows;
using SharedControls.SecondaryControls;
using System;
using System.IO;
using System.Linq;
using System.Windows;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var datasets = File.ReadLines(args[0]).Take(3)
                .Select(line => new InitToolDataset { ContentList = line.Split(',').ToList() }).ToList();
            int columnsToSelect = int.Parse(args[1]);

            var app = new Application();
            var window = new Window { Title = "SharedControls example", Width = 300, Height = 300, Content = new CircularProgressBar() };
            // ContentRendered comes after every Loaded handler, so the spinner has laid out its dots.
            window.ContentRendered += (sender, e) =>
            {
                var dialog = new SelectDatasetContentsWindow(datasets, columnsToSelect) { Owner = window };
                Console.WriteLine(dialog.ShowDialog() == true ? string.Join(",", dialog.SelectedColumnIndexes) : "cancelled");
                window.Close();
            };
            app.Run(window);
        }
    }
}
