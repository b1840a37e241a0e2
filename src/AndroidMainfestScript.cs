/*
 * Edits two Unity project files in place: the Android manifest, to set the package name, app key
 * and screen orientation, and ProjectSettings.asset, to set company, product, package and version
 * values. init_pkg_value goes through ReplaceValue, which applies replace to every line containing
 * a marker; init_pkg_value1 goes through ReplaceValue1, which rewrites "key: value" lines. Each
 * pass reads the whole file, edits matching lines in memory and writes every line back, and does
 * nothing if the file is missing.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;


public class AndroidMainfestScript
{
    private static AndroidMainfestScript _instance;

    // 重命名的时候,所有的值放到这里就行
    public bool islandscape = AndroidMainfestConfig.islandscape;
    public string companeName = AndroidMainfestConfig.companeName;
    public string productName = AndroidMainfestConfig.productName;
    public string packageName = AndroidMainfestConfig.packageName;
    public string umentKey = AndroidMainfestConfig.umentKey;

    public string chinese_productName = AndroidMainfestConfig.chinese_productName;
    public string chinese_packageName = AndroidMainfestConfig.chinese_packageName;
    public string chinese_umentKey = AndroidMainfestConfig.chinese_umentKey;  

    /// <summary>
    /// Both paths are built from the process's current directory with backslash separators, so the
    /// files are found only when that directory is the project root.
    /// </summary>
    private string fpath = Environment.CurrentDirectory + "\\Assets\\Plugins\\Android\\AndroidManifest.xml";
    private string fpath1 = Environment.CurrentDirectory + "\\ProjectSettings\\ProjectSettings.asset";

    /// <summary>
    /// Created on first call and then reused, so the config values are copied into the fields only
    /// once; later changes to AndroidMainfestConfig's statics don't reach this instance.
    /// </summary>
    public static AndroidMainfestScript getInstance()
    {
        if (_instance== null)
        {
            _instance = new AndroidMainfestScript();
        }
        return _instance;
    }

    public void Start()
    {
      
    }

    /// <summary>
    /// Uses the packageName and umentKey parameters, not the fields of the same names; islandscape
    /// is the only field read here.
    /// </summary>
    public void init_pkg_value(string packageName, string umentKey)
    {
        ReplaceValue(fpath, "Package_Name", "android:value=\"", "\"", packageName);    // 包名
        ReplaceValue(fpath, "UMENG_APPKEY", "android:value=\"", "\"", umentKey);        // 友盟的key

        if (islandscape)
        {
            ReplaceValue(fpath, "android:screenOrientation", "\"", "\"", "landscape");  // 横竖屏 所有的activity 都要配置横竖屏
        }
        else
        {
            ReplaceValue(fpath, "android:screenOrientation", "\"", "\"", "portrait");
        }
    }

    public void init_pkg_value1(string gamename, string company, string pacakagename)
    {
        ReplaceValue1(fpath1, "companyName", ": ", company);                            // 公司名丢到asset文件里面，产出apk文件夹命名
        ReplaceValue1(fpath1, "productName", ": ", gamename);                           // productName就是我们游戏的名字，产出apk的文件命名
        ReplaceValue1(fpath1, "    Android:", ": ", pacakagename);                      // bundleIdentfier, 这个值是我们的包名
        ReplaceValue1(fpath1, "bundleVersion", ": ", "1.0");                            // 这个值做版本更新用的,这个和safeupdate功能有关
        ReplaceValue1(fpath1, "AndroidBundleVersionCode", ": ", "1");                   // 每次上传，这个值都需要加1，不然会提示错误

    }

    public void ReplaceValue(string fpath, string bjStr, string bfStr, string afStr, string rpconent)
    {
        MonoBehaviour.print(rpconent);
        if (File.Exists(fpath))
        {
            // The file is rewritten even when no line matched; only the first marker occurrence on
            // each matching line is edited.
            string[] allines = File.ReadAllLines(fpath);
            for (int i = 0; i < allines.Length; i++)
            {
                if (allines[i].Contains(bjStr))
                {
                    allines[i] = replace(allines[i], bjStr, bfStr, afStr, rpconent);
                }

            }
            File.WriteAllLines(fpath, allines);
        }
    }


    /// <summary>
    /// Splits a matching line on the separator and replaces the text after it with the new value.
    /// </summary>
    public void ReplaceValue1(string fpath, string bjStr, string fgf, string rpconent)
    {
        MonoBehaviour.print(rpconent);
        string prelinestring = String.Empty;
        if (File.Exists(fpath))
        {
            string[] allines = File.ReadAllLines(fpath);
            for (int i = 0; i < allines.Length; i++)
            {
                if (allines[i].Contains(bjStr))
                {
                    // fgf is treated as a regex pattern, ignoring case; e.g. "  productName: Old"
                    // with ": " splits into "  productName" and "Old", giving at = 13 + 2 = 15.
                    String[] startsplits = Regex.Split(allines[i], fgf, RegexOptions.IgnoreCase);
                    if (startsplits.Length > 1)
                    {
                        // The value starts right after the first separator.
                        int at = startsplits[0].Length + Regex.Match(allines[i], fgf, RegexOptions.IgnoreCase).Length;
                        if (startsplits[0].Equals("    Android") && prelinestring.Contains("applicationIdentifier"))//解决applicationIdentifier中的Android会被替换的问题，如果当前前一行有applicationIdentifier，就不替换“Android：”
                        {
                            // Removing startsplits[1].Length characters replaces only the text up
                            // to a second separator, or to the end of the line if there is none;
                            // in the example, "Old" becomes rpconent.
                            allines[i] = allines[i].Remove(at, startsplits[1].Length).Insert(at, rpconent);
                        }
                        else if (allines[i] != String.Empty)
                        {
                            allines[i] = allines[i].Remove(at, startsplits[1].Length).Insert(at, rpconent);

                        }

                    }
                }
                // Holds the previous line, as already edited, for the applicationIdentifier check
                // on the next line.
                prelinestring = allines[i];
            }
            File.WriteAllLines(fpath, allines);
        }
    }
    /// <summary>
    /// Keeps everything up to and including the first bfStr after bjStr, inserts rpconent, then
    /// resumes at the first afStr after that. E.g. bjStr UMENG_APPKEY, bfStr android:value=" and
    /// afStr " turn android:name="UMENG_APPKEY" android:value="old" into
    /// android:value="&lt;rpconent&gt;". It expects bfStr and afStr to follow bjStr on the same
    /// line.
    /// </summary>
    public string replace(string totalStr, string bjStr, string bfStr, string afStr, string rpconent)
    {
        int bjIndex = totalStr.IndexOf(bjStr);
        string startStr = totalStr.Substring(0, bjIndex);
        string remainStr = totalStr.Substring(bjIndex, totalStr.Length - bjIndex);
        int bfIndex = remainStr.IndexOf(bfStr);
        string tempStr = remainStr.Substring(0, bfIndex + bfStr.Length);
        string remainStr1 = remainStr.Substring(bfIndex + bfStr.Length,
            remainStr.Length - (bfIndex + bfStr.Length));
        int afIndex = remainStr1.IndexOf(afStr);
        string remainStr2 = remainStr1.Substring(afIndex, remainStr1.Length - afIndex);
        string resultStr = startStr + tempStr + rpconent + remainStr2;

        return resultStr;
    }
}
