/*
 * Authorization code kinds; NONE comes first, so it is the default value.
 */
namespace SelbeRio.Interface.DRM.Helpers
{
	public enum CodeAuthType
	{
		NONE, HW_ID, G_ID, A_ID
	}
}
