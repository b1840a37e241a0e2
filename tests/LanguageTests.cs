/*
 * Checks language switching. Chinese_show toggles objects by Application.systemLanguage,
 * ItemTransalte swaps one label's text, font and sprites, and LanguageManager translates every
 * Text under it through its table and can dump texts to a file. The Manager helper builds an
 * inactive root with one label per string, so the language and flags can be set before activation
 * and a single step runs the start-up work.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : SceneTest
{
    /// <summary>
    /// isChinese states which language the labels are written in; as the tests show, the manager
    /// acts only when that disagrees with the system language.
    /// </summary>
    static LanguageManager Manager(bool isChinese, params string[] texts)
    {
        LanguageManager manager = Scenes.Node("UI", null).AddComponent<LanguageManager>();
        manager.isChinese = isChinese;
        manager.font = new Font();
        foreach (string text in texts) Scenes.Label(text, manager.gameObject);
        return manager;
    }

    [Fact]
    public void ChineseShowFollowsTheLanguageAtStartAndOnEnable()
    {
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        GameObject root = Scenes.Node("Root", null);
        GameObject chinese = Scenes.Node("Chinese", root), english = Scenes.Node("English", root);
        chinese.AddComponent<Chinese_show>().chinaShow = Chinese_show.showType.chinese_show;
        english.AddComponent<Chinese_show>().chinaShow = Chinese_show.showType.english_show;
        // Both objects sit under one root, so activating the root and stepping once runs Start on
        // each.
        root.SetActive(true);
        Host.Step(1);
        Assert.True(chinese.activeSelf);
        Assert.False(english.activeSelf);

        Application.systemLanguage = SystemLanguage.English;
        root.SetActive(false);
        // Re-enabling alone, with no step, re-applies the choice, so OnEnable reads the language
        // again.
        root.SetActive(true);
        Assert.False(chinese.activeSelf);
    }

    [Fact]
    public void ItemTranslateSwapsTextFontAndSpritesOnlyWhenLanguagesDisagree()
    {
        foreach (SystemLanguage language in new[] { SystemLanguage.Chinese, SystemLanguage.English })
        {
            // Each language gets a fresh scene so the first pass leaves nothing behind.
            Host.Reset();
            Application.systemLanguage = language;
            LanguageManager manager = Manager(false, "Play");
            Text text = manager.transform.GetChild(0).GetComponent<Text>();
            Image image = text.gameObject.AddComponent<Image>();
            RawImage raw = text.gameObject.AddComponent<RawImage>();
            ItemTransalte item = text.gameObject.AddComponent<ItemTransalte>();
            item.transstr = "开始";
            item.trancsprite = new Sprite { texture = new Texture2D() };
            manager.gameObject.SetActive(true);
            Host.Step(1);
            // The labels are English (isChinese is false), so only a Chinese system swaps them;
            // the English pass must leave text, font, sprite and texture unchanged.
            bool swapped = language == SystemLanguage.Chinese;
            Assert.Equal(swapped ? "开始" : "Play", text.text);
            Assert.Equal(swapped, text.font == manager.font);
            Assert.Equal(swapped, image.sprite == item.trancsprite);
            Assert.Equal(swapped, raw.texture == item.trancsprite.texture);
        }
    }

    [Fact]
    public void ManagerTranslatesTextsUnderItByTheTable()
    {
        // Traditional Chinese counts as Chinese for the manager.
        Application.systemLanguage = SystemLanguage.ChineseTraditional;
        LanguageManager manager = Manager(false, "PAUSE");
        Text pause = manager.transform.GetChild(0).GetComponent<Text>();
        // The label is inactive when the manager starts, yet it is still translated and given the
        // manager's font.
        pause.gameObject.SetActive(false);
        manager.gameObject.SetActive(true);
        Host.Step(1);
        Assert.Equal("暂停", pause.text);
        Assert.Same(manager.font, pause.font);
    }

    [Fact]
    public void TableLookupTakesTheFirstRowBothWaysAndLeavesOthers()
    {
        LanguageManager toChinese = Manager(false, "Pistol", "Unknown");
        LanguageManager toEnglish = Manager(true, "暂停");
        LanguageManager same = Manager(false, "Pistol");
        // Each manager reads the language when it starts. toChinese is translated under Chinese
        // before the switch, and the other two under English.
        Application.systemLanguage = SystemLanguage.Chinese;
        toChinese.gameObject.SetActive(true);
        Host.Step(1);
        Application.systemLanguage = SystemLanguage.English;
        toEnglish.gameObject.SetActive(true);
        same.gameObject.SetActive(true);
        Host.Step(1);
        // A text with no table row is left as is. isChinese true with an English system translates
        // back to English, and matching languages change nothing.
        Assert.Equal(new[] { "手枪", "Unknown" }, Texts(toChinese));
        Assert.Equal(new[] { "PAUSE" }, Texts(toEnglish));
        Assert.Equal(new[] { "Pistol" }, Texts(same));
    }

    [Fact]
    public void DumpWritesOneRowPerNewNonNumericText()
    {
        // The dump path is fixed to E:/languageconfig.txt, and creating the folder lets it be
        // written. The old line shows that the file is overwritten rather than appended to.
        Directory.CreateDirectory("E:");
        File.WriteAllText("E:/languageconfig.txt", "old\n");
        // Of these five labels, "12" is numeric, "" is empty and the second "PAUSE" repeats, so
        // only two rows are written. "Hi" is made inactive below and is still included.
        LanguageManager manager = Manager(false, "PAUSE", "12", "", "PAUSE", "Hi");
        manager.printTextArrr = true;
        manager.transform.GetChild(4).gameObject.SetActive(false);
        manager.gameObject.SetActive(true);
        Host.Step(1);
        Assert.Equal(new[] { "{\"1.0\",\"\",\"PAUSE\"},", "{\"1.0\",\"\",\"Hi\"}," }, File.ReadAllLines("E:/languageconfig.txt"));
    }

    [Fact]
    public void DumpWritesNothingWithoutPrintTextArrr()
    {
        Directory.CreateDirectory("E:");
        // Starting with no file proves that neither start-up nor a direct partText call writes one
        // while printTextArrr is false.
        File.Delete("E:/languageconfig.txt");
        LanguageManager manager = Manager(false, "Hello");
        manager.gameObject.SetActive(true);
        Host.Step(1);
        FileManager.partText(manager.gameObject);
        Assert.False(File.Exists("E:/languageconfig.txt"));
    }
}
