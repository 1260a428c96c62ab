/*
 * Reads and writes Windows registry values from a root hive name, a subkey path and a value name,
 * or from one combined path string that is split into those three parts. GetRootKey maps the hive
 * name to a base key. Single-value reads and all writes swallow exceptions, so failure shows up
 * only as a NONE return or a silent no-op. ListRegistryValues is the exception: it has no try and
 * can throw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace App.Registry
{
    public class RegistryHelper
    {
        /// <summary>
        /// HKEY_LOCAL_MACHINE 获取注册表的信息
        /// 从注册表中读取数据: (注册表路径HKEY_LOCAL_MACHINE,应用程序路径, 返回键名)
        /// </summary>
        public string ReadRegistryValue(string keyD, string keyN, string str)
        {
            // NONE is returned when anything fails. This includes a missing subkey, where
            // OpenSubKey returns null, and a missing value, where GetValueKind throws. A
            // multi-string value gets a ~ after every entry, so {"a","b"} becomes "a~b~".
            string value = "NONE";
            try
            {
                RegistryKey Key = GetRootKey(keyD);
                RegistryKey link = Key.OpenSubKey(keyN);
                if (link.GetValueKind(str) == RegistryValueKind.MultiString) { string[] r=(string[])link.GetValue(str, "none"); value = ""; foreach(string k in r){ value = value + k + "~"; } }
                else { value = link.GetValue(str, "none").ToString(); }
                Key.Close();
            }
            catch (Exception ex)
            {
            }
            return value;
        }
        public string ReadRegistryValueFromPath(string wjlj)
        {
            // The path is split by dn.StringHelper.fas and fau, first on a backslash and then on a
            // comma. The pieces are passed on as hive, subkey and value name.
            string skd = dn.StringHelper.fas(wjlj, "\\");
            string skn_lk = dn.StringHelper.fau(wjlj, "\\");
            string str_da = dn.StringHelper.fas(skn_lk, ",");
            string str_lk = dn.StringHelper.fau(skn_lk, ",");
            return ReadRegistryValue(skd, str_da, str_lk);
        }
        /// <summary>
        /// 列出键下所有值，格式为 名称|值
        /// </summary>
        /// <param name="keyD">项,如HKEY_LOCAL_MACHINE</param>
        /// <param name="keyN">子键路径,如Software\\Microsoft\\Windows\\CurrentVersion\\Run</param>
        /// <returns></returns>
        public List<string> ListRegistryValues(string keyD, string keyN)
        {
            List<string> list = new List<string>();
            // There is no try here, so a missing subkey throws. Each value is re-read through
            // ReadRegistryValue, which reopens the key for every name, and is added as name|value.
            RegistryKey Key = GetRootKey(keyD);
            RegistryKey link = Key.OpenSubKey(keyN);
            string[] names = link.GetValueNames();
            foreach (string name in names)
            {
                string str = ReadRegistryValue(keyD,keyN,name);
                list.Add(name+"|"+str);
            }
            return list;
        }


        /// <summary>
        /// 向注册表中写入数据:(注册表路径HKEY_LOCAL_MACHINE,应用程序路径,键名,值)
        /// </summary>
        public void WriteRegistryString(string keyD,string keyN,string str, string value)
        {
            try
            {
                RegistryKey Key = GetRootKey(keyD);
                // CreateSubKey opens the subkey or creates it along with any missing parents, so
                // the path need not exist. The value is stored as a REG_SZ string.
                RegistryKey sKey = Key.CreateSubKey(keyN);
                sKey.SetValue(str, value, RegistryValueKind.String);
                Key.Close();
            }
            catch (Exception ex)
            {
            }
        }
        public void WriteRegistryDword(string keyD, string keyN, string str, int value)
        {
            try
            {
                RegistryKey Key = GetRootKey(keyD);
                RegistryKey sKey = Key.CreateSubKey(keyN);
                // The value is stored as REG_DWORD, and a negative int keeps its 32-bit pattern.
                sKey.SetValue(str, value, RegistryValueKind.DWord);
                Key.Close();
            }
            catch (Exception ex)
            {
            }
        }
        public void WriteRegistryStringFromPath(string wjlj, string str)
        {
            // The path is split the same way as in ReadRegistryValueFromPath, and the pieces are
            // handed to WriteRegistryString.
            string skd = dn.StringHelper.fas(wjlj, "\\");
            string skn_lk = dn.StringHelper.fau(wjlj, "\\");
            string str_da = dn.StringHelper.fas(skn_lk, ",");
            string str_lk = dn.StringHelper.fau(skn_lk, ",");
            WriteRegistryString(skd, str_da, str_lk, str);
        }
        /// <summary>
        /// 项:Key(HKEY_xxx)
        /// </summary>
        /// <param name="hkey"></param>
        /// <returns></returns>
        private RegistryKey GetRootKey(string hkey)
        {
            RegistryKey Key = null;
            // Matching is exact and case-sensitive. HKEY_LOCAL_MACHINE, abbreviations such as
            // HKLM, misspellings and null all fall to the default.
            switch (hkey)
            {
                case "HKEY_CLASSES_ROOT":
                    Key = Microsoft.Win32.Registry.ClassesRoot;
                    break;
                case "HKEY_CURRENT_USER":
                    Key = Microsoft.Win32.Registry.CurrentUser;
                    break;
                case "HKEY_USERS":
                    Key = Microsoft.Win32.Registry.Users;
                    break;
                case "HKEY_CURRENT_CONFIG":
                    Key = Microsoft.Win32.Registry.CurrentConfig;
                    break;
                default:
                    Key = Microsoft.Win32.Registry.LocalMachine;
                    break;
            }
            return Key;
        }



    }
}
