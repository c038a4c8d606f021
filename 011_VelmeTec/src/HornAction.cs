/*
 * Draws the horn key as a single or double horn SVG depending on the Horn setting, "d" for double
 * and anything else single. Both templates are read once at construction. There is no telemetry
 * input, so the initial image and every redraw are the same.
 */
using VelmeTec.Actions;
using VelmeTec.Models;
using StreamDeckLib;

namespace VelmeTec
{
    /// <summary>
    /// An Action that mimics the <see cref="KeyPressSingleAction{TModel}"/> behavior but also contains a secondary action.
    /// Used for Horn
    /// </summary>
    [ActionUuid(Uuid = "studio.mods.streamdeck.ms2.horn")]
    public class HornAction : KeyPressDualAction<HornModel>
    {
        private const string c_svgHornDouble = "Images/Actions/SVG/HornDouble.svg";
        private const string c_svgHornSingle = "Images/Actions/SVG/HornSingle.svg";

        private readonly string _svgHornDouble;
        private readonly string _svgHornSingle;

        public HornAction()
        {
            _svgHornSingle = File.ReadAllText(c_svgHornSingle);
            _svgHornDouble = File.ReadAllText(c_svgHornDouble);
        }

        public override Task DrawIcon()
        {
            if (_args is null) return Task.CompletedTask;
            var image = SettingsModel.Horn switch
            {
                "d" => _svgHornDouble,
                _ => _svgHornSingle
            };

            return Manager.SetSvgImageAsync(_args.context, image);
        }

        public override Task SetInitialImage() => DrawIcon();
    }
}
