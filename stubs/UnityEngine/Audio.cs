// Stand-in for the engine's sound and particles: AudioClip, AudioSource, ParticleSystem (the snow).
// Each sound heard (volume above 0) is reported on standard output, e.g. "(sound: Click)", "(music: Music2)".
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		readonly float _length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			_length = length;
		}

		public float length { get { return _length; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		bool playing;
		float endTime;

		// Plays for clip.length of game time.
		public void Play()
		{
			if (clip == null)
				return;
			playing = true;
			endTime = Engine.time + clip.length;
			if (volume > 0f)
				Console.WriteLine("(music: " + clip.name + ")");
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null && volume > 0f)
				Console.WriteLine("(sound: " + oneShot.name + ")");
		}

		public void Stop()
		{
			playing = false;
		}

		public bool isPlaying { get { return playing && Engine.time < endTime; } }
	}

	public class ParticleSystem : Component
	{
		const float Cycle = 5f;
		bool _loop = true;
		bool playing;
		float startTime;
		float stopTime;

		// Turned off while playing, the particles stop at the end of the current cycle.
		public bool loop
		{
			get { return _loop; }
			set
			{
				if (isPlaying)
					stopTime = value ? float.MaxValue : startTime + Cycle * ((float)Math.Floor((Engine.time - startTime) / Cycle) + 1f);
				_loop = value;
			}
		}

		public void Play()
		{
			playing = true;
			startTime = Engine.time;
			stopTime = _loop ? float.MaxValue : startTime + Cycle;
		}

		public bool isPlaying { get { return playing && Engine.time < stopTime; } }
	}
}
