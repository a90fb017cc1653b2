/*
 * One shared instance reads text files under persistentDataPath and returns null when a file is
 * absent; the static DeleteDir removes a directory tree and ignores a missing one.
 */
using System.IO;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 本地文件
    /// </summary>
    public class FileUtils
    {
        private static FileUtils instance = new FileUtils();

        public static FileUtils getInstance()
        {
            return instance;
        }

        //persistentDataPath 下的文本文件，没有时为 null
        public string getTextFile(string path)
        {
            string fullPath = Application.persistentDataPath + "/" + path;
            return File.Exists(fullPath) ? File.ReadAllText(fullPath) : null;
        }

        public static void DeleteDir(string dir)
        {
            if (Directory.Exists(dir))
            {
                // The true flag deletes the contents too; without it, a non-empty directory
                // throws.
                Directory.Delete(dir, true);
            }
        }
    }
}
