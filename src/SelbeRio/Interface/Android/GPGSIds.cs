/*
 * Achievement identifiers and the package name as const strings. Const values are compiled into
 * each caller, so callers must be rebuilt after a change.
 */
using UnityEngine.UI;

namespace SelbeRio.Interface.Android
{
	public static class GPGSIds
	{
		public const string achievement_achv_4 = "YOUR_ACHIEVEMENT_ID_4";
		public const string achievement_achiv_1 = "YOUR_ACHIEVEMENT_ID_1";
		public const string achievement_achiv_2 = "YOUR_ACHIEVEMENT_ID_2";
		public const string achievement_achiv_3 = "YOUR_ACHIEVEMENT_ID_3";
		public const string achievement_achiv_5 = "YOUR_ACHIEVEMENT_ID_5";
		public const string package_name        = "YOUR_PACKAGE_NAME";
	}
}
