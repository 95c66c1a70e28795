/*
 * Plays the button, reward and cloud-water sound effects as one-shots through one shared
 * AudioSource, so a new effect does not cut off one still playing.
 */
using UnityEngine;

/// <summary>
/// 音效播放
/// </summary>
public class MusicPlayerControl : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip btnAudio;
    public AudioClip getRewardAudio;
    public AudioClip cloudWaterAudio;

    public void playBtnAudio()
    {
        audioSource.PlayOneShot(btnAudio);
    }

    public void playgetRewardAudio()
    {
        audioSource.PlayOneShot(getRewardAudio);
    }

    public void playColudWaterAudio()
    {
        audioSource.PlayOneShot(cloudWaterAudio);
    }
}
