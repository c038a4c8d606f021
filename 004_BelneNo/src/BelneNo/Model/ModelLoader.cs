/*
 * Builds the 3D scene shown by the main window from files under DebugFiles. Loading starts in the
 * constructor: it reads the truck mesh files and builds two layered materials, one for the body
 * and one for the tyres. It then adds one GeometryModel3D per matching submesh to the window's
 * RootModelGroup, and records each model and its material under the submesh's position. LoadCube
 * is a separate call that adds a textured cube.
 */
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
    /// LoadModel runs from the constructor, so the window's RootModelGroup, models and materials
    /// must already exist when the loader is created.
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

        var bodyMaterial = new MaterialGroup();
        var tyreMaterial = new MaterialGroup();

        var textureMain = new BitmapImage(new Uri("DebugFiles\\color.png", UriKind.Relative));
        var tyreTexture = new BitmapImage(new Uri("DebugFiles\\nyan.png", UriKind.Relative));
        var bodyBrush = new ImageBrush(textureMain)
        {
            AlignmentX = AlignmentX.Right,
            AlignmentY = AlignmentY.Top,
            TileMode = TileMode.FlipXY,
            Stretch = Stretch.UniformToFill,
            ViewportUnits = BrushMappingMode.Absolute
        }; // apply texture
        var tyreBrush = new ImageBrush(tyreTexture)
        {
            AlignmentX = AlignmentX.Right,
            AlignmentY = AlignmentY.Top,
            TileMode = TileMode.FlipXY,
            Stretch = Stretch.UniformToFill,
            ViewportUnits = BrushMappingMode.Absolute
        }; // apply texture

        var bodyDiffuse = new DiffuseMaterial(bodyBrush);
        var tyreDiffuse = new DiffuseMaterial(tyreBrush);
        var specularColor = Colors.WhiteSmoke;
        // An alpha of 0.1 makes the specular highlight only about ten percent opaque, so both
        // materials get a faint sheen.
        specularColor.ScA = 0.1f;

        // The group draws its children in order: the solid base colour comes first, the texture is
        // layered over it, and the specular highlight goes on top.
        bodyMaterial.Children.Add(new DiffuseMaterial(new SolidColorBrush(Colors.Black)));
        bodyMaterial.Children.Add(bodyDiffuse);
        bodyMaterial.Children.Add(new SpecularMaterial(new SolidColorBrush(specularColor), 32));

        tyreMaterial.Children.Add(new DiffuseMaterial(Brushes.WhiteSmoke));
        tyreMaterial.Children.Add(tyreDiffuse);
        tyreMaterial.Children.Add(new SpecularMaterial(new SolidColorBrush(specularColor), 32));

        // Submeshes with material index 0, 1 or 2 get the body material, and index 3 gets the tyre
        // material in the second loop. Any other index is never added, and all body models enter
        // RootModelGroup before any tyre.
        for (var i = 0; i < pmg.Models.Count; i++)
        {
            var pmgModel = pmg.Models[i];
            if (pmgModel.MatIdx is 0 or 1 or 2)
            {
                var model = new GeometryModel3D(MeshGenerator.LoadFromPMG(pmg, i), bodyMaterial);
                mainWindow.RootModelGroup.Children.Add(model);
                // Entries are stored at the submesh's position in pmg.Models. Each submesh has one
                // MatIdx, so the two loops never write the same slot.
                mainWindow.models[i] = model;
                mainWindow.materials[i] = model.Material;
            }
        }

        for (var i = 0; i < pmg.Models.Count; i++)
        {
            var pmgModel = pmg.Models[i];

            if (pmgModel.MatIdx == 3)
            {
                var model = new GeometryModel3D(MeshGenerator.LoadFromPMG(pmg, i, 1), tyreMaterial);
                mainWindow.RootModelGroup.Children.Add(model);
                mainWindow.models[i] = model;
                mainWindow.materials[i] = model.Material;
            }
        }
    }
    /// <summary>
    /// Adds a 1×1×1 cube with a diffuse texture, a tiled second diffuse layer and a white
    /// highlight. Unlike the truck, the cube is not recorded in models or materials.
    /// </summary>
    public void LoadCube()
    {
        var group = new MaterialGroup();

        BitmapImage diffuseTexture = new(new Uri("DebugFiles\\texture.jpg", UriKind.Relative));
        BitmapImage textureNormals = new(new Uri("DebugFiles\\texture.png", UriKind.Relative));
        ImageBrush diffuseBrush = new(diffuseTexture); // apply texture
        ImageBrush normalsBrush = new(textureNormals) { TileMode = TileMode.Tile }; // apply texture

        group.Children.Add(new DiffuseMaterial(diffuseBrush));
        group.Children.Add(new DiffuseMaterial(normalsBrush));
        group.Children.Add(new SpecularMaterial(Brushes.White, 32));

        var model = new GeometryModel3D(MeshGenerator.CreateCube(1, 1, 1), group);
        mainWindow.RootModelGroup.Children.Add(model);
    }
}
