/*
 * Plays a video from the StreamingAssets folder on start, building its URL from fileName so the
 * file is read at runtime rather than imported as an asset.
 */
using UnityEngine;
using Application = UnityEngine.Application;
using System.IO;

public class backgroundMenu : MonoBehaviour
{
    UnityEngine.Video.VideoPlayer vp;
    public string fileName;
    void Start()
    {
        vp = GetComponent<UnityEngine.Video.VideoPlayer>();
        vp.url = System.IO.Path.Combine(Application.streamingAssetsPath,fileName);
        vp.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
