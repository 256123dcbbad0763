/*
 * A named volume group with a list of SoundClips. Setting Volume stores the value and raises
 * VolumeChangedEvent on every set, even when the value is unchanged.
 */
using System.Collections.Generic;

namespace SelbeRio.Sound
{
	public class SoundLayer
	{
		public const string BACKGROUND = "BACKGROUND";
		public const string SFX = "SFX";
		public const string VOICE = "VOICE";

		public delegate void VolumeDelegate(float newVolume);
		public event VolumeDelegate VolumeChangedEvent;

		public List<SoundClip> sounds = new List<SoundClip>();

		private string _name;
		/// <summary>
		/// A new layer starts at full volume.
		/// </summary>
		private float _volume = 1F;

		public SoundLayer(string name)
		{
			this._name = name;
		}

		public string Name
		{
			get
			{
				return this._name;
			}
		}

		public float Volume
		{
			get
			{
				return this._volume;
			}
			set
			{
				this._volume = value;
				if(this.VolumeChangedEvent != null)
				{
					this.VolumeChangedEvent(value);
				}
			}
		}

		public bool hasSound(SoundClip sound)
		{
			return this.sounds.Contains(sound);
		}

		/// <summary>
		/// Searches the list in order and returns the first clip with that name, or null if none
		/// matches.
		/// </summary>
		public SoundClip getSoundByName(string name)
		{
			foreach(SoundClip sound in this.sounds)
			{
				if(sound.Name == name)
				{
					return sound;
				}
			}
			return null;
		}
	}
}
