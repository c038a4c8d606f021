using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using BelneNo.Cameras;
using BelneNo.Model;
using BelneNo.Model.Conversion;
using ModsStudioLib.Utils;

namespace BelneNo;

/// <summary>
/// Shows the models and skins named on the command line as the editor's previewer launcher passes
/// them: "-b" a base folder (once or more, searched in order), "-f" a .pmd model, "-i" a skin image
/// laid on every model's paint canvas.
/// </summary>
public partial class MainWindow : Window
{
    /// <summary>
    /// Filled by ModelLoader, keyed by the PMG model index.
    /// </summary>
    public readonly Dictionary<int, GeometryModel3D> models = new();
    public readonly Dictionary<int, Material> materials = new();

    private readonly List<string> basePaths = [];
    private readonly List<string> modelPaths = [];
    private readonly List<string> imagePaths = [];
    private readonly BaseCamera camera;
    private Point lastMousePosition;

    public MainWindow()
    {
        InitializeComponent();
        // The conversion log opens in the exports folder, and every start begins with an empty
        // texture folder.
        Filesystem.CreateSkinPreviewDirectory();
        Filesystem.CreateSPTempImagesDirectory();
        ReadArguments(Environment.GetCommandLineArgs());

        camera = new FPSCamera(Camera, RootModelGroup) { CenterOnModel = true };
        CompositionTarget.Rendering += OnRendering;
    }

    private SCSModel SelectedModel => ModelsBox.SelectedItem as SCSModel;

    private void ReadArguments(string[] args)
    {
        // The first argument is the program; each switch takes the argument after it.
        for (var i = 1; i < args.Length - 1; i += 2)
        {
            switch (args[i])
            {
                case "-b": basePaths.Add(args[i + 1]); break;
                case "-f": modelPaths.Add(args[i + 1]); break;
                case "-i": imagePaths.Add(args[i + 1]); break;
            }
        }
    }

    private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
    {
        foreach (var modelPath in modelPaths)
        {
            var converter = new ModelConverter(basePaths, modelPath);
            converter.OnProgress += ShowProgress;
            converter.ProcessModel();

            var scsModel = converter.SCSModel;
            foreach (var imagePath in imagePaths)
            {
                scsModel.PaintCanvas.AddLayer(imagePath);
            }
            scsModel.UpdateVisibleMeshes();
            RootModelGroup.Children.Add(scsModel.ModelGroup);
            ModelsBox.Items.Add(scsModel);
        }

        if (ModelsBox.Items.Count > 0)
        {
            ModelsBox.SelectedIndex = 0;
        }
        camera.FocusCameraPosition();
    }

    private void ShowProgress(string progress1, double? value1, string progress2, double? value2, bool isError, bool more)
    {
        if (progress1 != null)
        {
            StatusText.Text = progress1;
        }
    }

    private void ModelsBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        VariantsList.ItemsSource = SelectedModel?.ModelToggler.Variants;
        ShowParts();
    }

    /// <summary>
    /// Shows the chosen variant alone: every variant and its parts are hidden first.
    /// </summary>
    private void VariantsList_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (SelectedModel == null || VariantsList.SelectedIndex < 0)
        {
            return;
        }
        SelectedModel.ModelToggler.SetVariantsVisibility(false, true);
        SelectedModel.ModelToggler.SetVariantsVisibility(true, true, VariantsList.SelectedIndex);
        ShowParts();
    }

    /// <summary>
    /// One check box per part; toggling a part by hand leaves no variant chosen.
    /// </summary>
    private void ShowParts()
    {
        PartsList.Items.Clear();
        if (SelectedModel == null)
        {
            return;
        }

        var toggler = SelectedModel.ModelToggler;
        for (var i = 0; i < toggler.Parts.Count; i++)
        {
            var partIndex = i;
            var checkBox = new CheckBox { Content = toggler.Parts[i].Name, IsChecked = toggler.Parts[i].Visible };
            checkBox.Click += (_, _) =>
            {
                toggler.SetPartsVsibility(checkBox.IsChecked == true, partIndex);
                VariantsList.SelectedIndex = -1;
            };
            PartsList.Items.Add(checkBox);
        }
    }

    private void View_OnMouseMove(object sender, MouseEventArgs e)
    {
        var position = e.GetPosition(View);
        if (e.LeftButton == MouseButtonState.Pressed)
        {
            camera.Rotate(lastMousePosition.X - position.X, position.Y - lastMousePosition.Y);
        }
        lastMousePosition = position;
    }

    private void View_OnMouseWheel(object sender, MouseWheelEventArgs e) => camera.AddOffset(-e.Delta / 10.0);

    /// <summary>
    /// Keys are polled once a frame: held keys move the camera, R and O act once per press.
    /// </summary>
    private void OnRendering(object sender, EventArgs e)
    {
        if (KeyboardUtils.IsKeyDownOnce(Key.R)) camera.Reset();
        if (KeyboardUtils.IsKeyDownOnce(Key.O)) camera.ToggleOrbit();

        var forwardBack = (Keyboard.IsKeyDown(Key.W) ? 10 : 0) - (Keyboard.IsKeyDown(Key.S) ? 10 : 0);
        var upDown = (Keyboard.IsKeyDown(Key.E) ? 10 : 0) - (Keyboard.IsKeyDown(Key.Q) ? 10 : 0);
        var leftRight = (Keyboard.IsKeyDown(Key.D) ? 10 : 0) - (Keyboard.IsKeyDown(Key.A) ? 10 : 0);
        if (forwardBack != 0 || upDown != 0 || leftRight != 0)
        {
            camera.Move(forwardBack, upDown, leftRight);
        }
    }
}
