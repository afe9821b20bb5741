/*
 * Keeps one static pen thickness value on ConfigManager.
 */
using HandNotes.Core;

namespace HandNotes
{
	internal partial class ConfigManager
	{
		#region Fields & public, const Values

		/// <summary>
		/// Mutable public static field; starts at normal until reassigned.
		/// </summary>
		public static Pad.PenThicknesses LastThickness = Pad.PenThicknesses.normal;

		#endregion
	}
}
