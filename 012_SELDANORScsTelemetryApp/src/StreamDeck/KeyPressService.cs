/*
 * Turns Stream Deck messages into synthetic keyboard input. The constructor subscribes to the
 * forwarder's MessageReceived event, and each message is routed by its type. The keystroke and
 * optional modifier strings are read from the JSON, mapped to key codes and sent through
 * InputSimulator. A "keypress" taps the key once, while a "keyEvent" presses or releases it, so a
 * held key stays down until a matching "up" arrives. Dispose detaches the handler from the
 * forwarder.
 */
using System;
using System.Text.Json;
using WindowsInput;
using VelmeTec.Logic;

namespace SELDANOR.ScsTelemetryApp.StreamDeck;

/// <summary>
/// Subscribes to <see cref="StreamDeckForwarder"/> messages and dispatches key events to the
/// Windows keyboard via <see cref="InputSimulator"/>.
/// </summary>
/// <remarks>
/// Supported message types:
/// <list type="bullet">
///   <item><c>keypress</c> – instantaneous key tap with optional modifier.</item>
///   <item><c>keyEvent</c> – press-and-hold lifecycle event with a
///     <c>"kind"</c> field set to <c>"down"</c> or <c>"up"</c>.</item>
/// </list>
/// </remarks>
public sealed class KeyPressService : IDisposable
{
    private readonly StreamDeckForwarder _forwarder;
    private readonly InputSimulator _inputSimulator;

    public KeyPressService(StreamDeckForwarder forwarder)
    {
        _forwarder = forwarder;
        // The forwarder calls this handler on its receive loop. All work here is synchronous, so
        // root is only read while its document is still alive.
        _forwarder.MessageReceived += OnMessageReceived;
        _inputSimulator = new InputSimulator();
    }

    private void OnMessageReceived(string type, JsonElement root)
    {
        switch (type)
        {
            case "keypress":
            {
                // A missing, non-string or blank keystroke drops the message and no input is sent.
                if (!TryGetKeypress(root, out var keystroke, out var modifier))
                {
                    return;
                }

                HandleKeypress(keystroke, modifier);
                break;
            }

            case "keyEvent":
            {
                if (!TryGetKeypress(root, out var keystroke, out var modifier))
                {
                    return;
                }

                // An absent or non-string kind sends nothing, and so does any value other than
                // "down" or "up" (compared ignoring case).
                if (!root.TryGetProperty("kind", out var kindProp) || kindProp.ValueKind != JsonValueKind.String)
                {
                    return;
                }

                var kind = kindProp.GetString();
                if (string.Equals(kind, "down", StringComparison.OrdinalIgnoreCase))
                {
                    HandleKeyDown(keystroke, modifier);
                }
                else if (string.Equals(kind, "up", StringComparison.OrdinalIgnoreCase))
                {
                    HandleKeyUp(keystroke, modifier);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Both outputs start as empty strings, so callers never see null. A missing or non-string
    /// modifier leaves modifier empty and still succeeds: {"keystroke":"F5"} yields ("F5", "").
    /// </summary>
    private static bool TryGetKeypress(JsonElement root, out string keystroke, out string modifier)
    {
        keystroke = "";
        modifier = "";

        if (!root.TryGetProperty("keystroke", out var keystrokeProp) ||
            keystrokeProp.ValueKind != JsonValueKind.String)
        {
            return false;
        }

        keystroke = keystrokeProp.GetString() ?? "";
        if (string.IsNullOrWhiteSpace(keystroke))
        {
            return false;
        }

        if (root.TryGetProperty("modifier", out var modifierProp) &&
            modifierProp.ValueKind == JsonValueKind.String)
        {
            modifier = modifierProp.GetString() ?? "";
        }

        return true;
    }

    private void HandleKeypress(string keystroke, string modifier)
    {
        var key = Keypress.GetKeyCodeFromString(keystroke);

        // A blank or whitespace-only modifier counts as none, the same test HandleKeyDown and
        // HandleKeyUp use.
        if (string.IsNullOrWhiteSpace(modifier))
        {
            _inputSimulator.Keyboard.KeyPress(key);
        }
        else
        {
            var mod = Keypress.GetKeyCodeFromString(modifier);
            _inputSimulator.Keyboard.ModifiedKeyStroke(mod, key);
        }
    }

    private void HandleKeyDown(string keystroke, string modifier)
    {
        var key = Keypress.GetKeyCodeFromString(keystroke);

        // The modifier goes down before the key, and HandleKeyUp releases it after the key, so the
        // key is seen with the modifier held. The "up" message must carry the same modifier as the
        // "down" message, or the modifier stays pressed.
        if (!string.IsNullOrWhiteSpace(modifier))
        {
            var mod = Keypress.GetKeyCodeFromString(modifier);
            _inputSimulator.Keyboard.KeyDown(mod);
        }

        _inputSimulator.Keyboard.KeyDown(key);
    }

    private void HandleKeyUp(string keystroke, string modifier)
    {
        var key = Keypress.GetKeyCodeFromString(keystroke);
        _inputSimulator.Keyboard.KeyUp(key);

        if (!string.IsNullOrWhiteSpace(modifier))
        {
            var mod = Keypress.GetKeyCodeFromString(modifier);
            _inputSimulator.Keyboard.KeyUp(mod);
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Unsubscribing stops further key input. The forwarder itself keeps running and is not
        // disposed here.
        _forwarder.MessageReceived -= OnMessageReceived;
    }
}
