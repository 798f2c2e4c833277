using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public partial class MusicOnlineStream : MonoBehaviour
{
    public WWW www;
    public AudioClip clip;

    public virtual void Awake()
    {
        www = new WWW("http://upload.wikimedia.org/wikipedia/commons/f/f2/Median_test.mp3");
        // Clip is 2D and streamed, so it becomes playable before the download finishes; readiness
        // is polled below.
        clip = www.GetAudioClip(false, true);
    }

    public virtual IEnumerator Main()
    {
        while (!clip.isReadyToPlay)
        {
            if (www.error != null)
            {
                yield break;
            }
            Debug.Log("Waiting");
            // Resumes next frame, logging once per frame.
            yield return 0;
        }

        this.GetComponent<AudioSource>().clip = clip;
        this.GetComponent<AudioSource>().Play();

        yield break;
    }
}
