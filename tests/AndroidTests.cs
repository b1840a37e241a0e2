/*
 * Checks the Android build menu items. It writes small fixture copies of the manifest and the
 * project settings into the working folder, runs the English or Chinese item, and compares the
 * rewritten lines. The config statics set at the start feed both variants, and the fixtures are
 * rewritten before each item so both runs start from the same old values. The second test checks
 * the string replacer on its own, and that the file-level replacers do nothing when the path does
 * not exist.
 */
using System;
using System.IO;
using Xunit;

public class AndroidTests : SceneTest
{
    // The script builds its paths with backslashes from the working folder.
    static string manifest => Environment.CurrentDirectory + "\\Assets\\Plugins\\Android\\AndroidManifest.xml";
    /// <summary>
    /// Built the same way as the manifest path, so both point to where the menu items write.
    /// </summary>
    static string settings => Environment.CurrentDirectory + "\\ProjectSettings\\ProjectSettings.asset";

    [Fact]
    public void MenuItemsRewriteManifestAndProjectSettings()
    {
        AndroidMainfestConfig.companeName = "Company";
        AndroidMainfestConfig.productName = "Chase";
        AndroidMainfestConfig.packageName = "com.company.chase";
        AndroidMainfestConfig.umentKey = "enkey";
        AndroidMainfestConfig.chinese_productName = "追逐";
        AndroidMainfestConfig.chinese_packageName = "com.company.chase.cn";
        AndroidMainfestConfig.chinese_umentKey = "cnkey";
        // false runs the English item and true the Chinese one; each needs fresh fixtures because
        // the first run has already rewritten them.
        foreach (bool chinese in new[] { false, true })
        {
            File.WriteAllLines(manifest, new[] {
                "<meta-data android:name=\"Package_Name\" android:value=\"old.package\"/>",
                "<meta-data android:name=\"UMENG_APPKEY\" android:value=\"oldkey\"/>",
                "<activity android:name=\"Main\" android:screenOrientation=\"portrait\"/>",
                "<activity android:name=\"Ad\" android:screenOrientation=\"sensor\"/>" });
            File.WriteAllLines(settings, new[] {
                "  companyName: Old", "  productName: Old Game", "  applicationIdentifier:", "    Android: old.package",
                "  bundleVersion: 0.9", "  AndroidBundleVersionCode: 7" });
            if (chinese) AndroidMainfestMenu.Chinese();
            else AndroidMainfestMenu.English();
            string package = chinese ? "com.company.chase.cn" : "com.company.chase";
            // Both items set their variant's package and umeng key, and force every
            // screenOrientation to landscape whatever its old value.
            Assert.Equal(new[] {
                "<meta-data android:name=\"Package_Name\" android:value=\"" + package + "\"/>",
                "<meta-data android:name=\"UMENG_APPKEY\" android:value=\"" + (chinese ? "cnkey" : "enkey") + "\"/>",
                "<activity android:name=\"Main\" android:screenOrientation=\"landscape\"/>",
                "<activity android:name=\"Ad\" android:screenOrientation=\"landscape\"/>" }, File.ReadAllLines(manifest));
            // The settings receive the variant's company, product name and Android identifier, and
            // the version is reset to 1.0 with code 1.
            Assert.Equal(new[] {
                "  companyName: Company", "  productName: " + (chinese ? "追逐" : "Chase"), "  applicationIdentifier:", "    Android: " + package,
                "  bundleVersion: 1.0", "  AndroidBundleVersionCode: 1" }, File.ReadAllLines(settings));
        }
    }

    [Fact]
    public void ReplaceKeepsTheTextAroundAndMissingFilesAreLeftAlone()
    {
        AndroidMainfestScript script = new AndroidMainfestScript();
        // Only the text between the two delimiters after "key" changes; the c attribute and the
        // surrounding quotes are kept.
        Assert.Equal("<a key=\"b\" c=\"d\"/>", script.replace("<a key=\"x\" c=\"d\"/>", "key", "\"", "\"", "b"));
        string missing = Path.Combine(Environment.CurrentDirectory, "missing.xml");
        // Neither call throws on a missing file, and neither creates it.
        script.ReplaceValue(missing, "key", "\"", "\"", "b");
        script.ReplaceValue1(missing, "key", ": ", "b");
        Assert.False(File.Exists(missing));
    }
}
