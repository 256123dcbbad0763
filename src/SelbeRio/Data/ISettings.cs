/*
 * Settings contract covering volumes, ownership, intro and login flags, display and quality
 * options and video storage. SettingsChanged reports which setting changed through a SettingsType.
 * The delegate is declared outside the namespace.
 */
using UnityEngine;

public delegate void SettingsTypeDelegate (SettingsType type);

namespace SelbeRio.Data
{
	public interface ISettings
	{
		event SettingsTypeDelegate SettingsChanged;

		float backgroundVolume {get;set;}
		float sfxVolume {get;set;}
		float voiceVolume {get;set;}
		bool OwnsFullVersion{get;set;}
		bool playedIntro{get;set;}
		bool GGSAutoLogin{get;set;}
		bool isFullScreen{get;set;}
		Resolution resolution  {get;set;}
		int QualityLevel {get;set;}
		/// <summary>
		/// Read-only, unlike QualityLevel, which callers can set.
		/// </summary>
		string QualityLevelName {get;}
		bool OfflineVideoStorage{get;set;}
		bool promptForUpdate{get;set;}
		bool UsedKeyToActivate { get; set; }
		float MovieVolume {get;set;}

		Resolution getActualCurrentResolution();
	}
}
