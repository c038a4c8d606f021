using System.Collections.Generic;
using System.ComponentModel;

namespace ModsStudio2Library.Models.ScsMod
{
    /// <summary>
    /// A saved set of models and images for the 3D previewer, with the game folders that the
    /// model paths are resolved against.
    /// </summary>
    public class ScsPreviewerProject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string BaseFolder { get; set; }

        public string CustomBaseFolder { get; set; }

        public List<string> Images { get; set; } = new List<string>();

        public List<string> Models { get; set; } = new List<string>();

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
