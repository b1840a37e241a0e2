/*
 * Editor-style helper that gathers UI strings for translation. partText walks every Text under a
 * GameObject, and for each new, non-numeric string appends a line like {"1.0","","<text>"}, to a
 * fixed file, while addRootText deletes that file to start over.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class FileManager : MonoBehaviour
{
    /// <summary>
    /// Static, so duplicates are filtered across all calls for the process lifetime.
    /// </summary>
    public static Dictionary<string, string> addht = new Dictionary<string, string>();

    public static void addRootText(GameObject gopart)
    {
        string tarPath = "E:/languageconfig.txt";
        if (File.Exists(tarPath))
        {
            File.Delete(tarPath);
        }
    }

    public static void partText(GameObject gopart)
    {
        Transform[] translist = gopart.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < translist.Length; i++)
        {
            if (translist[i].GetComponent<Text>())
            {
                string name = translist[i].GetComponent<Text>().text;
                // The key is recorded even when WriteFile skips writing, so the string is not
                // offered again this session.
                if (!addht.ContainsKey(name)&&!IsNumeric(name))
                {
                    addht.Add(name, string.Empty);
                    string texts1 = "{\"1.0\",\"\",\"" + name + "\"},";
                    WriteFile("E:/languageconfig.txt", texts1);
                }
            }
        }

    }

    public static void WriteFile(string Path, string Strings)
    {
        // Writes only when LanguageManager exists and its printTextArrr flag is set; otherwise
        // returns without touching the file.
        if (LanguageManager._instance!=null&& LanguageManager._instance.printTextArrr)
        {
        }
        else { return; }
        if (!File.Exists(Path))
        {
            FileStream f = File.Create(Path);
            f.Close();
            f.Dispose();
        }
        StreamWriter sw = new StreamWriter(Path, true, System.Text.Encoding.UTF8);
        sw.WriteLine(Strings);
        sw.Close();
        sw.Dispose();
    }


    /// <summary>
    /// 判断字符串是否是数值
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool IsNumeric(string value)
    {
        // Optional sign, digits, optional dot, digits: "12", "-3.5" and also "", "+" and "."
        // match; "1a" does not.
        return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
    }
}
