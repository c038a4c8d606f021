/*
 * Holds the activation state shared across the application and exposes it as bindable properties.
 * Only the ActivationValid setter raises notifications, and it also announces the two properties
 * computed from it, so bound status text and read-only flags refresh together. Instance lazily
 * creates one object and returns it on every later access.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using ModsStudio2Library.Utils.Managers;

using static ModsStudio2Library.Utils.Managers.ActivationManager;

namespace ModsStudio2ModelExplorer
{
    public class AppState : INotifyPropertyChanged
    {
        /// <summary>
        /// Starting with an empty handler keeps the event non-null even before anyone subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new ((e, o) => { });
        
        public ActivationData? ActivationData { get; set; }
        private bool _activationValid;
        
        public bool ActivationValid
        {
            get { return _activationValid; }
            set 
            { 
                _activationValid = value;
                RaisePropertyChanged("ActivationValid");
                // StatusBarVersion and IsReadOnly have no setters and are derived from
                // ActivationValid, so their change has to be announced here; this fires on every
                // assignment, even an unchanged value.
                RaisePropertyChanged("StatusBarVersion");
                RaisePropertyChanged("IsReadOnly");
            }
        }

        public bool IsReadOnly => !ActivationValid;

        public string StatusBarVersion => $"Version {GetAppVersion()}" + (ActivationValid ? " PRO" : " (Read-Only)");

        public string GetAppVersion()
        {
            Version? version = Assembly.GetAssembly(typeof(AppState))?.GetName().Version;
            // Only major and minor are shown, so build and revision are dropped; with no version,
            // an inactive app shows "Version 0.0 (Read-Only)".
            if (version != null) return $"{version.Major}.{version.Minor}";
            return "0.0";
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // Singleton pattern
        private static AppState? s_instance;
        public static AppState Instance
        {
            get
            {
                s_instance ??= new AppState();
                return s_instance;
            }
        }
    }
}
