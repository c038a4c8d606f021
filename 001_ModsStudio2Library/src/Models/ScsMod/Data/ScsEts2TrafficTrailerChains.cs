/*
 * Holds a second fixed trailer catalogue. Default fills a fresh list with ListItemVariable entries
 * whose Value is an identifier string, whose Text is a readable label and whose Group is the
 * heading the entry falls under. Each call rebuilds the list from literals and keeps no state
 * between calls. Two generic entries lead the list, truck_semi and truck_semi low, and the second
 * keeps a space inside its Value; dotted traffic.trailer. identifiers follow. Some Values, such as
 * traffic.trailer.scs_dumper and traffic.trailer.scs_gosck20, also appear in the sibling list in
 * this namespace, under the same Group names there.
 */
using System.Collections.Generic;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data
{
	/// <summary>
	/// This List&lt;ListItemVariable&gt; subclass has no members beyond Default, so it adds no
	/// checks of its own. After construction, callers may insert, remove or reorder items freely,
	/// and the list would accept duplicate Values.
	/// </summary>
	public class ScsEts2TrafficTrailerChains : List<ListItemVariable>
	{
		/// <summary>
		/// Callers get a new list on each call, so edits to one result never reach another. Order
		/// follows the source text and each Group forms one unbroken run. The Transporter run, for
		/// instance, holds the empty car transporter, then nine numbered ones, then the truck and
		/// panel transporters, twelve items in all.
		/// </summary>
		public static ScsEts2TrafficTrailerChains Default()
		{
			// new() is target-typed to ScsEts2TrafficTrailerChains, and the initializer adds each
			// braced ListItemVariable through Add in the listed order. The comma after the last
			// item is allowed by C# collection initializer syntax and adds no entry.
			return new()
			{
				new() { Value = "truck_semi", Text = "Semi Trailer (random)", Group = "Trailer Types" },
				new() { Value = "truck_semi low", Text = "Semi Trailer low (random)", Group = "Trailer Types" },

				// Box / Curtain
				new() { Value = "traffic.trailer.scs_box.curtain.default", Text = "SCS Box Curtain", Group = "Box / Curtain" },
				new() { Value = "traffic.trailer.scs_box.curtain.2axle", Text = "SCS Box Curtain 2-axle", Group = "Box / Curtain" },
				new() { Value = "traffic.trailer.scs_box.curtain_bd", Text = "SCS Box Curtain B-Double", Group = "Box / Curtain" },
				new() { Value = "traffic.trailer.scs_box.curtain_hook", Text = "SCS Box Curtain (hook)", Group = "Box / Curtain" },

				// Dry Van
				new() { Value = "traffic.trailer.scs_box.dry_van.default", Text = "SCS Box Dry Van", Group = "Dry Van" },
				new() { Value = "traffic.trailer.scs_box.dry_van_bd", Text = "SCS Box Dry Van B-Double", Group = "Dry Van" },
				new() { Value = "traffic.trailer.scs_box.dry_van_hook", Text = "SCS Box Dry Van (hook)", Group = "Dry Van" },

				// Reefer
				new() { Value = "traffic.trailer.scs_box.reefer.default", Text = "SCS Box Reefer", Group = "Reefer" },
				new() { Value = "traffic.trailer.scs_box.reefer_bd", Text = "SCS Box Reefer B-Double", Group = "Reefer" },
				new() { Value = "traffic.trailer.scs_box.reefer_hook", Text = "SCS Box Reefer (hook)", Group = "Reefer" },

				// Miscellaneous Box
				new() { Value = "traffic.trailer.scs_box.m_floor.default", Text = "SCS Moving Floor", Group = "Miscellaneous Box" },
				new() { Value = "traffic.trailer.scs_box.aero_dynamic.default", Text = "SCS Aero Dynamic", Group = "Miscellaneous Box" },

				// Flatbed
				new() { Value = "traffic.trailer.scs_brick_r", Text = "SCS Brick Trailer", Group = "Flatbed" },
				new() { Value = "traffic.trailer.flat_bed", Text = "Flatbed", Group = "Flatbed" },

				// Lowbed / Lowloader
				new() { Value = "traffic.trailer.scs_lowbed", Text = "SCS Lowbed", Group = "Lowbed / Lowloader" },
				new() { Value = "traffic.trailer.scs_lowlowd", Text = "SCS Lowloader", Group = "Lowbed / Lowloader" },

				// Dumper
				new() { Value = "traffic.trailer.scs_dumper", Text = "SCS Dumper", Group = "Dumper" },

				// Tanks
				new() { Value = "traffic.trailer.scs_fodt", Text = "SCS Food Tank", Group = "Tanks" },
				new() { Value = "traffic.trailer.scs_chemt", Text = "SCS Chemical Tank", Group = "Tanks" },
				new() { Value = "traffic.trailer.scs_fueltank", Text = "SCS Fuel Tank", Group = "Tanks" },
				new() { Value = "traffic.trailer.scs_gastank", Text = "SCS Gas Tank", Group = "Tanks" },
				new() { Value = "traffic.trailer.willig.fuel_cistern", Text = "Willig Fuel Cistern", Group = "Tanks" },

				// Silo
				new() { Value = "traffic.trailer.scs_silo", Text = "SCS Silo", Group = "Silo" },

				// Container
				new() { Value = "traffic.trailer.scs_gosck20", Text = "SCS Gooseneck 20' Container", Group = "Container" },
				new() { Value = "traffic.trailer.scs_gosck220", Text = "SCS Gooseneck 2x20' Container", Group = "Container" },
				new() { Value = "traffic.trailer.scs_gosck40", Text = "SCS Gooseneck 40' Container", Group = "Container" },

				// Log
				new() { Value = "traffic.trailer.scs_logs", Text = "SCS Log Trailer", Group = "Log" },

				// Livestock
				new() { Value = "traffic.trailer.scs_livestk", Text = "SCS Livestock", Group = "Livestock" },

				// Transporter
				new() { Value = "traffic.trailer.t_car_trans.empty", Text = "Car Transporter (empty)", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans1", Text = "Car Transporter 1", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans2", Text = "Car Transporter 2", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans3", Text = "Car Transporter 3", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans4", Text = "Car Transporter 4", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans5", Text = "Car Transporter 5", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans6", Text = "Car Transporter 6", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans7", Text = "Car Transporter 7", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans8", Text = "Car Transporter 8", Group = "Transporter" },
				new() { Value = "traffic.trailer.t_car_trans9", Text = "Car Transporter 9", Group = "Transporter" },
				new() { Value = "traffic.trailer.truck_trans.scania", Text = "Truck Transporter (Scania)", Group = "Transporter" },
				new() { Value = "traffic.trailer.panel_trans", Text = "Panel Transporter", Group = "Transporter" },

				// Miscellaneous
				new() { Value = "traffic.trailer.car_glass", Text = "Glass Trailer", Group = "Miscellaneous" },
			};
		}
	}
}
