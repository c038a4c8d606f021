using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using ModsStudio2Library.Files.ScsMod;
using BelneNo.Mesh;

namespace BelneNo.Model;

public class ModelLoader
{
    private readonly MainWindow mainWindow;

    /// <summary>
    /// The truck loads immediately, so RootModelGroup, models and materials on the window must
    /// already exist.
    /// </summary>
    public ModelLoader(MainWindow mainWindow)
    {
        this.mainWindow = mainWindow;
        LoadModel();
    }

    private void LoadModel()
    {
        //Truck
        var pmd = new Pmd("DebugFiles\\truck.pmd");
        var pmg = new Pmg("DebugFiles\\truck.pmg");
        var palette = pmd.Variants[0].Name;

        var group = new MaterialGroup();
        var tyrres = new MaterialGroup();

        var textureMain = new BitmapImage(new Uri("DebugFiles\\color.png", UriKind.Relative));
        var textureMainDf = new BitmapImage(new Uri("DebugFiles\\nyan.png", UriKind.Relative));
        var bruh = new ImageBrush(textureMain)
        {
            AlignmentX = AlignmentX.Right,
            AlignmentY = AlignmentY.Top,
            TileMode = TileMode.FlipXY,
            Stretch = Stretch.UniformToFill,
            ViewportUnits = BrushMappingMode.Absolute
        }; // apply texture
        var bruhDf = new ImageBrush(textureMainDf)
        {
            AlignmentX = AlignmentX.Right,
            AlignmentY = AlignmentY.Top,
            TileMode = TileMode.FlipXY,
            Stretch = Stretch.UniformToFill,
            ViewportUnits = BrushMappingMode.Absolute
        }; // apply texture

        var bruhDiffuseMat = new DiffuseMaterial(bruh);
        var bruhDifDiffuseMat = new DiffuseMaterial(bruhDf);
        var speclol = Colors.WhiteSmoke;
        // An alpha of 0.1 keeps the specular highlight faint.
        speclol.ScA = 0.1f;

        // MaterialGroup layers its children in order, so the texture draws over a black base and
        // the specular highlight goes on top.
        group.Children.Add(new DiffuseMaterial(new SolidColorBrush(Colors.Black)));
        group.Children.Add(bruhDiffuseMat);
        group.Children.Add(new SpecularMaterial(new SolidColorBrush(speclol), 32));

        tyrres.Children.Add(new DiffuseMaterial(Brushes.WhiteSmoke));
        tyrres.Children.Add(bruhDifDiffuseMat);
        tyrres.Children.Add(new SpecularMaterial(new SolidColorBrush(speclol), 32));

        // First pass: models with materials 0 to 2 get the body material. Any other MatIdx besides
        // 3 is never added.
        for (var i = 0; i < pmg.Models.Count; i++)
        {
            var mod = pmg.Models[i];
            if (mod.MatIdx is 0 or 1 or 2)
            {
                var model = new GeometryModel3D(MeshGenerator.LoadFromPMG(pmg, i), group);
                mainWindow.RootModelGroup.Children.Add(model);
                // These are indexed by the pmg model index, so no entry is set for skipped models.
                mainWindow.models[i] = model;
                mainWindow.materials[i] = model.Material;
            }
        }

        // Second pass: material 3 gets the tyre material, so tyres are added after all body parts.
        for (var i = 0; i < pmg.Models.Count; i++)
        {
            var mod = pmg.Models[i];

            if (mod.MatIdx == 3)
            {
                var model = new GeometryModel3D(MeshGenerator.LoadFromPMG(pmg, i, 1), tyrres);
                mainWindow.RootModelGroup.Children.Add(model);
                mainWindow.models[i] = model;
                mainWindow.materials[i] = model.Material;
            }
        }
    }
    /// <summary>
    /// The cube is added to the scene but not recorded in models or materials.
    /// </summary>
    public void LoadCube()
    {
        var group = new MaterialGroup();

        BitmapImage textureCrappy = new(new Uri("DebugFiles\\texture.jpg", UriKind.Relative));
        BitmapImage textureNormals = new(new Uri("DebugFiles\\texture.png", UriKind.Relative));
        ImageBrush bruh = new(textureCrappy); // apply texture
        ImageBrush bruhNormals = new(textureNormals) { TileMode = TileMode.Tile }; // apply texture

        group.Children.Add(new DiffuseMaterial(bruh));
        group.Children.Add(new DiffuseMaterial(bruhNormals));
        group.Children.Add(new SpecularMaterial(Brushes.White, 32));

        var model = new GeometryModel3D(MeshGenerator.CreateCube(1, 1, 1), group);
        mainWindow.RootModelGroup.Children.Add(model);
    }
}
