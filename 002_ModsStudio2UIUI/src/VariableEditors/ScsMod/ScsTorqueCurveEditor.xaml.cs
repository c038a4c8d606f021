/*
 * Edits a torque curve, a list of TorquePair rows with an Rpm and an Effectiveness, through a data
 * grid and a plotted graph that both read one observable collection. On first load the editor
 * finds its controls by Uid, fills the collection from the bound variable or its default, and
 * hooks change handlers. Every collection change, cell-selection change, delete or reset redraws
 * the canvas from scratch and writes the collection back to the variable as an array. Moving the
 * mouse over the graph inverts the plot's scaling to show the RPM, efficiency and estimated torque
 * under the cursor.
 */
using ModsStudio2Library.Models.ScsMod.Variables;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ModsStudio2UI.Utils;
using Point = System.Windows.Point;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    /// <summary>
    /// Interaction logic for ScsTorqueCurveEditor.xaml
    /// </summary>
    public partial class ScsTorqueCurveEditor : System.Windows.Controls.UserControl
    {
        private TextBlock _effectValueText;
        private Canvas _graphArea;
        private ToolTip _graphToolTip;
        private TextBlock _rpmValueText;

        private DataGrid _torqueCurveDataGrid;
        /// <summary>
        /// The one store for the curve: the grid is bound to it, the graph is drawn from it and the
        /// variable receives it as an array.
        /// </summary>
        private ObservableCollection<TorquePair> _torqueGraphData;
        private TextBlock _torqueValueText;
        /// <summary>
        /// Set only on first load when the DataContext is the variable; read for TorqueBase in the
        /// mouse-move readout.
        /// </summary>
        private ScsTorqueCurveVariable _variable;

        //the SortDataGrid method for easy sorting wherever needed
        public static void SortDataGrid(DataGrid dataGrid, int columnIndex = 0, ListSortDirection sortDirection = ListSortDirection.Ascending)
        {
            // Sorts only the grid's view, not the underlying collection, which is why RenderGraph
            // sorts by Rpm itself. Clearing the arrows on all columns before marking the chosen
            // one keeps the header indicator matching the single active sort. A column index
            // outside the grid's columns throws.
            var column = dataGrid.Columns[columnIndex];

            // Clear current sort descriptions
            dataGrid.Items.SortDescriptions.Clear();

            // Add the new sort description
            dataGrid.Items.SortDescriptions.Add(new SortDescription(column.SortMemberPath, sortDirection));

            foreach (var col in dataGrid.Columns)
            {
                col.SortDirection = null;
            }

            column.SortDirection = sortDirection;

            // refresh the view.
            dataGrid.Items.Refresh();
        }

        public ScsTorqueCurveEditor()
        {
            InitializeComponent();
            // The collection exists from construction; Loaded only attaches its handler and fills
            // it.
            _torqueGraphData = [];
            Loaded += ScsTorqueCurveEditor_Loaded;
            // SizeChanged can arrive before Loaded has found the canvas; RenderGraph returns early
            // in that case.
            SizeChanged += ScsTorqueCurveEditor_SizeChanged;
        }

        private void DeleteLineButton_Click(object sender, RoutedEventArgs e)
        {
            // Only a button whose DataContext is a TorquePair row removes anything.
            if (((Button)sender).DataContext is TorquePair item)
            {
                _torqueGraphData.Remove(item);
                // Remove already raises CollectionChanged, whose handler redraws and writes back;
                // this call writes the same array again.
                SetVariableValue();
            }
        }

        private float GetMaxRpm()
        {
            // DefaultIfEmpty keeps Max from throwing on an empty collection by measuring a freshly
            // constructed TorquePair instead; the ?? 0 applies only when the collection reference
            // is null.
            return _torqueGraphData?.DefaultIfEmpty(new TorquePair() ).Max(pair => pair.Rpm) ?? 0;
        }

        private void GraphArea_MouseMove(object sender, MouseEventArgs e)
        {
            var position = e.GetPosition(_graphArea);
            // Inverts RenderGraph's X scaling, whose axis spans 0 to the highest Rpm plus 100.
            // Example: highest Rpm 2000 gives a 2100 range; on a 420-pixel canvas, X = 210 maps to
            // 210 * 2100 / 420 = 1050 RPM.
            var rpm = (int)(position.X * (GetMaxRpm() + 100f) / _graphArea.ActualWidth);
            // Canvas Y grows downward and the efficiency axis tops out at 1.1, so the top edge
            // reads 1.1 and the bottom reads 0; Y = 110 of 220 pixels gives 0.55.
            var effectiveness = 1.1f * (1f - (float)(position.Y / _graphArea.ActualHeight));
            var efficiency = effectiveness.ToString("P0", CultureInfo.InvariantCulture);
            var torque = (effectiveness * _variable.TorqueBase).ToString("N2", CultureInfo.InvariantCulture);

            _torqueValueText.Text = $"Est. Torque: {torque} N⋅m";
            _effectValueText.Text = $"Efficiency: {efficiency}";
            _rpmValueText.Text = $"RPM: {rpm}";

            _graphToolTip.Visibility = Visibility.Visible;
            // Relative placement measures the offsets from the graph area, putting the tooltip 10
            // pixels right of and below the cursor.
            _graphToolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
            _graphToolTip.HorizontalOffset = position.X + 10;
            _graphToolTip.VerticalOffset = position.Y + 10;
        }

        private void PlotGraph(Point[] points, Panel drawArea,
    float minimumX, float maximumX,
    float minimumY, float maximumY)
        {
            // Scales without subtracting the minimums, which RenderGraph passes as 0. Example: 420
            // pixels over 0 to 2100 gives 0.2 per RPM, so Rpm 1000 lands at X = 200; 220 pixels
            // over 0 to 1.1 gives 200 per unit.
            var xScaleFactor = drawArea.ActualWidth / (maximumX - minimumX);
            var yScaleFactor = drawArea.ActualHeight / (maximumY - minimumY);

            var markerEllipses = new List<Ellipse>();

            for (var i = 0; i < points.Length; i++)
            {
                // Overwrites the caller's array in place with pixel coordinates, which the
                // polyline then uses.
                points[i].X = points[i].X * xScaleFactor;
                // Flips Y so higher efficiency draws higher: 0.6 becomes (1.1 - 0.6) * 200 = 100
                // pixels from the top.
                points[i].Y = (maximumY - points[i].Y) * yScaleFactor;

                // Offsetting the margin by half the 4-pixel size centres each marker on its point.
                var markerEllipse = new Ellipse()
                {
                    Width = 4,
                    Height = 4,
                    Fill = Brushes.Cyan,
                    Stroke = Brushes.Cyan,
                    StrokeThickness = 1,
                    Margin = new Thickness(points[i].X - 2, points[i].Y - 2, 0, 0)
                };
                markerEllipses.Add(markerEllipse);
            }

            var polyline = new Polyline
            {
                StrokeThickness = 2,
                Stroke = Brushes.Blue,
                Points = new PointCollection(points)
            };

            // The line goes in before the markers so the markers draw on top of it.
            drawArea.Children.Add(polyline);
            foreach (var markerEllipse in markerEllipses)
            {
                drawArea.Children.Add(markerEllipse);
            }
        }

        /// <summary>
        /// Draws the X axis along the bottom edge with one dashed vertical grid line and one tick
        /// per step, labelling each step in hundreds. Example: 0 to 2100 by 100 gives 22 grid lines
        /// and labels 0 through 20; the step equal to the maximum gets a line but no label.
        /// </summary>
        private void PlotXAxes(Panel drawArea, float minimumX, float maximumX, float step, float miniLineExtent,
            string title)
        {
            var labelSize = new Size(30, 26);
            var axes = new GeometryGroup();
            var gridLines = new GeometryGroup();

            var height = drawArea.ActualHeight;
            var xScaleFactor = drawArea.ActualWidth / (maximumX - minimumX);

            axes.Children.Add(new LineGeometry(new Point(0, height), new Point(drawArea.ActualWidth, height)));

            for (var x = minimumX; x <= maximumX; x += step)
            {
                var X = x * xScaleFactor;

                gridLines.Children.Add(new LineGeometry(new Point(X, 0), new Point(X, drawArea.ActualHeight)));
                axes.Children.Add(new LineGeometry(new Point(X, height - miniLineExtent),
                    new Point(X, height + miniLineExtent)));

                if (x < maximumX)
                {
                    // Labels sit just below the tick, centred by shifting half their 30-pixel
                    // width left.
                    drawArea.Children.Add(new Label()
                    {
                        Width = labelSize.Width,
                        HorizontalContentAlignment = HorizontalAlignment.Center,
                        Margin = new Thickness(X - labelSize.Width / 2, height + miniLineExtent, 0, 0),
                        Content = (x / 100f).ToString(),
                        Foreground = Brushes.Black
                    });
                }
            }

            // Despite the names, gridLinesPath draws the axis and ticks in solid dark red, and
            // axesPath draws the dashed gray grid.
            var gridLinesPath = new Path
            {
                StrokeThickness = 2,
                Stroke = Brushes.DarkRed,
                Data = axes
            };

            var axesPath = new Path
            {
                Stroke = Brushes.Gray,
                StrokeThickness = 0.5,
                Data = gridLines,
                StrokeDashArray = [1, 5]
            };

            // The title sits 65 pixels in from the right edge and 25 up from the bottom.
            var xTitle = new Label()
            {
                Margin = new Thickness(drawArea.ActualWidth - 65, drawArea.ActualHeight - 25, 0, 0),
                Content = title
            };

            // Grid first so the axis lines paint over it.
            drawArea.Children.Add(axesPath);
            drawArea.Children.Add(gridLinesPath);
            drawArea.Children.Add(xTitle);
        }

        /// <summary>
        /// Mirrors PlotXAxes for a vertical axis on the canvas's left edge: a dashed horizontal
        /// grid line, tick and one-decimal label per step, with Y flipped so the maximum is at the
        /// top.
        /// </summary>
        private void PlotYAxes(Panel drawArea, float minimumY, float maximumY, float step, float miniLineExtent,
            string title)
        {
            var labelSize = new Size(30, 26);
            var axes = new GeometryGroup();
            var gridLines = new GeometryGroup();
            var x = 0;

            var yScaleFactor = drawArea.ActualHeight / (maximumY - minimumY);

            axes.Children.Add(new LineGeometry(new Point(x, 0), new Point(x, drawArea.ActualHeight)));

            for (var y = minimumY; y <= maximumY; y += step)
            {
                var Y = (maximumY - y) * yScaleFactor;
                gridLines.Children.Add(new LineGeometry(new Point(x, Y), new Point(drawArea.ActualWidth, Y)));
                axes.Children.Add(new LineGeometry(new Point(x - miniLineExtent, Y), new Point(x + miniLineExtent, Y)));

                // Labels are placed left of the axis, at negative X, and centred on their line by
                // subtracting half the label height.
                drawArea.Children.Add(new Label()
                {
                    Width = labelSize.Width,
                    Height = labelSize.Height,
                    Margin = new Thickness(x - miniLineExtent - labelSize.Width,
                        (maximumY - y) * yScaleFactor - labelSize.Height / 2d, 0, 0),
                    Content = y.ToString("N1", CultureInfo.InvariantCulture),
                    Foreground = Brushes.Black
                });
            }

            var gridLinesPath = new Path
            {
                StrokeThickness = 2,
                Stroke = Brushes.DarkRed,
                Data = axes
            };

            var axesPath = new Path
            {
                Stroke = Brushes.Gray,
                StrokeThickness = 0.5,
                Data = gridLines,
                StrokeDashArray = [1, 5]
            };

            // Named xTitle but holds this axis's title, placed at the canvas's top-left corner.
            var xTitle = new Label()
            {
                Margin = new Thickness(0, 0, 0, 0),
                Content = title
            };

            drawArea.Children.Add(axesPath);
            drawArea.Children.Add(gridLinesPath);
            drawArea.Children.Add(xTitle);
        }

        /// <summary>
        /// Clears the canvas and draws axes before the curve so the curve sits on top. The Y range
        /// is fixed at 0 to 1.1, and X runs 100 RPM past the highest point so that point is not on
        /// the right edge.
        /// </summary>
        private void RenderGraph()
        {
            if (_graphArea == null)
            {
                return;
            }

            _graphArea.Children.Clear();
            const int minimumX = 0;
            const int minimumY = 0;
            var maximumX = GetMaxRpm() + 100f;
            const float maximumY = 1.1f;

            PlotYAxes(_graphArea, minimumY, maximumY, 0.1f, 2f, "Efficiency");
            PlotXAxes(_graphArea, minimumX, maximumX, 100, 2f, "RPM x100");

            // Sorted by Rpm so the line runs left to right whatever order the grid rows are in.
            var points = _torqueGraphData
                .OrderBy(x => x.Rpm)
                .Select(p => new Point(p.Rpm, p.Effectiveness)) 
                .ToArray();
            PlotGraph(points, _graphArea, minimumX, maximumX, minimumY, maximumY);
        }

        private void ResetDataGrid_Click(object sender, RoutedEventArgs e)
        {
            // Clear and each Add raise CollectionChanged, so graph and variable already follow the
            // defaults; the explicit calls repeat the last write and draw.
            _torqueGraphData.Clear();
            ScsTorqueCurveVariable.DefaultScsUnsetValue.ToList().ForEach(x => _torqueGraphData.Add(x));
            SetVariableValue();
            RenderGraph();
        }

        private void ScsTorqueCurveEditor_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again when the editor is shown again; the setup below runs once.
            if (_graphArea != null)
            {
                return;
            }

            // Controls are found by Uid, so the XAML must give the canvas, tooltip texts and grid
            // these exact Uids.
            _graphArea = WpfHelper.FindUid(this, "GraphArea") as Canvas;
            _graphArea.MouseMove += GraphArea_MouseMove;
            _graphToolTip = _graphArea.ToolTip as ToolTip;
            _torqueValueText = WpfHelper.FindUid(_graphToolTip, "TorqueValueText") as TextBlock;
            _effectValueText = WpfHelper.FindUid(_graphToolTip, "EffectValueText") as TextBlock;
            _rpmValueText = WpfHelper.FindUid(_graphToolTip, "RpmValueText") as TextBlock;
            // Attached before the fill below, so each added item redraws the graph and writes the
            // collection so far back to the variable.
            _torqueGraphData.CollectionChanged += TorqueGraphData_CollectionChanged;

            _torqueCurveDataGrid = WpfHelper.FindUid(this, "TorqueCurveDataGrid") as DataGrid;
            _torqueCurveDataGrid.ItemsSource = _torqueGraphData;
            _torqueCurveDataGrid.SelectedCellsChanged += TorqueCurveDataGrid_SelectedCellsChanged;
            // The grid's view starts sorted by its first column, ascending.
            SortDataGrid(_torqueCurveDataGrid);

            if (DataContext is ScsTorqueCurveVariable scsVar)
            {
                // A null Value falls back to the default curve; with any other DataContext the
                // collection stays empty and _variable stays null.
                _variable = scsVar;
                (scsVar.Value ?? ScsTorqueCurveVariable.DefaultScsUnsetValue).ToList()
                    .ForEach(x => _torqueGraphData.Add(x));

                RenderGraph();
                scsVar.UpdateValidators();
            }
        }

        private void ScsTorqueCurveEditor_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RenderGraph();
        }

        /// <summary>
        /// Writes a new array of the rows in collection order, not the grid's sorted view; does
        /// nothing unless the DataContext is a ScsTorqueCurveVariable.
        /// </summary>
        private void SetVariableValue()
        {
            if (DataContext is ScsTorqueCurveVariable scsVar)
            {
                scsVar.SetValue(_torqueGraphData.ToArray());
            }
        }

        private void TorqueCurveDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Editing a cell changes a TorquePair's property without raising CollectionChanged, so
            // the next selection change is where edits get redrawn and written back.
            RenderGraph();
            SetVariableValue();
        }

        private void TorqueGraphData_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RenderGraph();
            SetVariableValue();
        }
    }
}
