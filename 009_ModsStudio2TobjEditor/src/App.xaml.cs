using System.Windows;

namespace ModsStudio2TobjEditor
{
    public partial class App
    {
    }
}
