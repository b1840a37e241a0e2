/*
 * Static defaults that AndroidMainfestScript copies into its fields: the orientation flag plus
 * company, product, package and key strings, with separate chinese_ variants.
 */
using UnityEngine;

public class AndroidMainfestConfig 
{
    public static bool islandscape = true;
    // 重命名的时候,所有的值放到这里就行
    public static string companeName= "aaaaaaaaaaa";
    public static string productName= "aaaaaaaaaaa";
    public static string packageName= "aaaaaaaaaaa";
    public static string umentKey= "aaaaaaaaaaa";
    
    public static string chinese_productName= "aaaaaaaaaaa";
    public static string chinese_packageName = "aaaaaaaaaaa";
    public static string chinese_umentKey = "aaaaaaaaaaa";    
}
