/*
 * Downloads an MP3 from the web in Awake and wraps it as a streaming clip. A coroutine then checks
 * every frame until the clip can play, and plays it on the attached AudioSource.
 */
using System.Collections;
using UnityEngine;

public class MusicOnlineStream : MonoBehaviour
{
    public WWW www;
    public AudioClip clip;

    public void Awake()
    {
        www = new WWW("http://upload.wikimedia.org/wikipedia/commons/f/f2/Median_test.mp3");
        // The arguments request a non-3D, streaming clip, so playback can begin before the
        // download finishes.
        clip = www.GetAudioClip(false, true);
    }

    public IEnumerator Main()
    {
        while (!clip.isReadyToPlay)
        {
            // Quitting on a download error stops the loop from waiting forever for a clip that
            // will never be ready.
            if (www.error != null)
            {
                yield break;
            }
            Debug.Log("Waiting");
            // Waits one frame before checking again.
            yield return 0;
        }

        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
    }
}
