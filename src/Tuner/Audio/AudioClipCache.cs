/*
 * Looks a clip up by name in cliplist, falling back to Resources.Load of "audio/" + name when the
 * entry is absent or destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tuner.Audio
{
	public class AudioClipCache : Singleton<AudioClipCache>
	{
		public AudioClip GetClip(string name)
		{
			AudioClip audioClip = null;
			this.cliplist.TryGetValue(name, out audioClip);
			if (!audioClip)
			{
				audioClip = (Resources.Load("audio/" + name) as AudioClip);
			}
			return audioClip;
		}

		public Dictionary<string, AudioClip> cliplist = new Dictionary<string, AudioClip>();
	}
}
