/*
 * Builds a column-picking dialog from up to three datasets. The constructor transposes each
 * dataset's ContentList so that entry j of every dataset lands in row j. It then adds one
 * DatasetContentControl per row to panelScroll. Each control's tick event updates a running count
 * kept only as text in textBlock_SelectedNum, and the count panel stays light coral until that
 * count equals ColumnsToSelect. On OK or Return, the panel positions of ticked controls become
 * SelectedColumnIndexes and DialogResult is set true; Escape sets it false without filling them.
 */
using Microsoft.Win32;
using SharedClasses;
using SharedControls.SecondaryControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SharedControls.HelperWindows
{
    /// <summary>
    /// Interaction logic for SelectDatasetContentsWindow.xaml
    /// </summary>
    public partial class SelectDatasetContentsWindow : Window
    {
        /// <summary>
        /// Assigned only in Button_Click, as ascending panel positions; it keeps its default null
        /// if the dialog is closed any other way.
        /// </summary>
        public int[] SelectedColumnIndexes;
        public readonly int ColumnsToSelect;

        public SelectDatasetContentsWindow()
        {
            InitializeComponent();
        }

        public SelectDatasetContentsWindow(List<InitToolDataset> _datasetList, int _numOfColumnsToSelect)
            : this()
        {
            ColumnsToSelect = _numOfColumnsToSelect;

            textBlock_TotalToSelect.Text = string.Format("{0}", _numOfColumnsToSelect);

            // The shown count starts at 0, so the panel starts highlighted as unmatched; the
            // colour is next recomputed on the first tick change.
            panelSelectedCount.Background = Brushes.LightCoral;
            List<string[]> _contentList = new List<string[]>();
            if (_datasetList != null)
            {
                int _datasetCount;

                // Only the first three datasets are read, one for each of the three sample lines a
                // DatasetContentControl can show.
                if(_datasetList.Count>3)
                {
                    _datasetCount = 3;
                }
                else
                {
                    _datasetCount = _datasetList.Count;
                }

                for (int i = 0; i < _datasetCount; i++)
                {
                    for (int j = 0; j < _datasetList[i].ContentList.Count; j++)
                    {
                        // Rows are created on demand, so the row count equals the longest
                        // ContentList read. Each row has one slot per dataset, so with datasets of
                        // 4 and 2 entries, rows 2 and 3 keep null in slot 1.
                        if (_contentList.Count <= j)
                        {
                            _contentList.Add(new string[_datasetCount]);
                        }

                        _contentList[j][i] = _datasetList[i].ContentList[j];
                    }
                }
            }

            // Row i becomes the control labelled Column i+1 at panel position i, and Button_Click
            // reports that position as the column index.
            for (int i = 0; i < _contentList.Count; i++)
            {
                DatasetContentControl _datasetControl = new DatasetContentControl(i, _contentList[i]);
                _datasetControl.DatasetSelectedChanged += DatasetContentControl_DatasetSelectedChanged;
                panelScroll.Children.Add(_datasetControl);
            }
        }


        void DatasetContentControl_DatasetSelectedChanged(object _sender, bool _selected)
        {
            if (_selected)
            {
                IncrementSelected();
            }
            else
            {
                DecrementSelected();
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Return goes through the same path as the OK button, so keyboard and mouse
            // confirmation give the same result.
            switch (e.Key)
            {
                case Key.Return:
                    Button_Click(null, null);
                    break;
                case Key.Escape:
                    this.DialogResult = false;
                    break;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            List<int> _selectedIndexes = new List<int>();
            // The selection is read from the checkboxes themselves rather than from the count
            // text, and any number of ticks is accepted, whether or not it equals ColumnsToSelect.
            for (int i = 0; i < panelScroll.Children.Count; i++)
            {
                if (panelScroll.Children[i] is DatasetContentControl && (panelScroll.Children[i] as DatasetContentControl).IsContentChecked)
                {
                    _selectedIndexes.Add(i);
                }
            }
            SelectedColumnIndexes = _selectedIndexes.ToArray();
            this.DialogResult = true;
        }

        private void DecrementSelected()
        {
            // The count exists only as TextBlock text, so each change parses it, adjusts it by one
            // and writes it back.
            int _selectedAmount = int.Parse(textBlock_SelectedNum.Text);
            _selectedAmount--;
            textBlock_SelectedNum.Text = string.Format("{0}", _selectedAmount);

            SetSelectedBackgroundStatus(_selectedAmount);
        }

        private void IncrementSelected()
        {
            int _selectedAmount = int.Parse(textBlock_SelectedNum.Text);
            _selectedAmount++;
            textBlock_SelectedNum.Text = string.Format("{0}", _selectedAmount);

            SetSelectedBackgroundStatus(_selectedAmount);
        }

        private void SetSelectedBackgroundStatus(int _currentSelectedCount)
        {
            // For example, with ColumnsToSelect 2, counts of 0, 1 and 3 show light coral, and only
            // 2 clears the background.
            if (_currentSelectedCount != ColumnsToSelect)
            {
                panelSelectedCount.Background = Brushes.LightCoral;
            }
            else
            {
                panelSelectedCount.Background = Brushes.Transparent;
            }
        }
    }
}
