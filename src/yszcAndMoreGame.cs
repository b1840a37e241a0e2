/*
 * Button handlers that forward onClickYSZC and onClickMore to DXAdTool's ShowYSZC and
 * ShowMoreGame, or only log the click when no DXAdTool exists.
 */
using UnityEngine;

public class yszcAndMoreGame : MonoBehaviour
{
    public void onClickYSZC()
    {
        if (DXAdTool.Instance != null)
        {
            DXAdTool.Instance.ShowYSZC();
        }
        else
        {
            Debug.Log("点击了 隐私政策 按钮");
        }
    }

    public void onClickMore()
    {
        if (DXAdTool.Instance != null)
        {
            DXAdTool.Instance.ShowMoreGame();
        }
        else
        {
            Debug.Log("点击了 更多精彩 按钮");
        }
    }

}
