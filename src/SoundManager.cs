/*
 * Plays sound effects through a single AudioSource. Each SoundType's integer value indexes the
 * clips array, so the array needs an entry for every type. Awake stores a static instance so other
 * scripts can reach it.
 */
using UnityEngine;

namespace Alritix.AOM
{
    public enum SoundType
    {
        ButtonTouch_1,
        DiamondCollected,
        GachaResult
    }

    public class SoundManager : MonoBehaviour
    {
        public static SoundManager instance;    //	Singleton instance.
        public AudioSource audioSource;
        public AudioClip[] clips;               //	One clip for each SoundType, in its order.

        void Awake()
        {
            instance = this;
        }

        public void PlaySoundWithType(SoundType type)
        {
            // Each call replaces the clip, so a new sound cuts off the one playing.
            audioSource.clip = clips[(int)type];
            audioSource.Play();
        }

        public void StopSound()
        {
            audioSource.Stop();
        }
    }
}
