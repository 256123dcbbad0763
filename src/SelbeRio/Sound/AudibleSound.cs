/*
 * Tracks one playing instance of a SoundClip on a GameObject. The constructor attaches to the
 * layer's volume event, makes sure a SoundManagerEventProccessor is present to run coroutines, and
 * plays at once. Play adds the sound to SoundManager's currentlyPlayingSounds and creates an
 * AudioSource on first use. A coroutine waits out the remaining clip time and, for a non-looping
 * sound, fires SoundComplete and releases the source. Pause and Stop cancel that coroutine, and
 * Stop also releases the source.
 */
using System.Collections;
using UnityEngine;


namespace SelbeRio.Sound
{
	public class AudibleSound
	{
		public delegate void AudibleSoundDelegate(AudibleSound sound);
		public event AudibleSoundDelegate SoundComplete;


		private SoundClip _sound;
		private Coroutine dispatcher;
		private AudioSource source;
		private GameObject targetGameObject;
		private bool _updateVolumeFromLayer = true;
		private SoundManagerEventProccessor proccessor;

		public AudibleSound(SoundClip sound, GameObject target)
		{
			try
			{
				this._sound = sound;
				this.targetGameObject = target;
				this.proccessor = target.GetComponent<SoundManagerEventProccessor>();
				this._sound.ParentLayer.VolumeChangedEvent += HandleVolumeChangedEvent;
				
				if(this.proccessor == null)
				{
					this.proccessor = target.AddComponent<SoundManagerEventProccessor>();
				}
				
				this.Play();
			}
			catch
			{
				UnityEngine.Debug.LogWarning("Sound contruction failed!");
				// The warning is logged and the exception rethrown, so callers still see the
				// failure.
				throw;
			}

		}

		public bool loop
		{
			get
			{
				// With no source the sound reports as not looping; loop can be set only after Play
				// has created the source.
				if(this.source == null)
				{
					return false;
				}
				return this.source.loop;
			}
			set
			{
				if(this.source == null)
				{
					UnityEngine.Debug.LogError("Cannot set loop, source does not yet exist. (Call play first)");
				}else{
					this.source.loop = value;
				}
			}
		}

		public bool UpdateVolumeFromLayer
		{
			get
			{
				return _updateVolumeFromLayer;
			}
			set
			{
				// Subscribes or unsubscribes the layer volume handler only when the value actually
				// changes.
				if(value == this._updateVolumeFromLayer)return;
				this._updateVolumeFromLayer = value;
				if(value)
				{
					this._sound.ParentLayer.VolumeChangedEvent += HandleVolumeChangedEvent;
				}else{
					try
					{
						this._sound.ParentLayer.VolumeChangedEvent -= HandleVolumeChangedEvent;
					}
					catch
					{
					}
				}
			}
		}

		public bool isPlaying
		{
			get
			{
				if(this.source == null)
				{
					return false;
				}
				return this.source.isPlaying;
			}
		}

		/// <summary>
		/// Gets the length of this sound
		/// </summary>
		/// <value>The length.</value>
		public float Length
		{
			get
			{
				return this._sound.Clip.length;
			}
		}

		public float ActualVolume
		{
			get
			{
				return this.source.volume;
			}
			set
			{
				this.source.volume = value;
			}
		}
		
		
		public float Position
		{
			get
			{
				return this.source.time;
			}
			set
			{
				float limit = value;
				// The time is capped at the clip length, and a running completion coroutine is
				// restarted so that its wait is measured from the new time.
				if(limit > _sound.Length)
				{
					limit = _sound.Length;
				}
				this.source.time = limit;
				if(this.dispatcher != null){
					this.proccessor.StopCoroutine(this.dispatcher);
					this.dispatcher = this.proccessor.StartCoroutine(this.dispatchCompleteEvent());
				}
			}
		}
		
		public SoundClip Sound
		{
			get
			{
				return this._sound;
			}
		}
		
		public string Name
		{
			get
			{
				return this._sound.Name;
			}
		}
		
		private void HandleVolumeChangedEvent (float newVolume)
		{
			// Volume is the layer volume times the relative volume, so 0.8 × 0.5 gives 0.4; a
			// released sound instead drops its handler and its entry in the playing list.
			if(this.source != null){
				this.source.volume = newVolume * this._sound.RelativeVolume;
			}else{
				this._sound.ParentLayer.VolumeChangedEvent -= this.HandleVolumeChangedEvent;
				SoundManager.getInstance().currentlyPlayingSounds.Remove(this);
			}
		}

		public void Play()
		{
			if(this.proccessor == null)UnityEngine.Debug.LogWarning("Dew to construcor failure sound cannot play!");

			if(!SoundManager.getInstance().currentlyPlayingSounds.Contains(this))SoundManager.getInstance().currentlyPlayingSounds.Add(this);
			if(this.source == null){
				this.source = this.targetGameObject.AddComponent<AudioSource>();
				this.source.clip = this._sound.Clip;
				this.source.volume = this._sound.ParentLayer.Volume * this._sound.RelativeVolume;
				// Removing the handler before adding it keeps a single subscription, although the
				// constructor has already added it.
				this._sound.ParentLayer.VolumeChangedEvent -= HandleVolumeChangedEvent;
				if(this._updateVolumeFromLayer)this._sound.ParentLayer.VolumeChangedEvent += HandleVolumeChangedEvent;
			}
			// loop reads from the source, so a fresh source starts non-looping and an existing
			// source keeps its setting.
			this.source.loop = this.loop;
			this.source.Play();
			
			this.dispatcher = this.proccessor.StartCoroutine(this.dispatchCompleteEvent());

		}
		
		private IEnumerator dispatchCompleteEvent()
		{
			// Waits for the remaining time, so a 10 s clip at 3 s waits 7 s; for a looping sound
			// the coroutine simply ends without releasing.
			yield return new UnityEngine.WaitForSeconds(this._sound.Clip.length - this.source.time);
			if(!this.loop){
				SoundManager.getInstance().currentlyPlayingSounds.Remove(this);
				if(this.SoundComplete != null){
					this.SoundComplete(this);
				}
				this.release();
			}
		}

		// A finished or stopped sound gives back its audio source and its layer listener; Play makes them again.
		private void release()
		{
			this._sound.ParentLayer.VolumeChangedEvent -= HandleVolumeChangedEvent;
			if(this.source == null)return;
			UnityEngine.Object.Destroy(this.source);
			this.source = null;
		}
		
		public void Pause (bool removeFromPlaying = false)
		{
			if(this.source == null)
			{
				return;
			}
			this.source.Pause();
			if(removeFromPlaying)
			{
				SoundManager.getInstance().currentlyPlayingSounds.Remove(this);
			}
			
			// Stopping the coroutine keeps the completion event from firing during a pause; Play
			// starts a new one for the remaining time.
			this.proccessor.StopCoroutine(this.dispatcher);
		}
		
		public void Stop()
		{
			try{
				if(this.dispatcher != null)this.proccessor.StopCoroutine(this.dispatcher);
			}catch{
			}
			SoundManager.getInstance().currentlyPlayingSounds.Remove(this);
			if(this.source == null)
			{
				return;
			}
			this.source.Stop();
			this.release();

		}
	}
	
	
}
