/*
 * Provides shared dial behaviour that turns dial rotation, dial presses and touch taps into
 * simulated keystrokes. The keys come from settings and are refreshed whenever settings arrive or
 * the action appears. In the KeyHold mode, rotate events add signed ticks to a pending counter. A
 * repeating timer then drains that counter one key-down per interval, and releases both rotate
 * keys once it reaches zero. The non-generic class fixes the settings type to DialModel.
 */
using VelmeTec.Logic;
using VelmeTec.Models;
using VelmeTec.Utils;
using StreamDeckLib.Messages;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
using WindowsInput.Native;

namespace VelmeTec.Actions.Dial
{
	public abstract class DialBaseAction : DialBaseAction<DialModel>
	{
		protected DialBaseAction()
		{
		}
	}

	public abstract class DialBaseAction<T> : KeypressBaseAction<T> where T : IDialModel
	{
		protected const string c_ProFeatureBigImage = "Images/Actions/SVG/ProFeatureBig.svg";

		protected readonly string _ProFeatureBigImage;
		/// <summary>
		/// Interval is taken from TickKeypressDuration when the base constructor runs, before any
		/// derived constructor, so later changes to that field leave the interval unchanged.
		/// </summary>
		private readonly Timer _ticksProcessor;

		private VirtualKeyCode _keyCodeLeft;
		private VirtualKeyCode _keyCodePress;
		private VirtualKeyCode _keyCodeRight;

		/// <summary>
		/// Signed backlog of rotation ticks: positive means right-key presses are pending, negative
		/// means left-key presses are pending.
		/// </summary>
		private int _ticksToProcess = 0;

		protected DialRotateSimulationMode DialMode = DialRotateSimulationMode.KeyHold;
		protected int TickKeypressDuration = 150;

		#region properties

		protected bool IsControllerDial => _args?.payload?.controller == "Encoder";

		#endregion properties

		public DialBaseAction()
		{
			_ProFeatureBigImage = File.ReadAllText(c_ProFeatureBigImage);
			_ticksProcessor = new Timer(TickKeypressDuration);
			_ticksProcessor.Elapsed += TicksProcessor_Elapsed;
			_ticksProcessor.AutoReset = true;
		}

		#region turns

		private void ReleaseDialKeypresses()
		{
			_inputSimulator.Keyboard.KeyUp(_keyCodeLeft);
			_inputSimulator.Keyboard.KeyUp(_keyCodeRight);
		}

		/// <summary>
		/// Each tick sends one key-down with no key-up, so the key stays held while ticks remain.
		/// For example, +3 ticks gives three right key-downs, and the fourth elapse finds zero,
		/// releases both keys and stops the timer.
		/// </summary>
		private void TicksProcessor_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (_ticksToProcess == 0)
			{
				ReleaseDialKeypresses();
				_ticksProcessor.Stop();
			}

			if (_ticksToProcess > 0)
			{
				_ticksToProcess--;
				_inputSimulator.Keyboard.KeyDown(_keyCodeRight);
			}
			else if (_ticksToProcess < 0)
			{
				_ticksToProcess++;
				_inputSimulator.Keyboard.KeyDown(_keyCodeLeft);
			}
		}

		#endregion turns

		#region keystrokes

		private void UpdateKeyCodes()
		{
			_keyCodeRight = Keypress.GetKeyCodeFromString(SettingsModel.DialRotateRight);
			_keyCodeLeft = Keypress.GetKeyCodeFromString(SettingsModel.DialRotateLeft);
			_keyCodePress = Keypress.GetKeyCodeFromString(SettingsModel.DialPress);
		}

		#endregion keystrokes

		#region events

		public override Task OnDialRotate(StreamDeckEventPayload args)
		{
			int ticks = args.payload.ticks;

			// A zero-tick event sends no keys and only runs the base handler.
			if (ticks == 0) return base.OnDialRotate(args);

			// In this mode one key press is sent per event whatever the tick count, so 3 ticks
			// right still presses the right key once.
			if (DialMode == DialRotateSimulationMode.SimpleClick)
			{
				VirtualKeyCode keyCode = ticks > 0 ? _keyCodeRight : _keyCodeLeft;
				_inputSimulator.Keyboard.KeyPress(keyCode);
			}
			else
			{
				// Opposite turns cancel out: +2 followed by -2 brings the backlog to zero, which
				// stops the timer and releases the keys at once.
				_ticksToProcess += ticks;
				Log.Write($"Total ticks: {_ticksToProcess}", nameof(OnDialRotate));

				if (_ticksToProcess != 0)
					_ticksProcessor.Start();
				else
				{
					_ticksProcessor.Stop();
					ReleaseDialKeypresses();
				}
			}

			return base.OnDialRotate(args);
		}

		public override Task OnDialUp(StreamDeckEventPayload args)
		{
			Log.Write("DialBaseAction<T>.OnDialUp", nameof(OnDialUp));
			if (_inputSimulator == null) Log.Write("Simulator is null.", nameof(OnDialUp));

			Log.Write($"key code: {_keyCodePress}", nameof(OnDialUp));
			_inputSimulator.Keyboard.KeyPress(_keyCodePress);
			return base.OnDialUp(args);
		}

		public override async Task OnDidReceiveSettings(StreamDeckEventPayload args)
		{
			Log.Write("DialBaseAction<T>.OnDidReceiveSettings", nameof(OnDidReceiveSettings));
			await base.OnDidReceiveSettings(args);
			// Runs after the base handler so the key codes are read from the settings as they
			// stand then.
			UpdateKeyCodes();
		}

		public override Task OnTouchTap(StreamDeckEventPayload args)
		{
			Log.Write("Touch Tap!", nameof(OnTouchTap));
			// A touch tap sends the same key as pressing the dial.
			return OnDialUp(args);
		}

		public override async Task OnWillAppear(StreamDeckEventPayload args)
		{
			Log.Write("DialBaseAction<T>.OnWillAppear", nameof(OnWillAppear));
			await base.OnWillAppear(args);
			UpdateKeyCodes();
		}

		#endregion events

		public Task SetMs2ProTouchscreenImage()
		{
			return Manager.SetDialFeedbackAsync(_args.context, CanvasPayload.Create(_ProFeatureBigImage.ToSvgBase64()));
		}
	}
}
