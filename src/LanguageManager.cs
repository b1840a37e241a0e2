using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One on the root of each scene's UI: translates the texts under it by LanguageConfig when the
/// system language and isChinese disagree.
/// </summary>
public class LanguageManager : MonoBehaviour
{
    public static LanguageManager _instance;
    // The texts under this root are written in Chinese.
    public bool isChinese;
    // Given to the texts it translates, when set.
    public Font font;
    // Also writes the texts out through FileManager.
    public bool printTextArrr;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 1 for any Chinese system language, else 0.
    /// </summary>
    public static int getLanguageType()
    {
        SystemLanguage language = Application.systemLanguage;
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
            return 1;
        return 0;
    }

    void Start()
    {
        if (printTextArrr)
        {
            FileManager.addRootText(gameObject);
            FileManager.partText(gameObject);
        }
        if ((getLanguageType() == 1) == isChinese)
        {
            return;
        }
        // Rows are {version, Chinese, English}; the first row whose source column matches wins.
        int from = isChinese ? 1 : 2;
        foreach (Text text in GetComponentsInChildren<Text>(true))
        {
            for (int i = 0; i < LanguageConfig.languageArray.GetLength(0); i++)
            {
                if (LanguageConfig.languageArray[i, from] == text.text)
                {
                    text.text = LanguageConfig.languageArray[i, 3 - from];
                    if (font)
                    {
                        text.font = font;
                    }
                    break;
                }
            }
        }
    }
}
