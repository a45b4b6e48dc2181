/*
 * Helpers for Windows-style paths and input checks. GetDataFolder maps a source path under a base
 * folder by turning each path part into a plain folder name, and GetTargetFolder rebuilds the
 * source path from such a result. The remaining methods check length, integer syntax and allowed
 * characters, and put an error code into a message.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.IO;
namespace sf220pxa.Util
{
  class StringUtil
  {
    public static string[] SplitPathString(string value)
    {
      string[] strArray = value.Split(Path.DirectorySeparatorChar);
      for (int i = 0; i < strArray.Length; i++)
      {
        // Colons become spaces and are then trimmed away, so "C:\in" yields the parts C and in.
        string tmp = strArray[i].Replace(Path.VolumeSeparatorChar, ' ').Trim();
        strArray[i] = tmp;
      }

      return strArray;
    }
    public static string GetDataFolder(string target, string path)
    {
      string folder = target;
      try
      {
        string[] dataArray = SplitPathString(path);
        for (int i = 0; i < dataArray.Length; i++)
        {
          // For target "D:\store" and path "C:\in" the result is "D:\store\C\in"; a null path is
          // caught and returns null.
          folder = folder + Path.DirectorySeparatorChar + dataArray[i];
        }
        return folder;
      }
      catch
      {
        return null;
      }
    }

    public static string GetTargetFolder(string path, string basepath)
    {
      string target = null;
      try
      {
        string tmp = path.Replace(basepath, "").Trim();
        string[] dataArray = tmp.Split(Path.DirectorySeparatorChar);
        for (int i = 0; i < dataArray.Length; i++)
        {
          // Element 0 is the empty text before the leading separator, and element 1 gets its colon
          // back. With basepath "D:\store", "D:\store\C\in" gives "C:\in\".
          if (i == 1)
          {
            target = target + dataArray[i] + Path.VolumeSeparatorChar + Path.DirectorySeparatorChar;
          }
          else if (i != 0)
          {
            target = target + dataArray[i] + Path.DirectorySeparatorChar;
          }
        }
        return target;
      }
      catch
      {
        return null;
      }
    }

    public static string GetApplicationPath()
    {
      Assembly entry = Assembly.GetEntryAssembly();
      string entryPath = Path.GetDirectoryName(entry.Location);
      return entryPath;
    }

    public static bool IsInRange(string value, int max)
    {
      if (value.Length > max)
      {
        return false;
      }
      else
      {
        return true;
      }
    }

    public static bool IsNum(string value)
    {
      try
      {
        Int32.Parse(value);
        return true;
      }
      catch
      {
        return false;
      }
    }

    public static bool isRegHan(string value)
    {
      string tmp = value.Replace(Path.DirectorySeparatorChar.ToString(), "");
      // Separators are removed first, so only letters, digits, underscore and hyphen are allowed.
      // An empty result fails, because + needs at least one character.
      Match s = Regex.Match(tmp, @"^[a-zA-Z0-9_-]+$"); 
      if (s.Success)
      {
        return true;
      }
      return false;
    }

    public static string CreateErrorMessage(string message, string errorcode)
    {
      try
      {
        // This replaces every lowercase x, not only the one inside the placeholder.
        string ret = message.Replace("x", errorcode);
        return ret;
      }
      catch
      {
        return message;
      }
    }

  }
}
