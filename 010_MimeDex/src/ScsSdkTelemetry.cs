/*
 * Polls a named shared-memory telemetry map on a timer and turns each new snapshot into typed
 * change events for subscribers. Setup connects to the map and starts a System.Threading.Timer.
 * Each tick reads a snapshot, handles the SDK going inactive or active again, and skips snapshots
 * whose timestamp and game-pause flag have not moved. It then either replays every event from the
 * first usable snapshot, or runs the Process* checks, each comparing one group of fields against
 * the previous snapshot in _telemetryData before that field is replaced. DataRecieved closes every
 * processed tick with the raw snapshot.
 */
using System.Linq;
using MimeDex.Models;

namespace MimeDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class ScsSdkTelemetry : IDisposable
    {
        /// <summary>
        /// Name of the shared-memory map the parameterless constructor connects to.
        /// </summary>
        private const string c_defaultSharedMemoryMap = "Local\\MS2Telemetry";
        /// <summary>
        /// Timer period in milliseconds while the SDK reports itself active; also what
        /// UpdateInterval returns when not paused.
        /// </summary>
        private const int c_defaultUpdateIntervalNormal = 100;
        /// <summary>
        /// Slower timer period in milliseconds used after the SDK reports itself inactive, so an
        /// idle game is polled ten times less often.
        /// </summary>
        private const int c_defaultUpdateIntervalPaused = 1000;
        
        /// <summary>
        /// Backs Instance, created on first access. The constructor is public as well, so other
        /// instances can exist, each with its own shared-memory connection and timer.
        /// </summary>
        private static readonly Lazy<ScsSdkTelemetry> s_gameTelemetry = new(() => new ScsSdkTelemetry());
        /// <summary>
        /// True after a tick saw the SDK inactive. It makes the next active snapshot count as first
        /// data and selects the slow period in UpdateInterval.
        /// </summary>
        private bool _paused;
        private SharedMemory _sharedMemory;
        /// <summary>
        /// Timestamp of the last processed snapshot. Starting at ulong.MaxValue makes an early real
        /// timestamp compare unequal to it.
        /// </summary>
        private ulong _lastTime = ulong.MaxValue;

        /// <summary>
        /// Holds values copied from every processed snapshot by ProcessStaticVariables, currently
        /// only the game.
        /// </summary>
        public StaticVariables Variables { get; } = new StaticVariables();
        
        /// <summary>
        /// Previous processed snapshot. It stays null until the first active snapshot and is the
        /// baseline every Process* method compares against.
        /// </summary>
        private ScsTelemetry _telemetryData;
        private Timer _updateTimer;
        /// <summary>
        /// Game pause flag from the last processed snapshot. A flip of this flag forces processing
        /// even when the timestamp has not changed.
        /// </summary>
        private bool _wasPaused;
        
        public event AuxLightsEvent AuxLightsStateChanged;
        
        /// <summary>
        /// Raises AuxLightsStateChanged when either the front or the roof auxiliary light value
        /// differs from the previous snapshot. Nothing happens before a baseline exists.
        /// </summary>
        private void ProcessAuxLightsData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }
            
            var auxFront = _telemetryData.TruckValues.CurrentValues.LightsValues.AuxFront != newTelemetryData.TruckValues.CurrentValues.LightsValues.AuxFront;
            var auxRoof = _telemetryData.TruckValues.CurrentValues.LightsValues.AuxRoof != newTelemetryData.TruckValues.CurrentValues.LightsValues.AuxRoof;
            
            if (auxFront || auxRoof)
            {
                TriggerAuxLightsStateChanged(newTelemetryData);
            }
        }
        
        /// <summary>
        /// Builds the event arguments from the new snapshot, so both light values are reported even
        /// if only one changed.
        /// </summary>
        private void TriggerAuxLightsStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new AuxLightsEventArgs
            {
                AuxFront = newTelemetryData.TruckValues.CurrentValues.LightsValues.AuxFront,
                AuxRoof = newTelemetryData.TruckValues.CurrentValues.LightsValues.AuxRoof
            };

            AuxLightsStateChanged?.Invoke(this, args);
        }
        
        public event BeaconEvent BeaconStateChanged;

        /// <summary>
        /// Raises BeaconStateChanged when the beacon value differs from the stored snapshot.
        /// </summary>
        private void ProcessBeaconData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.LightsValues.Beacon !=
                newTelemetryData.TruckValues.CurrentValues.LightsValues.Beacon)
            {
                TriggerBeaconStateChanged(newTelemetryData);
            }
        }

        private void TriggerBeaconStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new BeaconEventArgs
            {
                BeaconOn = newTelemetryData.TruckValues.CurrentValues.LightsValues.Beacon
            };

            BeaconStateChanged?.Invoke(this, args);
        }
        
        public event BlinkerEvent BlinkerStateChanged;

        /// <summary>
        /// Fires when either blinker side changes, and the event reports both sides as they are in
        /// the new snapshot.
        /// </summary>
        private void ProcessBlinkerData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null)
            {
                return;
            }

            var left = _telemetryData.TruckValues.CurrentValues.LightsValues.BlinkerLeftOn !=
                       newTelemetryData.TruckValues.CurrentValues.LightsValues.BlinkerLeftOn;
            var right = _telemetryData.TruckValues.CurrentValues.LightsValues.BlinkerRightOn !=
                        newTelemetryData.TruckValues.CurrentValues.LightsValues.BlinkerRightOn;

            if (left || right)
            {
                TriggerBlinkerStateChanged(newTelemetryData);
            }
        }

        private void TriggerBlinkerStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new BlinkerEventArguments
            {
                BlinkerLeftOn = newTelemetryData.TruckValues.CurrentValues.LightsValues.BlinkerLeftOn,
                BlinkerRightOn = newTelemetryData.TruckValues.CurrentValues.LightsValues.BlinkerRightOn
            };

            BlinkerStateChanged?.Invoke(this, args);
        }
        
        public event ClockEvent ClockStateChanged;

        /// <summary>
        /// Compares the game time of the two snapshots. Any change in it raises ClockStateChanged
        /// with the new game time.
        /// </summary>
        private void ProcessClockData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.CommonValues.GameTime != newTelemetryData.CommonValues.GameTime)
            {
                TriggerClockStateChanged(newTelemetryData);
            }
        }

        private void TriggerClockStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new ClockEventArgs
            {
                GameTime = newTelemetryData.CommonValues.GameTime
            };

            ClockStateChanged?.Invoke(this, args);
        }
        
        public event CruiseControlEvent CruiseControlStateChanged;

        /// <summary>
        /// Besides a change in the on/off state or the set speed, a change of game also fires, so
        /// subscribers get the cruise values again after switching games even when they happen to
        /// be equal.
        /// </summary>
        private void ProcessCruiseControlData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.DashboardValues.CruiseControl !=
                newTelemetryData.TruckValues.CurrentValues.DashboardValues.CruiseControl ||
                _telemetryData.TruckValues.CurrentValues.DashboardValues.CruiseControlSpeed !=
                newTelemetryData.TruckValues.CurrentValues.DashboardValues.CruiseControlSpeed ||
                _telemetryData.Game != newTelemetryData.Game)
            {
                TriggerCruiseControlStateChanged(newTelemetryData);
            }
        }

        private void TriggerCruiseControlStateChanged(ScsTelemetry newTelemetryData)
        {
            // Both speeds are floored to whole numbers, e.g. a set speed of 89.9 km/h is reported
            // as 89.
            var args = new CruiseControlEventArguments
            {
                On = newTelemetryData.TruckValues.CurrentValues.DashboardValues.CruiseControl,
                SpeedKph =
                    (int)Math.Floor(newTelemetryData.TruckValues.CurrentValues.DashboardValues.CruiseControlSpeed.Kph),
                SpeedMph =
                    (int)Math.Floor(newTelemetryData.TruckValues.CurrentValues.DashboardValues.CruiseControlSpeed.Mph)
            };

            CruiseControlStateChanged?.Invoke(this, args);
        }
        
        public event DamageEvent DamageStateChanged;
        
        /// <summary>
        /// For each trailer, averages chassis, wheels and body damage; a null slot counts as all
        /// zeros. It takes the highest average across the slots, scales it by 100 and rounds.
        /// Example: one trailer at 0.1, 0.2, 0.3 averages 0.2 and gives 20. Linq Max throws on an
        /// empty array, so at least one slot is required.
        /// </summary>
        private static int GetTrailerDamage(ScsTelemetry.Trailer[] trailers)
        {
            return (int)Math.Round(
                trailers.Max(t => new[] { (t?.DamageValues.Chassis ?? 0), t?.DamageValues.Wheels ?? 0, t?.DamageValues.Body ?? 0 }.Average())
                * 100);
        }

        /// <summary>
        /// Truck damage is compared as whole DamageValues with !=, while trailers are compared
        /// through GetTrailerDamage. A trailer change that does not alter the rounded percentage
        /// therefore raises nothing.
        /// </summary>
        private void ProcessDamageData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null)
            {
                return;
            }
            
            var truck = _telemetryData.TruckValues.CurrentValues.DamageValues != newTelemetryData.TruckValues.CurrentValues.DamageValues;
            var trailer = GetTrailerDamage(_telemetryData.TrailerValues) != GetTrailerDamage(newTelemetryData.TrailerValues);
            
            if (truck || trailer)
            {
                TriggerDamageStateChanged(newTelemetryData);
            }
        }

        private void TriggerDamageStateChanged(ScsTelemetry newTelemetryData)
        {
            var truck = newTelemetryData.TruckValues.CurrentValues.DamageValues;
            // Truck damage is the plain mean of five components times 100, rounded. Example: 0.1,
            // 0, 0.2, 0, 0.2 averages 0.1 and gives 10.
            var truckDamage = (int)Math.Round(new[] { truck.WheelsAvg, truck.Cabin, truck.Chassis, truck.Transmission, truck.Engine }.Average() * 100);
            
            // Cargo damage is the highest cargo value across all trailer slots, with null slots
            // counted as 0, scaled to a percentage.
            var cargoDamage = (int)Math.Round(newTelemetryData.TrailerValues.Max(t => t?.DamageValues.Cargo ?? 0) * 100);
            var trailerDamage = GetTrailerDamage(newTelemetryData.TrailerValues);

            var args = new DamageEventArguments
            {
                TruckDamage = truckDamage,
                TrailerDamage = trailerDamage,
                CargoDamage = cargoDamage
            };

            DamageStateChanged?.Invoke(this, args);
        }
        
        public event DifferentialEvent DifferentialStateChanged;

        /// <summary>
        /// Raises DifferentialStateChanged when the differential lock value differs between
        /// snapshots.
        /// </summary>
        private void ProcessDifferentialData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.DifferentialLock !=
                newTelemetryData.TruckValues.CurrentValues.DifferentialLock)
            {
                TriggerDifferentialStateChanged(newTelemetryData);
            }
        }

        private void TriggerDifferentialStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new DifferentialEventArgs
            {
                DifferentialLockOn = newTelemetryData.TruckValues.CurrentValues.DifferentialLock
            };

            DifferentialStateChanged?.Invoke(this, args);
        }
        
        public event EngineBrakeEvent EngineBrakeStateChanged;
        
        /// <summary>
        /// Raises EngineBrakeStateChanged when the motor brake value differs between snapshots.
        /// </summary>
        private void ProcessEngineBrakeData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.MotorBrake !=
                newTelemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.MotorBrake)
            {
                TriggerEngineBrakeStateChanged(newTelemetryData);
            }
        }
        
        private void TriggerEngineBrakeStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new EngineBrakeEventArgs
            {
                EngineBrakeOn = newTelemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.MotorBrake
            };

            EngineBrakeStateChanged?.Invoke(this, args);
        }
        
        public event EngineEvent EngineStateChanged;

        /// <summary>
        /// Fires on a change of either the engine or the electric value, and reports both.
        /// </summary>
        private void ProcessEngineData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.EngineEnabled !=
                newTelemetryData.TruckValues.CurrentValues.EngineEnabled ||
                _telemetryData.TruckValues.CurrentValues.ElectricEnabled !=
                newTelemetryData.TruckValues.CurrentValues.ElectricEnabled)
            {
                TriggerEngineStateChanged(newTelemetryData);
            }
        }

        private void TriggerEngineStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new EngineEventArgs
            {
                EngineOn = newTelemetryData.TruckValues.CurrentValues.EngineEnabled,
                ElectricityOn = newTelemetryData.TruckValues.CurrentValues.ElectricEnabled
            };

            EngineStateChanged?.Invoke(this, args);
        }
        
        public event FuelEvent FuelStateChanged;
        
        /// <summary>
        /// Both readings are rounded before comparing: amount and range to one decimal, consumption
        /// to two. The event fires when the rounded copies compare unequal, which keeps tiny
        /// fluctuations out of the comparison.
        /// </summary>
        private void ProcessFuelData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (RoundFuel(_telemetryData.TruckValues.CurrentValues.DashboardValues.FuelValue) !=
                RoundFuel(newTelemetryData.TruckValues.CurrentValues.DashboardValues.FuelValue))
            {
                TriggerFuelStateChanged(newTelemetryData);
            }
        }

        /// <summary>
        /// Returns a new Fuel holding only the three rounded fields. Midpoints round away from
        /// zero, so 12.35 becomes 12.4; any other Fuel members keep their defaults.
        /// </summary>
        private static ScsTelemetry.Truck.Current.Dashboard.Fuel RoundFuel(
            ScsTelemetry.Truck.Current.Dashboard.Fuel fuel)
        {
            return new ScsTelemetry.Truck.Current.Dashboard.Fuel
            {
                Amount = (float)Math.Round(fuel.Amount, 1, MidpointRounding.AwayFromZero),
                AverageConsumption = (float)Math.Round(fuel.AverageConsumption, 2, MidpointRounding.AwayFromZero),
                Range = (float)Math.Round(fuel.Range, 1, MidpointRounding.AwayFromZero)
            };
        }

        /// <summary>
        /// Reads from the unrounded snapshot, so reported values can differ slightly from the
        /// rounded ones used to decide whether to fire.
        /// </summary>
        private void TriggerFuelStateChanged(ScsTelemetry newTelemetryData)
        {
            var averageConsumption =
                newTelemetryData.TruckValues.CurrentValues.DashboardValues.FuelValue.AverageConsumption;
            var fuelWarningFactor = newTelemetryData.TruckValues.ConstantsValues.WarningFactorValues.Fuel;
            var fuelCapacity = newTelemetryData.TruckValues.ConstantsValues.CapacityValues.Fuel;
            var fuelAmount = newTelemetryData.TruckValues.CurrentValues.DashboardValues.FuelValue.Amount;
            var fuelRange = newTelemetryData.TruckValues.CurrentValues.DashboardValues.FuelValue.Range;

            // Ratio of current fuel to tank capacity; this is floating-point division, so a zero
            // capacity yields an infinite or NaN ratio rather than an exception.
            var fuelPercentage = fuelAmount / fuelCapacity;
            
            // Example: amount 300.7 with capacity 800 gives ratio 0.375875, so FuelLiters 300 and
            // FuelPercent 37. Warning is true once the ratio falls to or below the constant
            // warning factor. Consumption 0.3456 is reported as 34.56.
            var args = new FuelEventArgs
            {
                FuelConsumption = Math.Round(averageConsumption * 100, 2, MidpointRounding.AwayFromZero),
                FuelLiters = (int)Math.Floor(fuelAmount),
                FuelPercent = (int)Math.Floor(fuelPercentage * 100),
                Range = (int)Math.Floor(fuelRange),
                Warning = fuelPercentage <= fuelWarningFactor
            };

            FuelStateChanged?.Invoke(this, args);
        }
        
        public event GameStateEvent GameStateChanged;

        /// <summary>
        /// Raises GameStateChanged when the game value differs between snapshots.
        /// </summary>
        private void ProcessGameData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.Game != newTelemetryData.Game)
            {
                TriggerGameStateChanged(newTelemetryData);
            }
        }

        private void TriggerGameStateChanged(ScsTelemetry newTelemetryData)
        {
            GameStateChanged?.Invoke(this, new GameEventArgs { Game = newTelemetryData.Game });
        }
        
        public event GearboxEvent GearboxStateChanged;
        
        /// <summary>
        /// The gear shown on the dashboard is compared and passed on unchanged.
        /// </summary>
        private void ProcessGearboxData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.DashboardValues.GearDashboards !=
                newTelemetryData.TruckValues.CurrentValues.DashboardValues.GearDashboards)
            {
                TriggerGearboxStateChanged(newTelemetryData);
            }
        }
        
        private void TriggerGearboxStateChanged(ScsTelemetry newTelemetryData)
        {
            GearboxStateChanged?.Invoke(this,
                new GearboxEventArgs { Gear = newTelemetryData.TruckValues.CurrentValues.DashboardValues.GearDashboards });
        }
        
        public event LightsEvent LightsStateChanged;

        /// <summary>
        /// Fires when low beam, high beam or parking lights change, and reports all three.
        /// </summary>
        private void ProcessLightsData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }
            
            var beamLow = _telemetryData.TruckValues.CurrentValues.LightsValues.BeamLow != newTelemetryData.TruckValues.CurrentValues.LightsValues.BeamLow;
            var beamHigh = _telemetryData.TruckValues.CurrentValues.LightsValues.BeamHigh != newTelemetryData.TruckValues.CurrentValues.LightsValues.BeamHigh;
            var parkingLights = _telemetryData.TruckValues.CurrentValues.LightsValues.Parking != newTelemetryData.TruckValues.CurrentValues.LightsValues.Parking;

            if (beamLow || beamHigh || parkingLights)
            {
                TriggerLightsStateChanged(newTelemetryData);
            }
        }

        private void TriggerLightsStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new LightsEventArguments
            {
                BeamHighOn = newTelemetryData.TruckValues.CurrentValues.LightsValues.BeamHigh,
                BeamLowOn = newTelemetryData.TruckValues.CurrentValues.LightsValues.BeamLow,
                ParkingLightsOn = newTelemetryData.TruckValues.CurrentValues.LightsValues.Parking
            };

            LightsStateChanged?.Invoke(this, args);
        }
        
        public event MoneyEvent MoneyStateChanged;
        
        /// <summary>
        /// Checks money events in a fixed order: train, fine, ferry, tollgate, refuel, delivery. It
        /// raises at most one event per tick and returns after the first match. A change in either
        /// the special-event flag or the event's data counts.
        /// </summary>
        private void ProcessMoneyData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.SpecialEventsValues.Train != newTelemetryData.SpecialEventsValues.Train || _telemetryData.GamePlay.TrainEvent != newTelemetryData.GamePlay.TrainEvent)
            {
                // PayAmount is cast to int, which truncates any fractional part.
                TriggerMoneyStateChanged(new MoneyEventArgs{Event = GameEvent.Train, Amount = (int)newTelemetryData.GamePlay.TrainEvent.PayAmount});
                return;
            }

            // A fine change whose new amount is 0 raises nothing and falls through to the checks
            // below, so a ferry or later event in the same tick can still be reported.
            if (_telemetryData.SpecialEventsValues.Fined != newTelemetryData.SpecialEventsValues.Fined || _telemetryData.GamePlay.FinedEvent != newTelemetryData.GamePlay.FinedEvent)
            {
                if (newTelemetryData.GamePlay.FinedEvent.Amount != 0)
                {
                    TriggerMoneyStateChanged(new MoneyEventArgs{Event = GameEvent.Fine, Amount = (int)newTelemetryData.GamePlay.FinedEvent.Amount, Offence = newTelemetryData.GamePlay.FinedEvent.Offence});
                    return;
                }
            }

            if (_telemetryData.SpecialEventsValues.Ferry != newTelemetryData.SpecialEventsValues.Ferry || _telemetryData.GamePlay.FerryEvent != newTelemetryData.GamePlay.FerryEvent)
            {
                TriggerMoneyStateChanged(new MoneyEventArgs{Event = GameEvent.Ferry, Amount = (int)newTelemetryData.GamePlay.FerryEvent.PayAmount});
                return;
            }

            if (_telemetryData.SpecialEventsValues.Tollgate != newTelemetryData.SpecialEventsValues.Tollgate || _telemetryData.GamePlay.TollgateEvent != newTelemetryData.GamePlay.TollgateEvent)
            {
                TriggerMoneyStateChanged(new MoneyEventArgs{Event = GameEvent.Tollgate, Amount = (int)newTelemetryData.GamePlay.TollgateEvent.PayAmount});
                return;
            }

            if (_telemetryData.SpecialEventsValues.RefuelPayed != newTelemetryData.SpecialEventsValues.RefuelPayed || _telemetryData.GamePlay.RefuelEvent != newTelemetryData.GamePlay.RefuelEvent)
            {
                TriggerMoneyStateChanged(new MoneyEventArgs{Event = GameEvent.RefuelPayed, Amount = (int)newTelemetryData.GamePlay.RefuelEvent.Amount});
                return;
            }

            if (_telemetryData.SpecialEventsValues.JobDelivered != newTelemetryData.SpecialEventsValues.JobDelivered || _telemetryData.GamePlay.JobDelivered != newTelemetryData.GamePlay.JobDelivered)
            {
                TriggerMoneyStateChanged(new MoneyEventArgs{Event = GameEvent.JobDelivered, Amount = (int)newTelemetryData.GamePlay.JobDelivered.Revenue});
                return;
            }
        }
        
        /// <summary>
        /// Raises MoneyStateChanged with ready-made arguments; a null argument is ignored.
        /// </summary>
        private void TriggerMoneyStateChanged(MoneyEventArgs args)
        {
            if (args != null)
            {
                MoneyStateChanged?.Invoke(this, args);
            }
        }

        /// <summary>
        /// Used by the replay. It reports only the first active flag in the order train, ferry,
        /// delivery, refuel, tollgate, fine, which differs from the order used by ProcessMoneyData.
        /// With no flag set, nothing is raised.
        /// </summary>
        private void TriggerMoneyStateChanged(ScsTelemetry newTelemetryData)
        {

            var args = newTelemetryData.SpecialEventsValues.Train ? new MoneyEventArgs { Event = GameEvent.Train, Amount = (int)newTelemetryData.GamePlay.TrainEvent.PayAmount }
                : newTelemetryData.SpecialEventsValues.Ferry ? new MoneyEventArgs { Event = GameEvent.Ferry, Amount = (int)newTelemetryData.GamePlay.FerryEvent.PayAmount }
                : newTelemetryData.SpecialEventsValues.JobDelivered ? new MoneyEventArgs { Event = GameEvent.JobDelivered, Amount = (int)newTelemetryData.GamePlay.JobDelivered.Revenue }
                : newTelemetryData.SpecialEventsValues.RefuelPayed ? new MoneyEventArgs { Event = GameEvent.RefuelPayed, Amount = (int)newTelemetryData.GamePlay.RefuelEvent.Amount }
                : newTelemetryData.SpecialEventsValues.Tollgate ? new MoneyEventArgs { Event = GameEvent.Tollgate, Amount = (int)newTelemetryData.GamePlay.TollgateEvent.PayAmount }
                : newTelemetryData.SpecialEventsValues.Fined ? new MoneyEventArgs { Event = GameEvent.Fine, Amount = (int)newTelemetryData.GamePlay.FinedEvent.Amount, Offence = newTelemetryData.GamePlay.FinedEvent.Offence}
                : null;

            if (args != null)
            {
                MoneyStateChanged?.Invoke(this, args);
            }
        }
        
        public event OdometerEvent OdometerStateChanged;

        /// <summary>
        /// Raises OdometerStateChanged with the new reading whenever the odometer value differs at
        /// all.
        /// </summary>
        private void ProcessOdometerData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.DashboardValues.Odometer !=
                newTelemetryData.TruckValues.CurrentValues.DashboardValues.Odometer)
            {
                TriggerOdometerStateChanged(newTelemetryData);
            }
        }

        private void TriggerOdometerStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new OdometerEventArgs
            {
                OdometerKm = newTelemetryData.TruckValues.CurrentValues.DashboardValues.Odometer
            };

            OdometerStateChanged?.Invoke(this, args);
        }
        
        public event ParkingEvent ParkingStateChanged;

        /// <summary>
        /// Raises ParkingStateChanged when the parking brake value differs between snapshots.
        /// </summary>
        private void ProcessParkingData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.ParkingBrake !=
                newTelemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.ParkingBrake)
            {
                TriggerParkingStateChanged(newTelemetryData);
            }
        }

        private void TriggerParkingStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new ParkingEventArgs
            {
                ParkingBrakeOn = newTelemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.ParkingBrake
            };

            ParkingStateChanged?.Invoke(this, args);
        }
        
        public event RetarderEvent RetarderStateChanged;

        /// <summary>
        /// A change in the truck's retarder step count also fires, so the level can always be read
        /// against the current number of steps.
        /// </summary>
        private void ProcessRetarderData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.RetarderLevel !=
                newTelemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.RetarderLevel ||
                _telemetryData.TruckValues.ConstantsValues.MotorValues.RetarderStepCount !=
                newTelemetryData.TruckValues.ConstantsValues.MotorValues.RetarderStepCount)
            {
                TriggerRetarderStateChanged(newTelemetryData);
            }
        }
        
        private void TriggerRetarderStateChanged(ScsTelemetry newTelemetryData)
        {
            // Both values are cast to int for the event; the cast truncates any fraction.
            var args = new RetarderEventArgs
            {
                RetarderLevel = (int)newTelemetryData.TruckValues.CurrentValues.MotorValues.BrakeValues.RetarderLevel,
                RetarderStepCount =
                    (int)newTelemetryData.TruckValues.ConstantsValues.MotorValues.RetarderStepCount
            };

            RetarderStateChanged?.Invoke(this, args);
        }
        
        public event SleepEvent SleepStateChanged;

        /// <summary>
        /// Compares the next rest stop value and reports the new value as MinutesLeft.
        /// </summary>
        private void ProcessSleepData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }
            
            if (_telemetryData.CommonValues.NextRestStop.Value !=
                newTelemetryData.CommonValues.NextRestStop.Value)
            {
                TriggerSleepStateChanged(newTelemetryData);
            }
        }
        
        private void TriggerSleepStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new SleepEventArgs
            {
                MinutesLeft = newTelemetryData.CommonValues.NextRestStop.Value
            };

            SleepStateChanged?.Invoke(this, args);
        }
        
        public event SpeedEvent SpeedStateChanged;

        /// <summary>
        /// MidpointRounding.ToZero rounds toward zero for every value, not only midpoints: 59.7
        /// becomes 59 and -3.6 becomes -3.
        /// </summary>
        private int GetRounded(float value)
        {
            return (int)Math.Round(value, MidpointRounding.ToZero);
        }

        /// <summary>
        /// Compares the raw speed value, so any change at all raises SpeedStateChanged on that
        /// tick.
        /// </summary>
        private void ProcessSpeedData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }
            
            if (_telemetryData.TruckValues.CurrentValues.DashboardValues.Speed.Value !=
                newTelemetryData.TruckValues.CurrentValues.DashboardValues.Speed.Value)
            {
                TriggerSpeedStateChanged(newTelemetryData);
            }
        }

        private void TriggerSpeedStateChanged(ScsTelemetry newTelemetryData)
        {
            // Carries both the raw speeds and their truncated whole-number forms from GetRounded.
            var args = new SpeedEventArgs
            {
                RawSpeedKmh = newTelemetryData.TruckValues.CurrentValues.DashboardValues.Speed.Kph,
                RawSpeedMph = newTelemetryData.TruckValues.CurrentValues.DashboardValues.Speed.Mph,
                SpeedKmh = GetRounded(newTelemetryData.TruckValues.CurrentValues.DashboardValues.Speed.Kph),
                SpeedMph = GetRounded(newTelemetryData.TruckValues.CurrentValues.DashboardValues.Speed.Mph)
            };

            SpeedStateChanged?.Invoke(this, args);
        }
        
        public event SpeedLimitEvent SpeedLimitStateChanged;

        /// <summary>
        /// Compares the raw limit value; the event reports the limit floored to whole km/h and mph.
        /// </summary>
        private void ProcessSpeedLimitData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.NavigationValues.SpeedLimit.Value !=
                newTelemetryData.NavigationValues.SpeedLimit.Value)
            {
                TriggerSpeedLimitStateChanged(newTelemetryData);
            }
        }

        private void TriggerSpeedLimitStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new SpeedLimitEventArgs
            {
                SpeedLimitKmh = (int)Math.Floor(newTelemetryData.NavigationValues.SpeedLimit.Kph),
                SpeedLimitMph = (int)Math.Floor(newTelemetryData.NavigationValues.SpeedLimit.Mph)
            };

            SpeedLimitStateChanged?.Invoke(this, args);
        }
        
        public event TrailerEvent TrailerStateChanged;

        private void ProcessTrailerData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            // Compares whether slot 0 is attached, where a null slot counts as detached. Slot 0
            // must exist in both arrays.
            if ((_telemetryData.TrailerValues[0]?.Attached ?? false) != (newTelemetryData.TrailerValues[0]?.Attached ?? false))
            {
                // Reports the new attached state of slot 0 only; other trailer slots do not affect
                // this event.
                TriggerTrailerStateChanged(newTelemetryData);
            }
        }

        private void TriggerTrailerStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new TrailerEventArgs
            {
                TrailerAttached = newTelemetryData.TrailerValues[0]?.Attached ?? false
            };

            TrailerStateChanged?.Invoke(this, args);
        }
        
        public event TripEvent TripStateChanged;

        /// <summary>
        /// Fires when either the remaining navigation distance or the remaining time changes.
        /// </summary>
        private void ProcessTripData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null || newTelemetryData == null)
            {
                return;
            }

            if (_telemetryData.NavigationValues.NavigationDistance !=
                newTelemetryData.NavigationValues.NavigationDistance ||
                _telemetryData.NavigationValues.NavigationTime !=
                newTelemetryData.NavigationValues.NavigationTime)
            {
                TriggerTripStateChanged(newTelemetryData);
            }
        }
        
        private void TriggerTripStateChanged(ScsTelemetry newTelemetryData)
        {
            // Distance is divided by 1000 and time by 60, and each result is passed through
            // Math.Ceiling before the cast to int.
            var args = new TripEventArgs
            {
                RemainingDistance = (int)Math.Ceiling(newTelemetryData.NavigationValues.NavigationDistance / 1000),
                RemainingTime = (int)Math.Ceiling(newTelemetryData.NavigationValues.NavigationTime / 60)
            };

            TripStateChanged?.Invoke(this, args);
        }
        
        public event WheelLiftEvent WheelLiftStateChanged;

        /// <summary>
        /// Fires when either the truck's or the trailer's lift-axle indicator changes, and reports
        /// both.
        /// </summary>
        private void ProcessWheelLiftData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null)
            {
                return;
            }

            var truck = _telemetryData.TruckValues.CurrentValues.LiftAxleIndicator !=
                        newTelemetryData.TruckValues.CurrentValues.LiftAxleIndicator;
            var trailer = _telemetryData.TruckValues.CurrentValues.TrailerLiftAxleIndicator !=
                          newTelemetryData.TruckValues.CurrentValues.TrailerLiftAxleIndicator;

            if (truck || trailer)

            {
                TriggerWheelLiftStateChanged(newTelemetryData);
            }
        }
        
        private void TriggerWheelLiftStateChanged(ScsTelemetry newTelemetryData)
        {
            var args = new WheelLiftEventArgs
            {
                TruckAxleLifted = newTelemetryData.TruckValues.CurrentValues.LiftAxleIndicator,
                TrailerAxleLifted = newTelemetryData.TruckValues.CurrentValues.TrailerLiftAxleIndicator
            };

            WheelLiftStateChanged?.Invoke(this, args);
        }
        
        public event WipersEvent WipersStateChanged;

        /// <summary>
        /// Raises WipersStateChanged when the wiper value differs between snapshots.
        /// </summary>
        private void ProcessWipersData(ScsTelemetry newTelemetryData)
        {
            if (_telemetryData == null)
            {
                return;
            }
            
            if (_telemetryData.TruckValues.CurrentValues.DashboardValues.Wipers !=
                newTelemetryData.TruckValues.CurrentValues.DashboardValues.Wipers)
            {
                TriggerWipersStateChanged(newTelemetryData);
            }
        }

        private void TriggerWipersStateChanged(ScsTelemetry newTelemetryData)
        {
            // The boolean wiper value is reported as 1 for on and 0 for off.
            var args = new WipersEventArgs
            {
                WipersState = newTelemetryData.TruckValues.CurrentValues.DashboardValues.Wipers ? 1 : 0
            };

            WipersStateChanged?.Invoke(this, args);
        }
        
        /// <summary>
        /// Raised at the end of every processed tick, after any change events, with the raw
        /// snapshot and true.
        /// </summary>
        public event TelemetryData DataRecieved;

        public static ScsSdkTelemetry Instance
        {
            get { return s_gameTelemetry.Value; }
        }

        /// <summary>
        /// Connects to the default map at the normal period. If connecting fails, Error is set and
        /// no timer is created, so no events are ever raised.
        /// </summary>
        public ScsSdkTelemetry()
        {
            Setup(c_defaultSharedMemoryMap, c_defaultUpdateIntervalNormal);
        }

        /// <summary>
        /// Holds the exception reported by SharedMemory when hooking fails; it stays null after a
        /// successful hook.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// False until a snapshot has been stored, then follows that snapshot's SDK flag.
        /// </summary>
        public bool SdkActive => _telemetryData?.SdkActive ?? false;

        /// <summary>
        /// Resume reads this, so it yields the slow period only while _paused is set.
        /// </summary>
        public int UpdateInterval => _paused ? c_defaultUpdateIntervalPaused : c_defaultUpdateIntervalNormal;

        /// <summary>
        /// Every check compares against the old snapshot. The new one must be stored only after all
        /// of them have run, or later checks would compare the new snapshot with itself and never
        /// fire. Events are raised in the order of these calls.
        /// </summary>
        private void ProcessDataForEvents(ScsTelemetry newTelemetryData)
        {
            ProcessGameData(newTelemetryData);
            ProcessClockData(newTelemetryData);
            
            ProcessBlinkerData(newTelemetryData);
            ProcessLightsData(newTelemetryData);
            ProcessBeaconData(newTelemetryData);
            ProcessAuxLightsData(newTelemetryData);
            ProcessParkingData(newTelemetryData);
            ProcessWipersData(newTelemetryData);
            
            ProcessWheelLiftData(newTelemetryData);
            ProcessTrailerData(newTelemetryData);
            
            ProcessEngineData(newTelemetryData);
            ProcessFuelData(newTelemetryData);
            ProcessTripData(newTelemetryData);
            ProcessSpeedLimitData(newTelemetryData);
            ProcessSpeedData(newTelemetryData);
            ProcessSleepData(newTelemetryData);
            ProcessRetarderData(newTelemetryData);
            ProcessMoneyData(newTelemetryData);
            
            ProcessCruiseControlData(newTelemetryData);
            ProcessDamageData(newTelemetryData);
            ProcessDifferentialData(newTelemetryData);
            ProcessGearboxData(newTelemetryData);
            ProcessEngineBrakeData(newTelemetryData);
            ProcessOdometerData(newTelemetryData);

            // Becomes the baseline for the next tick.
            _telemetryData = newTelemetryData;
        }

        private void ProcessStaticVariables(ScsTelemetry scsTelemetry)
        {
            // Runs on every processed tick, including first data, so Variables.Game always matches
            // the last processed snapshot.
            Variables.Game = scsTelemetry.Game;
        }

        /// <summary>
        /// Connects SharedMemory to the named map and, if that works, starts the polling timer.
        /// </summary>
        private void Setup(string sharedMemoryMap, int updateInterval)
        {
            _sharedMemory = new SharedMemory();
            _sharedMemory.Connect(sharedMemoryMap);

            if (!_sharedMemory.Hooked)
            {
                Error = _sharedMemory.HookException;
                Log.Write("ERROR: Shared Memory not hooked!");
                Log.Write(Error.Message);
                return;
            }

            // Set-up timer based on telemetry update rate
            var timeSpan = new TimeSpan(0, 0, 0, 0, updateInterval);
            // The first tick is due after twice the period, 200 ms at the default, and then
            // repeats every period. The callback runs on thread-pool threads, so every event is
            // raised on those threads.
            _updateTimer = new Timer(UpdateTimer_Elapsed, null, timeSpan.Add(timeSpan), timeSpan);
        }

        /// <summary>
        /// Runs each timer tick: reads a snapshot, manages SDK pause and resume, filters
        /// duplicates, then either replays or diffs.
        /// </summary>
        private void UpdateTimer_Elapsed(object state)
        {
            // Get telemetry data
            var scsTelemetry = _sharedMemory.Update<ScsTelemetry>();

            // A null read from shared memory skips the tick without changing any state.
            if (scsTelemetry == null)
            {
                return;
            }

            // Worked out before _paused is cleared below. A snapshot counts as first data when the
            // SDK is active and there is no baseline, the poller was paused, the baseline had the
            // SDK inactive, or the game changed.
            var firstData = scsTelemetry.SdkActive &&
                            (_telemetryData == null || _paused || !_telemetryData.SdkActive ||
                             _telemetryData.Game != scsTelemetry.Game);

            // SDK pause/resume
            if (!scsTelemetry.SdkActive && !_paused)
            {
                // The timer switches to the slow period with a doubled first delay, 2000 ms at the
                // default. The inactive snapshot is neither stored nor reported, and later
                // inactive ticks fall through to the timestamp check.
                Log.Write("SDK paused");
                var timeSpan = new TimeSpan(0, 0, 0, 0, c_defaultUpdateIntervalPaused);
                _updateTimer.Change(timeSpan.Add(timeSpan), timeSpan);
                _paused = true;
                return;
            }
            else if (_paused && scsTelemetry.SdkActive)
            {
                // _paused is cleared first so Resume picks the normal period. Resume uses the
                // period itself as the first delay, not double it.
                Log.Write("SDK activated");
                _paused = false;
                Resume();
            }

            // Don't update if we don't have new telemetry data
            var newTime = scsTelemetry.Timestamp;
            // Skips when nothing new arrived. A first-data snapshot is never skipped, and a flip
            // of the game's own pause flag alone still counts as new data.
            if (!firstData && newTime == _lastTime && _wasPaused == scsTelemetry.Paused)
            {
                return;
            }

            // Both values are recorded before processing, so the next tick's duplicate check
            // compares against this snapshot.
            _wasPaused = scsTelemetry.Paused;
            _lastTime = newTime;
            
            ProcessStaticVariables(scsTelemetry);
            
            // On first data the snapshot becomes the baseline directly and every state event is
            // replayed with its current values. Passing false leaves money events out of that
            // replay.
            if (firstData)
            {
                _telemetryData = scsTelemetry;
                TriggerUpdateWithLastData(false);
            }
            else
            {
                ProcessDataForEvents(scsTelemetry);
            }

            DataRecieved?.Invoke(scsTelemetry, true);
        }

        /// <summary>
        /// Releases only the timer; the shared-memory connection is left as it is.
        /// </summary>
        public void Dispose()
        {
            _updateTimer?.Dispose();
        }

        /// <summary>
        /// Change(-1, -1) stops the timer until Resume is called. _paused is not set, so
        /// UpdateInterval is unaffected, and no ticks run to detect SDK changes meanwhile.
        /// </summary>
        public void Pause()
        {
            _updateTimer?.Change(-1, -1);
        }

        /// <summary>
        /// Restarts polling at the current UpdateInterval, with the first tick one period away.
        /// </summary>
        public void Resume()
        {
            var timeSpan = new TimeSpan(0, 0, 0, 0, UpdateInterval);
            _updateTimer?.Change(timeSpan, timeSpan);
        }

        /// <summary>
        /// Raises every state event from the stored snapshot whether or not anything changed.
        /// Returns false without raising anything when no snapshot exists yet. Money events are
        /// included only when the flag is true, and then report just the first active flag.
        /// </summary>
        public bool TriggerUpdateWithLastData(bool includeGameplayEvents = true)
        {
            if (_telemetryData == null)
            {
                return false;
            }

            TriggerGameStateChanged(_telemetryData);
            
            TriggerBeaconStateChanged(_telemetryData);
            TriggerBlinkerStateChanged(_telemetryData);
            TriggerAuxLightsStateChanged(_telemetryData);
            TriggerEngineStateChanged(_telemetryData);
            TriggerFuelStateChanged(_telemetryData);
            TriggerLightsStateChanged(_telemetryData);
            TriggerParkingStateChanged(_telemetryData);
            TriggerRetarderStateChanged(_telemetryData);
            TriggerSleepStateChanged(_telemetryData);
            TriggerSpeedLimitStateChanged(_telemetryData);
            TriggerSpeedStateChanged(_telemetryData);
            TriggerTrailerStateChanged(_telemetryData);
            TriggerTripStateChanged(_telemetryData);
            TriggerWheelLiftStateChanged(_telemetryData);
            TriggerClockStateChanged(_telemetryData);
            
            if (includeGameplayEvents)
            {
                TriggerMoneyStateChanged(_telemetryData);
            }
            
            TriggerCruiseControlStateChanged(_telemetryData);
            TriggerDamageStateChanged(_telemetryData);
            TriggerDifferentialStateChanged(_telemetryData);
            TriggerGearboxStateChanged(_telemetryData);
            TriggerWipersStateChanged(_telemetryData);
            TriggerEngineBrakeStateChanged(_telemetryData);
            TriggerOdometerStateChanged(_telemetryData);
            return true;
        }
        
        /// <summary>
        /// Holds values refreshed on every processed tick, reachable through Variables.
        /// </summary>
        public class StaticVariables
        {
            /// <summary>
            /// Set from each processed snapshot by ProcessStaticVariables.
            /// </summary>
            public ScsGame Game { get; set; }
        }
    }
}
