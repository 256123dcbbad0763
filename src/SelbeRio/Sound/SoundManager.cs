/*
 * A lazily created singleton that owns the three fixed sound layers and a holder GameObject that
 * is passed to each AudibleSound. getInstance creates the holder again once it has been destroyed,
 * and then clears the playing list. reset builds new layer objects and keeps each old layer's
 * volume. Listeners and clips attached to the old layer objects are not carried over.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SelbeRio.Sound
{
	public class SoundManager
	{
		private static SoundManager instance;

		public List<AudibleSound> currentlyPlayingSounds = new List<AudibleSound>();

		private List<SoundLayer> layers;
		private GameObject holder;

		private SoundManager()
		{
			this.addLayers();
		}

		private void addLayers()
		{
			List<SoundLayer> old = this.layers;
			this.layers = new List<SoundLayer>();
			foreach(string name in new string[] { SoundLayer.BACKGROUND, SoundLayer.SFX, SoundLayer.VOICE })
			{
				SoundLayer layer = new SoundLayer(name);
				if(old != null)
				{
					// Find cannot return null here, because the old list was built from the same
					// three names.
					layer.Volume = old.Find(o => o.Name == name).Volume;
				}
				this.layers.Add(layer);
			}
		}

		public static SoundManager getInstance()
		{
			if(instance == null)
			{
				instance = new SoundManager();
			}
			if(instance.holder == null)
			{
				instance.holder = new GameObject("SoundManager");
				instance.currentlyPlayingSounds.Clear();
			}
			return instance;
		}

		public static void reset()
		{
			if(instance != null)
			{
				instance.addLayers();
			}
		}

		public SoundLayer getLayerByName(string name)
		{
			foreach(SoundLayer layer in this.layers)
			{
				if(layer.Name == name)
				{
					return layer;
				}
			}
			return null;
		}

		public SoundClip addSound(AudioClip clip, string layerName)
		{
			SoundClip sound = new SoundClip(clip);
			sound.ParentLayer = this.getLayerByName(layerName);
			return sound;
		}

		public void addSounds(AudioClip[] clips, SoundLayer layer)
		{
			foreach(AudioClip clip in clips)
			{
				new SoundClip(clip).ParentLayer = layer;
			}
		}

		public AudibleSound Play(SoundClip sound)
		{
			return new AudibleSound(sound, this.holder);
		}

		public void StopAll()
		{
			// Loops over a snapshot, so Stop calls that change the list do not break the loop.
			foreach(AudibleSound sound in this.currentlyPlayingSounds.ToArray())
			{
				sound.Stop();
			}
		}
	}
}
