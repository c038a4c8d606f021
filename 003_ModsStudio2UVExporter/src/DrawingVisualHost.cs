/*
 * Hosts a collection of visuals, such as DrawingVisuals, inside a FrameworkElement so that they
 * can be added to a panel like a Canvas. WPF reaches these children only through the
 * VisualChildrenCount and GetVisualChild overrides, and both of them read the public Children
 * collection.
 */
using System.Windows;

using System.Windows.Media;
//--------------------------------------------------------------------------------------------------
namespace ModsStudio2UVExporter
{

  //--------------------------------------------------------------------------------------------------

  /// <summary>
  /// Helper class for displaying drawings
  /// </summary>
  public class DrawingVisualHost : FrameworkElement
  {
    //------------------------------------------------------------------------------------------------
    public DrawingVisualHost()
    {
      // Passing this element as the parent makes the collection attach each visual added to it as
      // a child of this element.
      Children = new VisualCollection(this);
    }

    //------------------------------------------------------------------------------------------------
    protected override int VisualChildrenCount
    {
      get { return Children.Count; }
    }

    //------------------------------------------------------------------------------------------------
    protected override Visual GetVisualChild(int index)
    {
      // WPF asks only for indexes below VisualChildrenCount.
      return Children[index];
    }

    //------------------------------------------------------------------------------------------------
    public VisualCollection Children;

    //------------------------------------------------------------------------------------------------
  }

  //------------------------------------------------------------------------------------------------
} // namespace
//--------------------------------------------------------------------------------------------------
