/*
 * Serializable wrapper around an AudioClip with a volume relative to its layer; the parent layer
 * is not serialized. Setting ParentLayer moves the clip from the old layer's list into the new
 * one. Play makes sure the clip is listed in its layer before handing it to SoundManager, and
 * returns null when there is no layer.
 */
using UnityEngine;
using System;

namespace SelbeRio.Sound
{
	[Serializable()]
	public class SoundClip
	{
		[NonSerialized()]
		private SoundLayer _parentLayer;
		[SerializeField]
		private AudioClip _clip;
		[SerializeField]
		private float _relativeVolume = 1F;
		
		
		public SoundClip (AudioClip clip)
		{
			this._clip = clip;
		}
		
		public SoundLayer ParentLayer
		{
			get
			{
				return this._parentLayer;
			}
			set
			{
				if(value != this._parentLayer)
				{
					this.enforceLayer(value, this._parentLayer);
					this._parentLayer = value;	
				}
			}
		}
		
		public float RelativeVolume
		{
			get
			{
				return this._relativeVolume;
			}
			set
			{
				this._relativeVolume = value;
				// Clamped to the range 0 to 1, so 1.3 becomes 1 and -0.2 becomes 0.
				if(this._relativeVolume < 0F)
				{
					this._relativeVolume = 0;
				}
				if(this._relativeVolume > 1F)
				{
					this._relativeVolume = 1F;
				}
				
			}
		}
		
		public AudioClip Clip
		{
			get
			{
				return this._clip;
			}
		}
		
		public string Name
		{
			get
			{
				return this._clip.name;
			}
		}
		
		public float Length
		{
			get{
				return this._clip.length;
			}
		}
		
		
		private void enforceLayer(SoundLayer newLayer, SoundLayer oldLayer = null)
		{
			if(oldLayer != null)oldLayer.sounds.Remove(this);
			if(!newLayer.hasSound(this))newLayer.sounds.Add(this);
		}
		
		public AudibleSound Play()
		{
			if(this._parentLayer != null){
				
				this.enforceLayer(this._parentLayer);
				
				return SoundManager.getInstance().Play(this);
			}else{
				return null;
			}
		}
		
		
	}
}
