/*
 * Each time the object is enabled, requests an interstitial after delayTime2 through DXAdTool, or
 * logs if none exists.
 */
using UnityEngine;

public class AutoShowInsertOnEnable : MonoBehaviour
{
    /// <summary>
    /// Static, so shared by every instance: while true, one enable is skipped and the flag cleared.
    /// </summary>
    private static bool isFirstNoShow = false;
    public float delayTime2 = 0.3f;

    private void OnEnable()
    {
        if (isFirstNoShow)
        {
            isFirstNoShow = false;
        }
        else
        {
            if (DXAdTool.Instance)
            {
                DXAdTool.Instance.ShowInsertAD(delayTime2);
            }
            else
            {
                Debug.Log("这里会调用插屏");
            }
            
        }
    }
}
