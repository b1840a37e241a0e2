using UnityEditor;

/// <summary>
/// The editor's menu for AndroidMainfestScript: rewrites the manifest and the project settings with
/// the English or the Chinese values.
/// </summary>
public class AndroidMainfestMenu
{
    [MenuItem("Tools/Android/English")]
    public static void English()
    {
        AndroidMainfestScript script = AndroidMainfestScript.getInstance();
        script.init_pkg_value(script.packageName, script.umentKey);
        script.init_pkg_value1(script.productName, script.companeName, script.packageName);
    }

    [MenuItem("Tools/Android/中文")]
    public static void Chinese()
    {
        AndroidMainfestScript script = AndroidMainfestScript.getInstance();
        script.init_pkg_value(script.chinese_packageName, script.chinese_umentKey);
        script.init_pkg_value1(script.chinese_productName, script.companeName, script.chinese_packageName);
    }
}
