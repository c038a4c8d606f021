/*
 * Copies one flat telemetry layout into a tree of objects grouped by topic: truck constants and
 * current state, trailers, navigation, event flags and event amounts. The constructor reads the
 * layout once and builds every nested object. After that, every property is a plain settable
 * value. Speeds are wrapped in Movement and times in Time, so readers get unit conversions next to
 * the raw value. Nested classes compare by reference while records compare field by field, so two
 * snapshots can only match where the nested type is a record.
 */
using System;
using System.Linq;

namespace MimeDex.Models
{
    /// <summary>
    /// One snapshot of the game's telemetry, read from the shared memory by SharedMemory.Update.
    /// The types that ScsSdkTelemetry compares as a whole are records, so they compare by value.
    /// </summary>
    public class ScsTelemetry
    {
        public bool SdkActive { get; set; }
        public bool Paused { get; set; }
        public ulong Timestamp { get; set; }
        public ScsGame Game { get; set; }
        public Common CommonValues { get; set; }
        public Truck TruckValues { get; set; }
        /// <summary>
        /// One element for each trailer entry in the layout, with Attached copied as read.
        /// </summary>
        public Trailer[] TrailerValues { get; set; }
        public Navigation NavigationValues { get; set; }
        public SpecialEvents SpecialEventsValues { get; set; }
        public GamePlayEvents GamePlay { get; set; }

        /// <summary>
        /// Builds a snapshot from the values of the shared memory.
        /// </summary>
        public ScsTelemetry(in TelemetryLayout m)
        {
            // The in modifier passes m by read-only reference; each value below is copied out of
            // it into new objects.
            SdkActive = m.SdkActive;
            Paused = m.Paused;
            Timestamp = m.Timestamp;
            Game = m.Game;
            // Both raw minute counts are wrapped in Time, so each gets a Date.
            CommonValues = new Common
            {
                GameTime = new Time { Value = m.GameTime },
                NextRestStop = new Time { Value = m.NextRestStop }
            };
            // Constants receives capacity, warning factor and retarder step count; Current
            // receives engine, brake, dashboard, light and damage values, each copied from the
            // matching field of m.
            TruckValues = new Truck
            {
                ConstantsValues = new Truck.Constants
                {
                    CapacityValues = new Truck.Constants.Capacity { Fuel = m.FuelCapacity },
                    WarningFactorValues = new Truck.Constants.WarningFactor { Fuel = m.FuelWarningFactor },
                    MotorValues = new Truck.Constants.Motor { RetarderStepCount = m.RetarderStepCount }
                },
                CurrentValues = new Truck.Current
                {
                    EngineEnabled = m.EngineEnabled,
                    ElectricEnabled = m.ElectricEnabled,
                    DifferentialLock = m.DifferentialLock,
                    LiftAxleIndicator = m.LiftAxleIndicator,
                    TrailerLiftAxleIndicator = m.TrailerLiftAxleIndicator,
                    MotorValues = new Truck.Current.Motor
                    {
                        BrakeValues = new Truck.Current.Motor.Brakes
                        {
                            ParkingBrake = m.ParkingBrake,
                            MotorBrake = m.MotorBrake,
                            RetarderLevel = m.RetarderLevel
                        }
                    },
                    DashboardValues = new Truck.Current.Dashboard
                    {
                        Speed = new Movement { Value = m.Speed },
                        CruiseControl = m.CruiseControl,
                        CruiseControlSpeed = new Movement { Value = m.CruiseControlSpeed },
                        GearDashboards = m.Gear,
                        Odometer = m.Odometer,
                        Wipers = m.Wipers,
                        FuelValue = new Truck.Current.Dashboard.Fuel
                        {
                            Amount = m.FuelAmount,
                            AverageConsumption = m.FuelAverageConsumption,
                            Range = m.FuelRange
                        }
                    },
                    LightsValues = new Truck.Current.Lights
                    {
                        AuxFront = m.AuxFront,
                        AuxRoof = m.AuxRoof,
                        Beacon = m.Beacon,
                        BlinkerLeftOn = m.BlinkerLeftOn,
                        BlinkerRightOn = m.BlinkerRightOn,
                        BeamLow = m.BeamLow,
                        BeamHigh = m.BeamHigh,
                        Parking = m.ParkingLights
                    },
                    DamageValues = new Truck.Current.Damage
                    {
                        Engine = m.EngineDamage,
                        Transmission = m.TransmissionDamage,
                        Cabin = m.CabinDamage,
                        Chassis = m.ChassisDamage,
                        WheelsAvg = m.WheelsDamage
                    }
                }
            };
            // m.Trailers is viewed as a ReadOnlySpan and copied to an array first, because a span
            // cannot be used with LINQ or captured by a lambda. The lambda reads only its own
            // element t, since an in parameter such as m cannot be captured either.
            TrailerValues = ((ReadOnlySpan<TrailerLayout>)m.Trailers).ToArray().Select(t => new Trailer
            {
                Attached = t.Attached,
                DamageValues = new Trailer.Damage
                {
                    Cargo = t.CargoDamage,
                    Chassis = t.ChassisDamage,
                    Wheels = t.WheelsDamage,
                    Body = t.BodyDamage
                }
            }).ToArray();
            // SpeedLimit is wrapped in Movement like the truck speeds, so it also has Kph and Mph.
            NavigationValues = new Navigation
            {
                NavigationDistance = m.NavigationDistance,
                NavigationTime = m.NavigationTime,
                SpeedLimit = new Movement { Value = m.SpeedLimit }
            };
            // Flags only; the amounts for the same events go into GamePlay below.
            SpecialEventsValues = new SpecialEvents
            {
                Train = m.Train,
                Fined = m.Fined,
                Ferry = m.Ferry,
                Tollgate = m.Tollgate,
                RefuelPayed = m.RefuelPayed,
                JobDelivered = m.JobDelivered
            };
            // Every event object is built even when its flag in SpecialEventsValues is false, so
            // amounts are present whether or not the event fired.
            GamePlay = new GamePlayEvents
            {
                TrainEvent = new Transport { PayAmount = m.TrainPayAmount },
                FinedEvent = new Fine { Amount = m.FinedAmount, Offence = m.FinedOffence },
                FerryEvent = new Transport { PayAmount = m.FerryPayAmount },
                TollgateEvent = new Transport { PayAmount = m.TollgatePayAmount },
                RefuelEvent = new Refuel { Amount = m.RefuelAmount },
                JobDelivered = new Delivery { Revenue = m.JobRevenue }
            };
        }

        /// <summary>
        /// In-game minutes; Date counts them from the start of day one.
        /// </summary>
        public record Time
        {
            /// <summary>
            /// Must not be negative: AddMinutes going below DateTime.MinValue throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public int Value { get; set; }
            /// <summary>
            /// Computed on each read; e.g. Value 1500 is 25 hours, giving 2 January of year 1 at
            /// 01:00. Being computed, it plays no part in record equality.
            /// </summary>
            public DateTime Date => DateTime.MinValue.AddMinutes(Value);
        }

        /// <summary>
        /// A speed in metres per second.
        /// </summary>
        public record Movement
        {
            /// <summary>
            /// Record equality uses Value alone, as Kph and Mph are computed.
            /// </summary>
            public float Value { get; set; }
            /// <summary>
            /// 1 m/s is 3.6 km/h; e.g. 25 m/s gives 90 km/h.
            /// </summary>
            public float Kph => Value * 3.6f;
            /// <summary>
            /// 1 m/s is about 2.236936 mph; e.g. 25 m/s gives about 55.92 mph.
            /// </summary>
            public float Mph => Value * 2.236936f;
        }

        /// <summary>
        /// A class, so two snapshots' Common objects compare by reference, while the Time records
        /// inside them compare by value.
        /// </summary>
        public class Common
        {
            public Time GameTime { get; set; }
            public Time NextRestStop { get; set; }
        }

        /// <summary>
        /// Truck, Constants and Current are classes compared by reference; only nested records such
        /// as Fuel and Damage compare by value.
        /// </summary>
        public class Truck
        {
            public Constants ConstantsValues { get; set; }
            public Current CurrentValues { get; set; }

            public class Constants
            {
                public Capacity CapacityValues { get; set; }
                public WarningFactor WarningFactorValues { get; set; }
                public Motor MotorValues { get; set; }

                public class Capacity
                {
                    public float Fuel { get; set; }
                }

                public class WarningFactor
                {
                    public float Fuel { get; set; }
                }

                public class Motor
                {
                    public uint RetarderStepCount { get; set; }
                }
            }

            public class Current
            {
                public bool EngineEnabled { get; set; }
                public bool ElectricEnabled { get; set; }
                public bool DifferentialLock { get; set; }
                public bool LiftAxleIndicator { get; set; }
                public bool TrailerLiftAxleIndicator { get; set; }
                public Motor MotorValues { get; set; }
                public Dashboard DashboardValues { get; set; }
                public Lights LightsValues { get; set; }
                public Damage DamageValues { get; set; }

                public class Motor
                {
                    public Brakes BrakeValues { get; set; }

                    public class Brakes
                    {
                        public bool ParkingBrake { get; set; }
                        public bool MotorBrake { get; set; }
                        public uint RetarderLevel { get; set; }
                    }
                }

                public class Dashboard
                {
                    public Movement Speed { get; set; }
                    public bool CruiseControl { get; set; }
                    public Movement CruiseControlSpeed { get; set; }
                    public int GearDashboards { get; set; }
                    public float Odometer { get; set; }
                    public bool Wipers { get; set; }
                    public Fuel FuelValue { get; set; }

                    /// <summary>
                    /// A change in any of amount, consumption or range makes two Fuel values
                    /// unequal.
                    /// </summary>
                    public record Fuel
                    {
                        public float Amount { get; set; }
                        public float AverageConsumption { get; set; }
                        public float Range { get; set; }
                    }
                }

                public class Lights
                {
                    /// <summary>
                    /// AuxLevel values rather than on/off flags, one for the front and one for the
                    /// roof.
                    /// </summary>
                    public AuxLevel AuxFront { get; set; }
                    public AuxLevel AuxRoof { get; set; }
                    public bool Beacon { get; set; }
                    public bool BlinkerLeftOn { get; set; }
                    public bool BlinkerRightOn { get; set; }
                    public bool BeamLow { get; set; }
                    public bool BeamHigh { get; set; }
                    public bool Parking { get; set; }
                }

                /// <summary>
                /// A record, compared by value over all five fields; the trailer's Damage below is
                /// a class and compares by reference.
                /// </summary>
                public record Damage
                {
                    public float Engine { get; set; }
                    public float Transmission { get; set; }
                    public float Cabin { get; set; }
                    public float Chassis { get; set; }
                    public float WheelsAvg { get; set; }
                }
            }
        }

        public class Trailer
        {
            public bool Attached { get; set; }
            public Damage DamageValues { get; set; }

            /// <summary>
            /// A class, unlike the truck's Damage record, so two instances holding equal values
            /// still compare unequal.
            /// </summary>
            public class Damage
            {
                public float Cargo { get; set; }
                public float Chassis { get; set; }
                public float Wheels { get; set; }
                public float Body { get; set; }
            }
        }

        public class Navigation
        {
            public float NavigationDistance { get; set; }
            public float NavigationTime { get; set; }
            public Movement SpeedLimit { get; set; }
        }

        /// <summary>
        /// One flag per event kind, each matched by an amount holder in GamePlayEvents.
        /// </summary>
        public class SpecialEvents
        {
            public bool Train { get; set; }
            public bool Fined { get; set; }
            public bool Ferry { get; set; }
            public bool Tollgate { get; set; }
            public bool RefuelPayed { get; set; }
            public bool JobDelivered { get; set; }
        }

        /// <summary>
        /// TrainEvent, FerryEvent and TollgateEvent share the Transport record, so each holds just
        /// a pay amount.
        /// </summary>
        public class GamePlayEvents
        {
            public Transport TrainEvent { get; set; }
            public Fine FinedEvent { get; set; }
            public Transport FerryEvent { get; set; }
            public Transport TollgateEvent { get; set; }
            public Refuel RefuelEvent { get; set; }
            public Delivery JobDelivered { get; set; }
        }

        public record Transport
        {
            public long PayAmount { get; set; }
        }

        public record Fine
        {
            public long Amount { get; set; }
            /// <summary>
            /// Copied unchanged from FinedOffence.
            /// </summary>
            public Offence Offence { get; set; }
        }

        public record Refuel
        {
            /// <summary>
            /// A float, unlike the long amounts of the other events.
            /// </summary>
            public float Amount { get; set; }
        }

        public record Delivery
        {
            public long Revenue { get; set; }
        }
    }
}
