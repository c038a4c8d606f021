/*
 * Shows the latest money event from game telemetry on a Stream Deck key. Each event replaces the
 * stored state and triggers a redraw, which picks an SVG template by event and offence and writes
 * the amount into it. Every image drawn for an event starts the shared six-second timer, and when
 * it elapses the key goes back to the money info image. Without _ms2ProActivated, refuel events
 * and three fine offences show the SetMs2ProImage image for the same six seconds. All SVG files
 * are read once in the constructor, so DrawIcon only does string replacement.
 */
using ModsStudio2Library.StreamDeck;
using ModsStudio2Library.Utils.Extensions;
using MimeDex;
using StreamDeckLib;
using StreamDeckLib.Messages;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace VelmeTec.Actions
{
    [ActionUuid(Uuid = StreamDeckUuids.AMoney)]
    public class MoneyAction : KeypressBaseAction
    {
        /// <summary>
        /// These paths are relative, so File.ReadAllText resolves them against the process's
        /// current directory, and a missing file makes the constructor throw.
        /// </summary>
        private const string c_svgFineCrash = "Images/Actions/SVG/MoneyFineCrash.svg";
        private const string c_svgFineDamagedVehicle = "Images/Actions/SVG/MoneyFineDamagedVehicle.svg";
        private const string c_svgFineLights = "Images/Actions/SVG/MoneyFineLights.svg";
        private const string c_svgFineRedLight = "Images/Actions/SVG/MoneyFineRedLight.svg";
        private const string c_svgFineScale = "Images/Actions/SVG/MoneyFineScale.svg";
        private const string c_svgFineSleep = "Images/Actions/SVG/MoneyFineSleep.svg";
        private const string c_svgFineSpeed = "Images/Actions/SVG/MoneyFineSpeed.svg";
        private const string c_svgFineTrailer = "Images/Actions/SVG/MoneyFineTrailer.svg";
        private const string c_svgFineWrongWay = "Images/Actions/SVG/MoneyFineWrongWay.svg";
        private const string c_svgMoneyFerry = "Images/Actions/SVG/MoneyFerryCharge.svg";
        private const string c_svgMoneyFineInspection = "Images/Actions/SVG/MoneyFineInspection.svg";
        private const string c_svgMoneyInfo = "Images/Actions/SVG/MoneyInfo.svg";
        private const string c_svgMoneyJobDone = "Images/Actions/SVG/MoneyJobDelivered.svg";
        private const string c_svgMoneyRefueled = "Images/Actions/SVG/MoneyFuelCharge.svg";
        private const string c_svgMoneyToll = "Images/Actions/SVG/MoneyTollCharge.svg";
        private const string c_svgMoneyTrain = "Images/Actions/SVG/MoneyTrainCharge.svg";
        /// <summary>
        /// Static and shared. Each instance adds its handler to the same timer.
        /// </summary>
        private static Timer s_timer;
        private readonly string _svgFineCrash;
        private readonly string _svgFineDamagedVehicle;
        private readonly string _svgFineLights;
        private readonly string _svgFineRedLight;
        private readonly string _svgFineScale;
        private readonly string _svgFineSleep;
        private readonly string _svgFineSpeed;
        private readonly string _svgFineTrailer;
        private readonly string _svgFineWrongWay;
        private readonly string _svgMoneyFerry;
        private readonly string _svgMoneyFineInspection;
        private readonly string _svgMoneyInfo;
        private readonly string _svgMoneyJobDone;
        private readonly string _svgMoneyRefueled;
        private readonly string _svgMoneyToll;
        private readonly string _svgMoneyTrain;
        /// <summary>
        /// Most recent telemetry event; null until the first one arrives, and DrawIcon shows the
        /// initial image while it is null.
        /// </summary>
        private MoneyEventArgs _lastState;

        public MoneyAction()
        {
            // If an event arrives before _args is set, the state is still stored and DrawIcon
            // returns early, so the next draw uses it.
            ScsSdkTelemetry.Instance.MoneyStateChanged += Instance_MoneyStateChanged;

            // Only the first instance creates the timer, and later instances reuse it, so Interval
            // and AutoReset are set only here. With AutoReset false it fires once per Start.
            s_timer ??= new Timer()
            {
                Interval = 6000,
                AutoReset = false
            };
            // When the timer elapses, the handler of every constructed instance runs, so every
            // money key returns to the info image together, whichever key started the timer.
            s_timer.Elapsed += NotificationTimer_Elapsed;

            _svgFineRedLight = File.ReadAllText(c_svgFineRedLight);
            _svgMoneyInfo = File.ReadAllText(c_svgMoneyInfo);
            _svgFineScale = File.ReadAllText(c_svgFineScale);
            _svgFineSpeed = File.ReadAllText(c_svgFineSpeed);
            _svgFineWrongWay = File.ReadAllText(c_svgFineWrongWay);
            _svgFineCrash = File.ReadAllText(c_svgFineCrash);
            _svgFineSleep = File.ReadAllText(c_svgFineSleep);
            _svgMoneyJobDone = File.ReadAllText(c_svgMoneyJobDone);
            _svgMoneyRefueled = File.ReadAllText(c_svgMoneyRefueled);
            _svgMoneyToll = File.ReadAllText(c_svgMoneyToll);
            _svgMoneyFerry = File.ReadAllText(c_svgMoneyFerry);
            _svgMoneyTrain = File.ReadAllText(c_svgMoneyTrain);
            _svgFineTrailer = File.ReadAllText(c_svgFineTrailer);
            _svgFineLights = File.ReadAllText(c_svgFineLights);
            _svgFineDamagedVehicle = File.ReadAllText(c_svgFineDamagedVehicle);
            _svgMoneyFineInspection = File.ReadAllText(c_svgMoneyFineInspection);
        }

        /// <summary>
        /// The Task from DrawIcon is not awaited, so this handler returns before the image update
        /// completes.
        /// </summary>
        private void Instance_MoneyStateChanged(object sender, MoneyEventArgs moneyEventArguments)
        {
            Log.Write($"Money State Changed: {moneyEventArguments.Event} | {moneyEventArguments.Offence} | {moneyEventArguments.Amount}");

            _lastState = moneyEventArguments;
            DrawIcon();
        }

        /// <summary>
        /// No SynchronizingObject is set, so this runs on a thread-pool thread.
        /// </summary>
        private void NotificationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            SetInitialImage();
        }

        /// <summary>
        /// Starts the countdown before showing the image, so the SetMs2ProImage image also reverts
        /// to the info image when the timer elapses.
        /// </summary>
        private Task SetTemporaryMs2ProImage()
        {
            s_timer.Start();
            return SetMs2ProImage();
        }

        private Task SetTemporarySvgImage(string svg)
        {
            s_timer.Start();
            return Manager.SetSvgImageAsync(_args.context, svg);
        }

        public override Task DrawIcon()
        {
            // Without a key context there is nowhere to send an image.
            if (_args == null) return Task.CompletedTask;
            if (_lastState == null) return SetInitialImage();

            // For non-activated users, exactly four cases are locked: refuel and the Wrong_way,
            // No_lights and Damaged_Vehicle_Usage fines. Other fines break out of the switch, and
            // other events fall through, so both reach the template path below.
            if (!_ms2ProActivated)
            {
                switch (_lastState.Event)
                {
                    case GameEvent.Fine:
                        if (_lastState.Offence == Offence.Wrong_way ||
                            _lastState.Offence == Offence.No_lights ||
                            _lastState.Offence == Offence.Damaged_Vehicle_Usage) return SetTemporaryMs2ProImage();
                        break;

                    case GameEvent.RefuelPayed:
                        return SetTemporaryMs2ProImage();
                }
            }

            // Each template holds the sample text "-$100K", which is replaced by the amount. Job
            // income gets a plus sign and ToKiloFormat, refuel shows the amount followed by L, and
            // tolls, ferries, trains and fines get a minus sign. For example, a Tollgate event
            // with Amount 250 turns "-$100K" into "-250". Speeding and Speeding_camera share one
            // template.
            var svg = _lastState.Event switch
            {
                GameEvent.JobDelivered => _svgMoneyJobDone.Replace("-$100K", "+" + _lastState.Amount.ToKiloFormat()),
                GameEvent.RefuelPayed => _svgMoneyRefueled.Replace("-$100K", $"{_lastState.Amount}L"),
                GameEvent.Tollgate => _svgMoneyToll.Replace("-$100K", $"-{_lastState.Amount}"),
                GameEvent.Ferry => _svgMoneyFerry.Replace("-$100K", $"-{_lastState.Amount}"),
                GameEvent.Train => _svgMoneyTrain.Replace("-$100K", $"-{_lastState.Amount}"),
                GameEvent.Fine => _lastState.Offence switch
                {
                    Offence.Red_signal => _svgFineRedLight.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Speeding_camera => _svgFineSpeed.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Speeding => _svgFineSpeed.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Wrong_way => _svgFineWrongWay.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Crash => _svgFineCrash.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Avoid_sleeping => _svgFineSleep.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.No_lights => _svgFineLights.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Illegal_trailer => _svgFineTrailer.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Damaged_Vehicle_Usage => _svgFineDamagedVehicle.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Avoid_Inspection => _svgMoneyFineInspection.Replace("-$100K", $"-{_lastState.Amount}"),
                    Offence.Avoid_weighing => _svgFineScale.Replace("-$100K", $"-{_lastState.Amount}"),
                    _ => string.Empty
                },
                _ => string.Empty,
            };

            // Unmatched events or offences map to an empty string, which leaves the current image
            // in place and does not start the timer.
            return !string.IsNullOrWhiteSpace(svg) ? SetTemporarySvgImage(svg) : Task.CompletedTask;
        }

        /// <summary>
        /// Called both before any event has arrived and when the shared timer elapses.
        /// </summary>
        public override Task SetInitialImage()
        {
            Log.Write("MoneyInfo: Initial image");
            return Manager.SetSvgImageAsync(_args.context, _svgMoneyInfo);
        }
    }
}
