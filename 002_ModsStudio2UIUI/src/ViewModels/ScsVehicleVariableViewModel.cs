/*
 * Wraps a ScsVehicleVariable for data binding. Scalar properties read and write the wrapped model
 * directly and raise PropertyChanged only when the value changes. The three item lists are copied
 * into observable collections at construction, and edits to them stay in the view model until
 * UpdateModel copies them back into new lists on the model. Callers therefore need UpdateModel
 * before reading the lists through GetVehicleVariable. A null model is replaced by a new
 * ScsVehicleVariable, and null lists start empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Variables;

namespace ModsStudio2UI.UI.ViewModels;

public class ScsVehicleVariableViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// GetVehicleVariable returns this same instance, so scalar edits are already on it, but list
    /// edits are not.
    /// </summary>
    private ScsVehicleVariable _vehicleVariable;

    public ScsVehicleVariableViewModel(ScsVehicleVariable vehicleVariable)
    {
        _vehicleVariable = vehicleVariable ?? new ScsVehicleVariable();
        // Copies the model's list, so adding to or removing from this collection leaves the
        // model's list unchanged until UpdateModel.
        VehicleVariants = new ObservableCollection<Variant>(_vehicleVariable.VehicleVariants ?? new());
        AccessoryItems = new ObservableCollection<ListItem>(_vehicleVariable.AccessoryItems ?? new());
        SoundItems = new ObservableCollection<ListItem>(_vehicleVariable.SoundItems ?? new());
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Setters pass the name explicitly, so CallerMemberName is only a default here.
    /// </summary>
    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    public string InternalName
    {
        get => _vehicleVariable.InternalName;
        set
        {
            // The equality check avoids redundant notifications when a binding writes back an
            // unchanged string.
            if (_vehicleVariable.InternalName != value)
            {
                _vehicleVariable.InternalName = value;
                OnPropertyChanged(nameof(InternalName));
            }
        }
    }

    public string VehicleName
    {
        get => _vehicleVariable.VehicleName;
        set
        {
            if (_vehicleVariable.VehicleName != value)
            {
                _vehicleVariable.VehicleName = value;
                OnPropertyChanged(nameof(VehicleName));
            }
        }
    }

    public string VehicleAuthor
    {
        get => _vehicleVariable.VehicleAuthor;
        set
        {
            if (_vehicleVariable.VehicleAuthor != value)
            {
                _vehicleVariable.VehicleAuthor = value;
                OnPropertyChanged(nameof(VehicleAuthor));
            }
        }
    }

    public ScsVehicleType VehicleType
    {
        get => _vehicleVariable.VehicleType;
        set
        {
            if (_vehicleVariable.VehicleType != value)
            {
                _vehicleVariable.VehicleType = value;
                OnPropertyChanged(nameof(VehicleType));
            }
        }
    }

    public ScsGame Game
    {
        get => _vehicleVariable.Game;
        set
        {
            if (_vehicleVariable.Game != value)
            {
                _vehicleVariable.Game = value;
                OnPropertyChanged(nameof(Game));
            }
        }
    }

    public string XmlDefinitionAuthor
    {
        get => _vehicleVariable.XmlDefinitionAuthor;
        set
        {
            if (_vehicleVariable.XmlDefinitionAuthor != value)
            {
                _vehicleVariable.XmlDefinitionAuthor = value;
                OnPropertyChanged(nameof(XmlDefinitionAuthor));
            }
        }
    }

    public DateTime? DateUpdated
    {
        get => _vehicleVariable.DateUpdated;
        set
        {
            // Only the date part is compared, so moving from 10:00 to 15:00 on the same day is
            // neither stored nor notified. Null to any date counts as a change, and null to null
            // does not.
            if (_vehicleVariable.DateUpdated?.Date != value?.Date)
            {
                _vehicleVariable.DateUpdated = value;
                OnPropertyChanged(nameof(DateUpdated));
            }
        }
    }

    /// <summary>
    /// Replacing a collection raises no notification; UpdateModel copies whichever collection is
    /// current.
    /// </summary>
    public ObservableCollection<Variant> VehicleVariants { get; set; }

    public ObservableCollection<ListItem> AccessoryItems { get; set; }

    public ObservableCollection<ListItem> SoundItems { get; set; }

    public void UpdateModel()
    {
        // New lists are built, so later edits to the observable collections do not reach the model
        // until the next call.
        _vehicleVariable.VehicleVariants = new List<Variant>(VehicleVariants);
        _vehicleVariable.AccessoryItems = new List<ListItem>(AccessoryItems);
        _vehicleVariable.SoundItems = new List<ListItem>(SoundItems);
    }

    public ScsVehicleVariable GetVehicleVariable()
    {
        return _vehicleVariable;
    }
}
