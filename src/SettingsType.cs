/*
 * Setting identifiers passed through SettingsTypeDelegate. The explicit values 0 to 13 fix each
 * name's number even if members are reordered.
 */
using UnityEngine;
using SelbeRio.Data;


public enum SettingsType	
{
	RESOLUTION		 = 0,
	BACKGROUND_VOLUME= 1,
    SFX_VOLUME    	 = 2,
    VOICE_VOLUME     = 3,
	MOVIE_VOLUME	 = 4,
    QUALITY       	 = 5,
	PLAYED_INTRO	 = 6,
	OFFLINE_VIDEO 	 = 7,
	GGS_ASK_STATE	 = 8,
	GGS_AUTO_LOGIN	 = 9,
	OWNS_FULL_VERSION= 10,
	USED_KEY		 = 11,
	PROMPT_FOR_UPDATE= 12,
	VERSION 		= 13
}
