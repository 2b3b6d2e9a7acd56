/*
 * Holds two static theme lookup tables. themeArr is a grid of 20 rows with three integer resource
 * ids in each row, and themeColorArr lists 20 Material color resources. Both have 20 rows, so any
 * index from 0 to 19 is in range for each table.
 */
namespace LanteMex.Src.Support.Utils
{
	public class ThemeUtils
	{
		/// <summary>
		/// All members are static, so an instance holds no state.
		/// </summary>
		public ThemeUtils ()
		{

		}

		/// <summary>
		/// Read as themeArr[row, column], with rows 0 to 19 and columns 0 to 2; any other index
		/// throws IndexOutOfRangeException.
		/// </summary>
		public static int[,] themeArr = new int[,]{
			{2131296618, 2131296619, 2131296620},
			{2131296621, 2131296622, 2131296623},
			{2131296624, 2131296625, 2131296626},
			{2131296627, 2131296628, 2131296629},
			{2131296630, 2131296631, 2131296632},
			{2131296633, 2131296634, 2131296635},
			{2131296636, 2131296637, 2131296638},
			{2131296639, 2131296640, 2131296641},
			{2131296642, 2131296643, 2131296644},
			{2131296645, 2131296646, 2131296647},
			{2131296648, 2131296649, 2131296650},
			{2131296651, 2131296652, 2131296653},
			{2131296654, 2131296655, 2131296656},
			{2131296657, 2131296658, 2131296659},
			{2131296660, 2131296661, 2131296662},
			{2131296663, 2131296664, 2131296665},
			{2131296666, 2131296667, 2131296668},
			{2131296669, 2131296670, 2131296671},
			{2131296672, 2131296673, 2131296674},
			{2131296675, 2131296676, 2131296677}
		};

		/// <summary>
		/// These entries are generated resource ids, not color values, so they must be resolved
		/// through a Context or Resources to get the actual color.
		/// </summary>
		public static int[] themeColorArr = new int[]
		{
				Resource.Color.md_steel_blue,
				Resource.Color.md_red_500,
				Resource.Color.md_pink_500,
				Resource.Color.md_purple_500,
				Resource.Color.md_deep_purple_500,
				Resource.Color.md_indigo_500,
				Resource.Color.md_blue_500,
				Resource.Color.md_light_blue_500,
				Resource.Color.md_cyan_500,
				Resource.Color.md_teal_500,
				Resource.Color.md_green_500,
				Resource.Color.md_light_green_500,
				Resource.Color.md_lime_500,
				Resource.Color.md_yellow_500,
				Resource.Color.md_amber_500,
				Resource.Color.md_orange_500,
				Resource.Color.md_deep_orange_500,
				Resource.Color.md_brown_500,
				Resource.Color.md_grey_500,
				Resource.Color.md_blue_grey_500
		};
	}
}
