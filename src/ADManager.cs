using UnityEngine;

/// <summary>
/// Hands the ad calls on to the ad plugin and takes its video callbacks; kept over scene loads.
/// </summary>
public class ADManager : MonoBehaviour, ADCallback
{
    public static ADManager _instance;
    System.Action videoSucc = null;
    System.Action videoFail = null;

    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void showInsert()
    {
        ADPlugin.showInsert();
    }

    public void showBanner()
    {
        ADPlugin.showBanner();
    }

    public void yszc()
    {
        ADPlugin.yszc();
    }

    public void more()
    {
        ADPlugin.more();
    }

    public void showVideo(System.Action succ, System.Action fail)
    {
        videoSucc = succ;
        videoFail = fail;
        ADPlugin.showVideo(this);
    }

    public void onVideoComplete(int i)
    {
        videoSucc();
    }

    public void onVideoFailed(int i)
    {
        if (videoFail != null)
        {
            videoFail();
        }
    }

    public void onVideoClose(int i)
    {
        Debug.Log("onVideoClose " + i);
    }

    public void onVideoShow(int i)
    {
        Debug.Log("onVideoShow " + i);
    }
}
