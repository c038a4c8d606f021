using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MimeDex.Models
{
    /// <summary>
    /// The layout of the telemetry shared memory, from offset 0: the game's telemetry plug-in
    /// writes it and SharedMemory reads it. Speeds are in metres per second, distances in metres,
    /// times in seconds, game time and rest stop in in-game minutes, damage from 0 to 1, fuel in
    /// litres and consumption in litres per kilometre.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TelemetryLayout
    {
        public const int TrailerCount = 10;

        public bool SdkActive;
        public bool Paused;
        public ulong Timestamp;
        public ScsGame Game;

        public int GameTime;
        public int NextRestStop;

        public float FuelCapacity;
        public float FuelWarningFactor;
        public uint RetarderStepCount;

        public bool EngineEnabled;
        public bool ElectricEnabled;
        public bool DifferentialLock;
        public bool LiftAxleIndicator;
        public bool TrailerLiftAxleIndicator;
        public bool ParkingBrake;
        public bool MotorBrake;
        public uint RetarderLevel;

        public float Speed;
        public bool CruiseControl;
        public float CruiseControlSpeed;
        public int Gear;
        public float Odometer;
        public bool Wipers;
        public float FuelAmount;
        public float FuelAverageConsumption;
        public float FuelRange;

        public AuxLevel AuxFront;
        public AuxLevel AuxRoof;
        public bool Beacon;
        public bool BlinkerLeftOn;
        public bool BlinkerRightOn;
        public bool BeamLow;
        public bool BeamHigh;
        public bool ParkingLights;

        public float EngineDamage;
        public float TransmissionDamage;
        public float CabinDamage;
        public float ChassisDamage;
        public float WheelsDamage;

        public float NavigationDistance;
        public float NavigationTime;
        public float SpeedLimit;

        public bool Train;
        public bool Fined;
        public bool Ferry;
        public bool Tollgate;
        public bool RefuelPayed;
        public bool JobDelivered;
        public long TrainPayAmount;
        public long FinedAmount;
        public Offence FinedOffence;
        public long FerryPayAmount;
        public long TollgatePayAmount;
        public float RefuelAmount;
        public long JobRevenue;

        public TrailerSlots Trailers;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TrailerLayout
    {
        public bool Attached;
        public float CargoDamage;
        public float ChassisDamage;
        public float WheelsDamage;
        public float BodyDamage;
    }

    [InlineArray(TelemetryLayout.TrailerCount)]
    public struct TrailerSlots
    {
        private TrailerLayout _trailer;
    }
}
