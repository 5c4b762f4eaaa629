/*
 * Shows one column as a checkbox labelled with its one-based number, above up to three sample
 * lines. It reports each tick or untick through DatasetSelectedChanged with the new state. The
 * parameterless constructor collapses all three lines, and the content constructor reveals only as
 * many as its array holds.
 */
using System.Windows;
using System.Windows.Controls;

namespace SharedControls.SecondaryControls
{
    /// <summary>
    /// Interaction logic for DatasetContentControl.xaml
    /// </summary>
    public partial class DatasetContentControl : UserControl
    {
        /// <summary>
        /// The sender passed on is the CheckBox that raised the event, not this control.
        /// </summary>
        public delegate void DatasetSelectedChangedEventHandler(object sender, bool _selected);
        public event DatasetSelectedChangedEventHandler DatasetSelectedChanged;

        public bool IsContentChecked
        {
            // The dialog reads this when OK is pressed, independently of the events it counted.
            get { return checkBox.IsChecked.Value; }
        }

        public DatasetContentControl()
        {
            InitializeComponent();
            text_Line1.Visibility = Visibility.Collapsed;
            text_Line2.Visibility = Visibility.Collapsed;
            text_Line3.Visibility = Visibility.Collapsed;

            // The handlers are attached after InitializeComponent, so nothing is raised while the
            // XAML loads.
            checkBox.Unchecked += CheckBox_Unchecked;
            checkBox.Checked += CheckBox_Checked;
        }

        void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if(DatasetSelectedChanged != null)
            {
                DatasetSelectedChanged(sender, false);
            }
        }

        void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (DatasetSelectedChanged != null)
            {
                DatasetSelectedChanged(sender, true);
            }
        }

        /// <summary>
        /// Because this() runs first, the lines are already collapsed and the handlers wired before
        /// any text is set. A null array shows only the checkbox. A line is made visible whenever
        /// its index is within the array, even if the entry itself is null.
        /// </summary>
        public DatasetContentControl(int _num, string[] _contents) : this()
        {
            checkBox.Content = string.Format("Column {0}", _num + 1);

            if (_contents != null)
            {
                if (_contents.Length > 0)
                {
                    text_Line1.Text = _contents[0];
                    text_Line1.Visibility = Visibility.Visible;
                }

                if (_contents.Length > 1)
                {
                    text_Line2.Text = _contents[1];
                    text_Line2.Visibility = Visibility.Visible;
                }

                if (_contents.Length > 2)
                {
                    text_Line3.Text = _contents[2];
                    text_Line3.Visibility = Visibility.Visible;
                }
            }
        }
    }
}
