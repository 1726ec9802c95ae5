/*
 * Plays a named clip from Resources/Sounds through a single AudioSource, created on the first call
 * and kept for later calls.
 */
using UnityEngine;

namespace Dordevel
{
    public static class SoundManager
    {
        private static AudioSource source;

        public static void Play(string name)
        {
            if (source == null)
            {
                source = new GameObject("SoundManager").AddComponent<AudioSource>();
            }
            source.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + name));
        }
    }
}
