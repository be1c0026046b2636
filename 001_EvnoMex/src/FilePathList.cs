/*
 * Keeps a most-recent-first list of folder paths in a text file, one path per line, inside the
 * folder returned by Registration.GetGartenixToolboxPath. loadExistingPathList creates that folder
 * and an empty file when they are missing. Otherwise it reads the lines and moves paths whose
 * directory does not exist to the end. updatePathList and GetIndex both start by calling it.
 * updatePathList puts a new path first, drops case-insensitive duplicates and rewrites the file,
 * and every load or update also resets maxWidth.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EvnoMex
{
    public class FilePathList
    {
        private string path;
        private const string fileName = "EvnoMexPaths.txt";
        private const int maxCount = 15;
        /// <summary>
        /// Pixel width of the widest path from the last load or update, measured as the preferred
        /// width of a WinForms Label; 0 for an empty list.
        /// </summary>
        public int maxWidth;

        public FilePathList()
        {
            path = Registration.GetGartenixToolboxPath();
        }

        public string[] loadExistingPathList()
        {
            List<string> pathList = new List<string>();

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            string pathFile = Path.Combine(path, fileName);
            if (!File.Exists(pathFile))
            {
                StreamWriter newPathFile = new StreamWriter(pathFile);
                newPathFile.Close();
            }
            else
            {
                string[] lines = File.ReadAllLines(pathFile);

                foreach (string line in lines)
                    pathList.Add(line);

                pathList = pushBackNonExisting(pathList);
            }
            getMaxWidth(pathList);
            return pathList.ToArray();
        }
        public string[] updatePathList(string pathNew)
        {
            string[] pathOld = loadExistingPathList();
            if (pathNew.Length == 0)
            {
                getMaxWidth(pathOld);
                return pathOld;
            }
            else
            {
                List<string> pathList = new List<string>();
                pathList.Add(pathNew);
                // The new path goes first, and old entries equal to it ignoring case are skipped.
                // Because the check is Count <= maxCount, an old entry is still added when the
                // list already holds 15, so the result can hold up to 16 paths.
                foreach (string path in pathOld)
                    if (!pathNew.Equals(path, StringComparison.OrdinalIgnoreCase))
                        if (pathList.Count <= maxCount)
                            pathList.Add(path);

                pathList = pushBackNonExisting(pathList);

                writeNewPathList(pathList);
                getMaxWidth(pathList);
                return pathList.ToArray();
            }
        }

        public int GetIndex(string path0)
        {
            int k0 = -1;
            if (path0.Length > 0)
            {
                string[] sPath = loadExistingPathList();
                // Indexes refer to the list as reordered by the load, where missing folders have
                // moved to the end. Setting k to the length stops at the first match, and the
                // result stays -1 for an empty path or no match.
                for (int k = 0; k < sPath.Length; k++)
                {
                    if (path0.Equals(sPath[k], StringComparison.OrdinalIgnoreCase))
                    {
                        k0 = k;
                        k = sPath.Length;
                    }
                }
            }
            return k0;
        }

        private void writeNewPathList(List<string> pathList)
        {
            string pathFile = Path.Combine(path, fileName);
            StreamWriter newPathFile = new StreamWriter(pathFile, false);
            foreach (string line in pathList)
            {
                newPathFile.WriteLine(line);
            }
            newPathFile.Close();
        }
        private void getMaxWidth(List<string> pathList)
        {
            getMaxWidth(pathList.ToArray());
        }
        private void getMaxWidth(string[] pathList)
        {
            maxWidth = 0;
            Label thisLabel = new Label();

            foreach (string line in pathList)
            {
                thisLabel.Text = line;
                int thisWidth = thisLabel.PreferredWidth;

                if (thisWidth > maxWidth) maxWidth = thisWidth;
            }
            thisLabel.Dispose();
        }
        /// <summary>
        /// Stable partition: existing folders keep their order and missing ones follow in theirs,
        /// so [A missing, B, C missing] becomes [B, A, C].
        /// </summary>
        private List<string> pushBackNonExisting(List<string> pathList)
        {
            List<string> pathListValid = new List<string>();
            List<string> pathListNonValid = new List<string>();
            foreach (string line in pathList)
                if (Directory.Exists(line))
                    pathListValid.Add(line);
                else
                    pathListNonValid.Add(line);
            foreach (string inv in pathListNonValid)
                pathListValid.Add(inv);
            return pathListValid;
        }
    }

}
