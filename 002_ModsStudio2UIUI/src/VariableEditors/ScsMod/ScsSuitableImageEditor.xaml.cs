/*
 * Loads the markup for a single suitable-image editor, with no further code.
 */
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsSuitableImageEditor
    {
        public ScsSuitableImageEditor()
        {
            InitializeComponent();
        }
    }
}
