/*
 * Applies transstr and trancsprite to the object's Text, Image or RawImage on Start, swapping in
 * LanguageManager's font if one is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTransalte : MonoBehaviour
{
    public string transstr;
    public Sprite trancsprite;
    // Use this for initialization
    void Start()
    {
        // Together with the next check, this returns whenever getLanguageType() == 1 agrees with
        // isChinese, so the replacement applies only when they differ.
        if (LanguageManager.getLanguageType() != 1 && !LanguageManager._instance.isChinese)
        {
            return;
        }
        if (LanguageManager.getLanguageType() == 1 && LanguageManager._instance.isChinese)
        {
            return;
        }
        if (gameObject.GetComponent<Text>())
        {
            Text text = gameObject.GetComponent<Text>();
            if (text.font != LanguageManager._instance.font && LanguageManager._instance.font)
            {
                text.font = LanguageManager._instance.font;
            }
            gameObject.GetComponent<Text>().text = transstr;
        }
        if (gameObject.GetComponent<Image>() && trancsprite)
        {
            gameObject.GetComponent<Image>().sprite = trancsprite;
        }
        if (gameObject.GetComponent<RawImage>() && trancsprite)
        {
            gameObject.GetComponent<RawImage>().texture = trancsprite.texture;
        }
    }
}
