/*
 * Drives ScsSdkTelemetry through a real memory-mapped file and records every change event it
 * raises from its own polling. The tests build a TelemetryLayout struct in memory and write it
 * whole into the map. Start writes the first snapshot, points the map setting at the temp file and
 * subscribes to the events. Write changes named fields and bumps the timestamp. WaitFor and Expect
 * poll the shared event list under its lock. A test calls Start before Write or Expect, and
 * Dispose stops the telemetry before the file goes.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using MimeDex;
using MimeDex.Models;

namespace ModsStudio2.Tests.Telemetry;

/// <summary>
/// Writes the telemetry map at the path the setting names and watches the events of a
/// ScsSdkTelemetry that polls it.
/// </summary>
[Collection("MimeDex map")]
public sealed class ScsSdkTelemetryTests : IDisposable
{
    /// <summary>
    /// Tests treat this event as the end of a replay: once it has been recorded, the whole
    /// first-data or reactivation replay is taken to have arrived.
    /// </summary>
    private const string LastReplayed = "OdometerStateChanged";
    /// <summary>
    /// A fresh temp file for each test instance, so runs do not share a map.
    /// </summary>
    private readonly string _path = Path.Combine(Path.GetTempPath(), "mimedex-" + Guid.NewGuid().ToString("N"));
    private readonly MemoryMappedViewAccessor _view;
    /// <summary>
    /// Recorder fills this list on the telemetry's thread and the test thread reads it, so every
    /// access, including Count and Clear, locks the list itself.
    /// </summary>
    private readonly List<(string Name, object Args)> _events = [];
    /// <summary>
    /// The snapshot the tests edit and rewrite. It persists across Write calls, so each write
    /// changes only the fields it names. FuelCapacity 400 is what turns FuelAmount=100 into
    /// FuelPercent=25.
    /// </summary>
    private TelemetryLayout _layout = new() { SdkActive = true, Game = ScsGame.Ets2, FuelCapacity = 400 };
    /// <summary>
    /// Null until Start runs, which is why Dispose uses a null-conditional call.
    /// </summary>
    private ScsSdkTelemetry _telemetry;

    public ScsSdkTelemetryTests()
    {
        // FileShare.ReadWrite lets the telemetry open the same file while this stream holds it.
        // The length is the struct's size, so one Write at offset 0 fills the whole map.
        var stream = new FileStream(_path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
        stream.SetLength(Unsafe.SizeOf<TelemetryLayout>());
        _view = MemoryMappedFile.CreateFromFile(stream, null, 0, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, false).CreateViewAccessor();
    }

    public void Dispose()
    {
        // The telemetry is stopped first, so its polling no longer reads the view that is disposed
        // and the file that is deleted next.
        _telemetry?.Dispose();
        _view.Dispose();
        File.Delete(_path);
    }

    /// <summary>
    /// Each row writes several fields in one snapshot and lists one expected event per field. Some
    /// expected values are converted: Speed 25 becomes 90 (25 × 3.6), FuelAmount 100 of capacity
    /// 400 becomes 25 percent, and GameTime 600 gives hour 10 (600 / 60).
    /// </summary>
    [Theory]
    [InlineData("BlinkerLeftOn=True BeamHigh=True Beacon=True AuxRoof=Dimmed ParkingBrake=True Wipers=True",
        "BlinkerStateChanged.BlinkerLeftOn=True", "LightsStateChanged.BeamHighOn=True", "BeaconStateChanged.BeaconOn=True",
        "AuxLightsStateChanged.AuxRoof=Dimmed", "ParkingStateChanged.ParkingBrakeOn=True", "WipersStateChanged.WipersState=1")]
    [InlineData("EngineEnabled=True MotorBrake=True RetarderLevel=2 DifferentialLock=True TrailerLiftAxleIndicator=True Gear=-1 CruiseControl=True CruiseControlSpeed=25",
        "EngineStateChanged.EngineOn=True", "EngineBrakeStateChanged.EngineBrakeOn=True", "RetarderStateChanged.RetarderLevel=2",
        "DifferentialStateChanged.DifferentialLockOn=True", "WheelLiftStateChanged.TrailerAxleLifted=True", "GearboxStateChanged.Gear=-1",
        "CruiseControlStateChanged.SpeedKph=90")]
    [InlineData("Speed=25 FuelAmount=100 Odometer=1234.5 CabinDamage=0.5",
        "SpeedStateChanged.SpeedKmh=90", "FuelStateChanged.FuelPercent=25", "OdometerStateChanged.OdometerKm=1234.5", "DamageStateChanged.TruckDamage=10")]
    [InlineData("NavigationDistance=12500 NavigationTime=900 SpeedLimit=25 GameTime=600 NextRestStop=540",
        "TripStateChanged.RemainingDistance=13", "SpeedLimitStateChanged.SpeedLimitKmh=90", "ClockStateChanged.GameTime.Date.Hour=10",
        "SleepStateChanged.MinutesLeft=540")]
    public void EachChangeRaisesItsEventOnceWithTheNewValues(string values, params string[] expected)
    {
        Start();
        Write(values);
        Expect(expected);
    }

    [Fact]
    public void GameChangeReplaysEveryStateButMoney()
    {
        Start();
        // The game switch comes together with a train payment, yet the replay must still leave
        // money out.
        Write("Game=Ats Train=True TrainPayAmount=750");
        WaitFor(LastReplayed);
        lock (_events)
        {
            // 23 distinct names together with 23 events in all mean each replayed state came
            // exactly once.
            Assert.Equal(23, _events.Select(e => e.Name).Distinct().Count());
            Assert.Equal(23, _events.Count);
            Assert.DoesNotContain(_events, e => e.Name == "MoneyStateChanged");
            Assert.Equal(ScsGame.Ats, ((GameEventArgs)_events.Single(e => e.Name == "GameStateChanged").Args).Game);
        }
    }

    [Fact]
    public void UnchangedValuesInANewSnapshotRaiseNothing()
    {
        // Start waits out the replay of these values, so the bare Write below only advances the
        // timestamp.
        Start("Speed=25 CruiseControlSpeed=25 FuelAmount=100.04 GameTime=600 CabinDamage=0.5 Fined=True FinedAmount=300 TrailerAttached=True");
        Write();
        // A drift of 0.02 out of a capacity of 400 is also expected to raise nothing.
        Write("FuelAmount=100.02");
        Expect();
    }

    [Fact]
    public void TrailerAttachAndDetachRaiseTheTrailerState()
    {
        Start();
        Write("TrailerAttached=True");
        Expect("TrailerStateChanged.TrailerAttached=True");
        Write("TrailerAttached=False");
        Expect("TrailerStateChanged.TrailerAttached=False");
    }

    /// <summary>
    /// Where several payment flags are set, the row still expects a single event of one kind: a
    /// fine with a toll gives Tollgate, and a ferry with a delivery gives Ferry. RefuelAmount 120.7
    /// expects 120, so the amount is truncated, not rounded.
    /// </summary>
    [Theory]
    [InlineData("Train=True TrainPayAmount=750", "MoneyStateChanged.Event=Train", "MoneyStateChanged.Amount=750")]
    [InlineData("Fined=True FinedAmount=300 FinedOffence=Speeding", "MoneyStateChanged.Event=Fine", "MoneyStateChanged.Amount=300", "MoneyStateChanged.Offence=Speeding")]
    [InlineData("Fined=True Tollgate=True TollgatePayAmount=25", "MoneyStateChanged.Event=Tollgate", "MoneyStateChanged.Amount=25")]
    [InlineData("Ferry=True FerryPayAmount=400 JobDelivered=True JobRevenue=5000", "MoneyStateChanged.Event=Ferry", "MoneyStateChanged.Amount=400")]
    [InlineData("RefuelPayed=True RefuelAmount=120.7", "MoneyStateChanged.Event=RefuelPayed", "MoneyStateChanged.Amount=120")]
    [InlineData("JobDelivered=True JobRevenue=5000", "MoneyStateChanged.Event=JobDelivered", "MoneyStateChanged.Amount=5000")]
    public void APaymentRaisesOneMoneyEvent(string values, params string[] expected)
    {
        Start();
        Write(values);
        Expect(expected);
    }

    [Fact]
    public void TriggerUpdateWithLastDataReplaysTheLastStateWithMoney()
    {
        // No replay wait here: the first TriggerUpdateWithLastData call comes straight after
        // construction and is expected to return false.
        Start("Train=True TrainPayAmount=750", false);
        Assert.False(_telemetry.TriggerUpdateWithLastData());
        WaitFor(LastReplayed);
        lock (_events)
        {
            Assert.DoesNotContain(_events, e => e.Name == "MoneyStateChanged");
            _events.Clear();
        }

        // The events are checked with no wait, so the replay is raised within the call: the 23
        // states plus the money event make 24.
        Assert.True(_telemetry.TriggerUpdateWithLastData());
        lock (_events)
        {
            Assert.Equal(24, _events.Count);
            Assert.Equal(GameEvent.Train, ((MoneyEventArgs)_events.Single(e => e.Name == "MoneyStateChanged").Args).Event);
        }
    }

    [Fact]
    public void PauseHoldsEventsUntilResume()
    {
        Start();
        _telemetry.Pause();
        Write("Beacon=True");
        // Expect with no arguments still sleeps 200 ms and then asserts that nothing came while
        // paused.
        Expect();
        _telemetry.Resume();
        Expect("BeaconStateChanged.BeaconOn=True");
    }

    [Fact]
    public void InactiveSdkSlowsThePollAndReactivationReplays()
    {
        Start();
        Write("SdkActive=False");
        // An inactive SDK is expected to stretch the poll from 100 ms to 1000 ms.
        Assert.True(SpinWait.SpinUntil(() => _telemetry.UpdateInterval == 1000, 1000));
        var watch = Stopwatch.StartNew();
        Write("SdkActive=True Beacon=True");
        WaitFor(LastReplayed, 3000);
        // The 500 ms lower bound shows the slow poll picked up the reactivation, not the next 100
        // ms tick.
        Assert.InRange(watch.ElapsedMilliseconds, 500, 3000);
        Assert.Equal(100, _telemetry.UpdateInterval);
        lock (_events)
        {
            Assert.True(((BeaconEventArgs)_events.Single(e => e.Name == "BeaconStateChanged").Args).BeaconOn);
        }
    }

    /// <summary>
    /// Writes the map, names it in the setting and subscribes to every change event of a new
    /// ScsSdkTelemetry; unless told not to, waits for its first-data replay and forgets it.
    /// </summary>
    private void Start(string values = "", bool waitForReplay = true)
    {
        // The values are written before the setting is set and the telemetry is built, so its
        // first poll already sees them.
        Write(values);
        Environment.SetEnvironmentVariable(SharedMemory.MapFileSetting, _path);
        _telemetry = new ScsSdkTelemetry();
        // DataRecieved is left out, so only the named state events are recorded.
        foreach (var e in typeof(ScsSdkTelemetry).GetEvents().Where(e => e.Name != nameof(ScsSdkTelemetry.DataRecieved)))
        {
            // Each event gets its own Recorder holding its name. Binding Add(object, object) to
            // any handler type relies on delegate variance, which holds when the event's argument
            // type is a reference type.
            e.AddEventHandler(_telemetry, Delegate.CreateDelegate(e.EventHandlerType, new Recorder(this, e.Name), typeof(Recorder).GetMethod(nameof(Recorder.Add))));
        }

        if (waitForReplay)
        {
            // The first-data replay is cleared, so each test sees only what it writes afterwards.
            WaitFor(LastReplayed);
            lock (_events)
            {
                _events.Clear();
            }
        }
    }

    private sealed class Recorder(ScsSdkTelemetryTests owner, string name)
    {
        public void Add(object sender, object args)
        {
            lock (owner._events)
            {
                owner._events.Add((name, args));
            }
        }
    }

    /// <summary>
    /// Sets fields of the layout by name (TrailerAttached for trailer slot 0) and writes it with a
    /// new timestamp.
    /// </summary>
    private void Write(string values = "")
    {
        // Input is space-separated Name=Value pairs that name TelemetryLayout fields, for example
        // "Gear=-1" sets the Gear field.
        foreach (var pair in values.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
        {
            // Trailer attachment sits inside the trailer array, not in a top-level field, so it is
            // set directly.
            if (pair[0] == "TrailerAttached")
            {
                _layout.Trailers[0].Attached = bool.Parse(pair[1]);
                continue;
            }

            // TelemetryLayout is a struct, so SetValue on _layout would change only a copy. The
            // boxed copy is changed instead and then unboxed back.
            object layout = _layout;
            var field = typeof(TelemetryLayout).GetField(pair[0]);
            // Enums parse by member name (Game=Ats). Everything else converts with the invariant
            // culture, so 1234.5 reads the same on every machine.
            field.SetValue(layout, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, pair[1]) : Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
            _layout = (TelemetryLayout)layout;
        }

        // Bumping the timestamp makes even an empty Write a new snapshot.
        _layout.Timestamp++;
        _view.Write(0, ref _layout);
    }

    private void WaitFor(string name, int timeout = 1000)
    {
        Assert.True(SpinWait.SpinUntil(() => { lock (_events) return _events.Any(e => e.Name == name); }, timeout), name);
    }

    /// <summary>
    /// Waits for the events that "Event.Member=Value" names, then checks that each came once with
    /// that value and that no other came within two more polls; with none, only waits and checks.
    /// </summary>
    private void Expect(params string[] expected)
    {
        // An event's name is the text before the first dot. A row that names several members of
        // one event waits for it only once.
        var names = expected.Select(x => x[..x.IndexOf('.')]).Distinct().ToList();
        names.ForEach(n => WaitFor(n));
        // At the 100 ms poll this leaves room for two more polls, so an extra or repeated event
        // would show up.
        Thread.Sleep(200);
        lock (_events)
        {
            // Comparing the sorted name lists fails on a missing, extra or duplicated event alike.
            Assert.Equal(names.Order(), _events.Select(e => e.Name).Order());
            foreach (var x in expected)
            {
                object value = _events.Single(e => e.Name == x[..x.IndexOf('.')]).Args;
                // The member path runs from the first dot to the '='. For
                // ClockStateChanged.GameTime.Date.Hour it steps through GameTime, Date and Hour,
                // trying a property before a field at each step.
                foreach (var member in x[(x.IndexOf('.') + 1)..x.IndexOf('=')].Split('.'))
                {
                    var type = value.GetType();
                    value = type.GetProperty(member)?.GetValue(value) ?? type.GetField(member).GetValue(value);
                }
                // Values are compared as invariant strings, so booleans read True and enums read
                // by name.
                Assert.Equal(x[(x.IndexOf('=') + 1)..], Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            _events.Clear();
        }
    }
}
