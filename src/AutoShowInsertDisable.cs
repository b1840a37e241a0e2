/*
 * When the object is disabled, asks DXAdTool for an interstitial after delayTime, or only logs if
 * no DXAdTool exists.
 */
using UnityEngine;

/// <summary>
/// 脚本挂到物体的OnDisable上，物体失活时显示插屏
/// </summary>
public class AutoShowInsertDisable : MonoBehaviour
{
    public float delayTime = 0.3f;
    private void OnDisable()
    {
        if (DXAdTool.Instance != null)
        {
            DXAdTool.Instance.ShowInsertAD(delayTime);
        }
        else
        {
            Debug.Log("OnDisable ===> 显示插屏 ");
        }
    }
}
