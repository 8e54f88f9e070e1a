// A stand-in for the Unity engine, written from what src/ calls: sound clips and sources. The
// stand-in's audio output is a line naming each clip that starts.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>In seconds; the start's clips are blank placeholders of a set length.</summary>
        public float length;
    }

    public class AudioSource : Behaviour
    {
        float endsAt = -1;

        public bool isPlaying
        {
            get { return Time.time < endsAt; }
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
            endsAt = MathF.Max(endsAt, Time.time + clip.length);
        }

        /// <summary>As in the engine, a destroyed source can't be stopped.</summary>
        public void Stop()
        {
            if (destroyed)
                throw new InvalidOperationException("The AudioSource has been destroyed but is still being accessed.");
            endsAt = -1;
        }
    }
}
