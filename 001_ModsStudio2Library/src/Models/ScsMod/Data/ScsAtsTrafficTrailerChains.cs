/*
 * Supplies a fixed catalogue of trailer choices. The list type's static Default method fills a new
 * instance with ListItemVariable entries, and every entry sets Value to an identifier string, Text
 * to a readable label and Group to the heading that gathers related trailers. Nothing is read from
 * outside or kept between calls, so every call to Default builds the whole list again from
 * literals. The first two entries use bare values, truck_semi and truck_long, and the rest use
 * dotted values that begin with traffic.trailer., so code reading Value meets both forms. A
 * sibling class in this namespace builds a list of the same shape with different entries.
 */
using System.Collections.Generic;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data
{
	/// <summary>
	/// Because the type derives from List&lt;ListItemVariable&gt;, it is itself the collection, and
	/// an instance can be indexed, enumerated, added to or cleared like any list. Once callers
	/// start changing it, the type does nothing to block duplicate Values or items without a Group.
	/// </summary>
	public class ScsAtsTrafficTrailerChains : List<ListItemVariable>
	{
		/// <summary>
		/// Each call returns a new instance that the caller alone holds, so sorting, filtering or
		/// appending to the result changes only that copy. Entries come back in the order written,
		/// and all items of one Group sit next to each other: the seven Tanks entries, for example,
		/// run from scs_fodt40 to frac_tank_g with no other group between them.
		/// </summary>
		public static ScsAtsTrafficTrailerChains Default()
		{
			// The target-typed new() creates a ScsAtsTrafficTrailerChains, and the collection
			// initializer then calls Add once for each braced item. Every inner new() is a
			// ListItemVariable set through its Value, Text and Group initializers. Group labels
			// are plain strings, so the last group's name links those doubles to the truck_long
			// entry only through its wording, with no reference in code.
			return new()
			{
				new() { Value = "truck_semi", Text = "Semi Trailer (random)", Group = "Trailer Types" },
				new() { Value = "truck_long", Text = "Long Trailer (random)", Group = "Trailer Types" },

				// Box
				new() { Value = "traffic.trailer.scs_box_53", Text = "SCS Box 53' (insulated front)", Group = "Box" },
				new() { Value = "traffic.trailer.scs_box_53.dry.3axle", Text = "SCS Box 53' Dryvan 3-axle", Group = "Box" },
				new() { Value = "traffic.trailer.scs_box_45", Text = "SCS Box 45' (insulated rear)", Group = "Box" },
				new() { Value = "traffic.trailer.scs_dry_28", Text = "SCS Dryvan 28'", Group = "Box" },
				new() { Value = "traffic.trailer.scs_chipvan3", Text = "SCS Chip Van", Group = "Box" },

				// Curtain / Flatbed
				new() { Value = "traffic.trailer.scs_curt28", Text = "SCS Curtain 28'", Group = "Curtain / Flatbed" },
				new() { Value = "traffic.trailer.scs_flat28", Text = "SCS Flatbed 28'", Group = "Curtain / Flatbed" },
				new() { Value = "traffic.trailer.scs_flat45f", Text = "SCS Flatbed 45'", Group = "Curtain / Flatbed" },
				new() { Value = "traffic.trailer.scs_flat53f", Text = "SCS Flatbed 53'", Group = "Curtain / Flatbed" },
				new() { Value = "traffic.trailer.scs_flatbed.curtain45_f", Text = "SCS Flatbed Curtain 45' (front)", Group = "Curtain / Flatbed" },
				new() { Value = "traffic.trailer.scs_flatbed.curtain53_f", Text = "SCS Flatbed Curtain 53' (front)", Group = "Curtain / Flatbed" },
				new() { Value = "traffic.trailer.scs_flatbed.curtain53_3a", Text = "SCS Flatbed Curtain 53' 3-axle", Group = "Curtain / Flatbed" },
				new() { Value = "traffic.trailer.scs_flatbed.curtain53_sp", Text = "SCS Flatbed Curtain 53' spread", Group = "Curtain / Flatbed" },

				// Reefer
				new() { Value = "traffic.trailer.scs_ref_45", Text = "SCS Reefer 45'", Group = "Reefer" },
				new() { Value = "traffic.trailer.scs_ref_53", Text = "SCS Reefer 53'", Group = "Reefer" },
				new() { Value = "traffic.trailer.scs_ref_53.3axle", Text = "SCS Reefer 53' 3-axle", Group = "Reefer" },

				// Dropdeck
				new() { Value = "traffic.trailer.scs_drop48", Text = "SCS Dropdeck 48'", Group = "Dropdeck" },

				// Lowboy
				new() { Value = "traffic.trailer.scs_lowboy", Text = "SCS Lowboy 3-axle", Group = "Lowboy" },
				new() { Value = "traffic.trailer.scs_lboy_23", Text = "SCS Lowboy Double (spreader 2-axle + 3-axle)", Group = "Lowboy" },

				// Dumper
				new() { Value = "traffic.trailer.scs_dumper", Text = "SCS Dumper", Group = "Dumper" },
				new() { Value = "traffic.trailer.bottom_dumpt", Text = "Bottom Dumper", Group = "Dumper" },

				// Tanks
				new() { Value = "traffic.trailer.scs_fodt40", Text = "SCS Food Tank 40'", Group = "Tanks" },
				new() { Value = "traffic.trailer.scs_chem43", Text = "SCS Chemical Tank 43'", Group = "Tanks" },
				new() { Value = "traffic.trailer.scs_fuel43", Text = "SCS Fuel Tank 43'", Group = "Tanks" },
				new() { Value = "traffic.trailer.scs_gas43", Text = "SCS Gas Tank 43'", Group = "Tanks" },
				new() { Value = "traffic.trailer.scs_drybulk", Text = "SCS Dry Bulk", Group = "Tanks" },
				new() { Value = "traffic.trailer.scs_blkfd45", Text = "SCS Bulkfeed 45'", Group = "Tanks" },
				new() { Value = "traffic.trailer.frac_tank_g", Text = "Frac Tank (green)", Group = "Tanks" },

				// Grain Hopper
				new() { Value = "traffic.trailer.scs_grainh40", Text = "SCS Grain Hopper 40'", Group = "Grain Hopper" },
				new() { Value = "traffic.trailer.scs_grainh50", Text = "SCS Grain Hopper 50'", Group = "Grain Hopper" },

				// Container
				new() { Value = "traffic.trailer.scs_gosck20", Text = "SCS Gooseneck 20' Container", Group = "Container" },

				// Log
				new() { Value = "traffic.trailer.log", Text = "Log Trailer", Group = "Log" },
				new() { Value = "traffic.trailer.log_cargo", Text = "Log Trailer (with cargo)", Group = "Log" },

				// Livestock
				new() { Value = "traffic.trailer.scs_livestk", Text = "SCS Livestock (belly)", Group = "Livestock" },

				// Car Transporter
				new() { Value = "traffic.trailer.cartrans1", Text = "Car Transporter", Group = "Car Transporter" },
				new() { Value = "traffic.trailer.car_pickup.cargo_f150", Text = "Pickup Cargo (F-150)", Group = "Car Transporter" },
				new() { Value = "traffic.trailer.car_pickup.cargo_ttpick", Text = "Pickup Cargo (Toyota Tundra)", Group = "Car Transporter" },
				new() { Value = "traffic.trailer.car_r.cargo_mustng", Text = "Car Rack (Mustang)", Group = "Car Transporter" },
				new() { Value = "traffic.trailer.car_r.cargo_magnum", Text = "Car Rack (Dodge Magnum)", Group = "Car Transporter" },
				new() { Value = "traffic.trailer.car_r.cargo_voltr", Text = "Car Rack (Volt)", Group = "Car Transporter" },
				new() { Value = "traffic.trailer.car_r.empty", Text = "Car Rack (empty)", Group = "Car Transporter" },

				// Doubles (truck_long)
				new() { Value = "traffic.trailer.scs_double", Text = "SCS Dryvan Double 28'/28'", Group = "Doubles (truck_long)" },
				new() { Value = "traffic.trailer.scs_ref2", Text = "SCS Reefer Double 28'/28'", Group = "Doubles (truck_long)" },
				new() { Value = "traffic.trailer.scs_flat_2", Text = "SCS Flatbed Double 28'/28'", Group = "Doubles (truck_long)" },
				new() { Value = "traffic.trailer.scs_grainhrm", Text = "SCS Grain Hopper Rocky Mountain", Group = "Doubles (truck_long)" }
			};
		}
	}
}
