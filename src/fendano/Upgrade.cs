/*
 * Keeps local data files in line with a tab-separated list downloaded by CheckUpgrade. Each list
 * line names an extract flag, a subfolder, a file name, a version code and a download URL. When a
 * saved copy of the list (Upgrade.txt) exists, a file is fetched only if its code differs from the
 * code GetCode finds for the same URL in that copy. Otherwise, on a first run, every listed file
 * is fetched. Downloads go to a name ending in "tmp" and are then copied or re-encoded to the
 * final name, and optionally unpacked with 7z. The new list is saved only if every download
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace fendano
{
    class Upgrade
    {
        public static string UpgradeFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Upgrade.txt");

        const string UpgradeURL = "http://updates.example/soft_data/upgrade_data.txt";

        public static void CheckUpgrade()
        {
            try
            {
                // DownLoadData returns "" on any network error, so an unreachable server leaves
                // everything unchanged.
                string FileData = WebDownload.DownLoadData(UpgradeURL);
                if (FileData == "")
                    return;
                // A failed download keeps the old list, so the next check tries the file again.
                bool failed = false;
                if (File.Exists(UpgradeFileName))
                {
                    // Splitting on both '\r' and '\n' turns each CRLF into an extra empty entry,
                    // and the blank check below skips it.
                    string[] FileDatas = FileData.Split(new char[] { '\r', '\n' });
                    foreach (string temp in FileDatas)
                    {
                        // Encoding.UTF8.GetString keeps a leading byte-order mark. Because of
                        // that, a first line that starts with ';' right after the mark is skipped
                        // as a header.
                        if (!temp.StartsWith("\xfeff;") & temp.Trim() != "" & temp.Trim() != "\r\n")
                        {
                            string[] TempDatas = temp.Split(new char[] { '\t' });
                            // The fields are: [0] extract flag, [1] subfolder, [2] file name, [3]
                            // version code and [4] download URL.
                            if (TempDatas.Length == 5)
                            {
                                int Code = 0;
                                // A code that does not parse becomes 0.
                                int.TryParse(TempDatas[3], out Code);
                                // The URL field is the key for looking up the previously saved
                                // code of the same entry.
                                int LocalCode = GetCode(TempDatas[4]);
                                if (LocalCode != Code)
                                {
                                    string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("{0}\\{1}", TempDatas[1], TempDatas[2]));
                                    // This keeps subfolder or file-name fields such as "..\.."
                                    // from writing outside the application folder.
                                    if (!IsUnderBaseDirectory(FileName))
                                        continue;
                                    DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(FileName));
                                    if (!di.Exists)
                                    {
                                        di.Create();
                                    }
                                    // The "tmp" suffix is 3 characters. Each Remove(Length - 3, 3)
                                    // below strips it again to get the final file name.
                                    FileName = FileName + "tmp";
                                    bool webFile = false;
                                    // For example, "web_file\words.txt" becomes
                                    // "web_file\words.txttmp", and then "web_file\words.dattmp".
                                    // The final name is therefore "words.dat", holding one
                                    // EDCode-encoded line per non-blank line that is not a "#"
                                    // comment.
                                    if (FileName.IndexOf("web_file") > 0)
                                    {
                                        FileName = FileName.Replace(".txt", ".dat");
                                        webFile = true;
                                    }
                                    bool blnStatus = WebDownload.DownLoadFile(TempDatas[4], FileName);
                                    // A single failed download is enough to stop the new list from
                                    // being saved at the end.
                                    failed |= !blnStatus;
                                    if (blnStatus)
                                    {
                                        if (webFile)
                                        {
                                            string[] tempFile = File.ReadAllLines(FileName);
                                            StringBuilder sb = new StringBuilder();
                                            foreach (string t in tempFile)
                                            {
                                                if (t.Trim() != "" & t.Trim() != "\r\n" &&!t.Trim().StartsWith("#"))
                                                {
                                                    sb.AppendFormat("{0}\r\n", EDCode.Encode(t.Trim()));
                                                }
                                            }
                                           // The encoded text goes to the final name. The raw
                                           // download stays in the temporary file until the delete
                                           // below.
                                           File.WriteAllText(FileName.Remove(FileName.Length - 3, 3), sb.ToString(), Encoding.UTF8);
                                        }
                                        else
                                        {
                                            // The overwrite flag replaces the existing copy of the
                                            // file.
                                            File.Copy(FileName, FileName.Remove(FileName.Length - 3, 3), true);
                                        }
                                        if (TempDatas[0] == "1")
                                        {
                                            // Extract does not wait for 7z to finish, so the
                                            // unpacking may still be running while the loop
                                            // continues.
                                            Extract(FileName.Remove(FileName.Length - 3, 3));
                                        }
                                        File.Delete(FileName);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No saved list exists yet, so every valid line is downloaded regardless of
                    // its code.
                    string[] FileDatas = FileData.Split(new char[] { '\r', '\n' });
                    foreach (string temp in FileDatas)
                    {
                        if (!temp.StartsWith("\xfeff;") & temp.Trim() != "" & temp.Trim() != "\r\n")
                        {
                            string[] TempDatas = temp.Split(new char[] { '\t' });
                            if (TempDatas.Length == 5)
                            {
                                string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("{0}\\{1}", TempDatas[1], TempDatas[2]));
                                if (!IsUnderBaseDirectory(FileName))
                                    continue;
                                DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(FileName));
                                if (!di.Exists)
                                {
                                    di.Create();
                                }
                                FileName = FileName + "tmp";
                                bool webFile = false;
                                if (FileName.IndexOf("web_file") > 0)
                                {
                                    FileName = FileName.Replace(".txt", ".dat");
                                    webFile = true;
                                }
                                bool blnStatus = WebDownload.DownLoadFile(TempDatas[4], FileName);
                                failed |= !blnStatus;
                                if (blnStatus)
                                {
                                    if (webFile)
                                    {
                                        string[] tempFile = File.ReadAllLines(FileName);
                                        StringBuilder sb = new StringBuilder();
                                        foreach (string t in tempFile)
                                        {
                                            if (t.Trim() != "" & t.Trim() != "\r\n" && !t.Trim().StartsWith("#"))
                                            {
                                                sb.AppendFormat("{0}\r\n", EDCode.Encode(t.Trim()));
                                            }
                                        }
                                        File.WriteAllText(FileName.Remove(FileName.Length - 3, 3), sb.ToString(), Encoding.UTF8);
                                    }
                                    else
                                    {
                                        File.Copy(FileName, FileName.Remove(FileName.Length - 3, 3), true);
                                    }
                                    if (TempDatas[0] == "1")
                                    {
                                        Extract(FileName.Remove(FileName.Length - 3, 3));
                                    }
                                    File.Delete(FileName);
                                }
                            }
                        }
                    }
                }
                // Saving the list only after a complete pass means that any file that failed is
                // compared against the old code and retried on the next check.
                if (!failed)
                    File.WriteAllText(UpgradeFileName, FileData, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                // Only the exception message is appended, with no separator, so consecutive errors
                // run together in the log.
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errlog.log"), ex.Message, Encoding.Default);
            }
        }

        public static void Delete()
        {
            // With the saved list gone, the next CheckUpgrade takes the first-run branch and
            // downloads every file again.
            File.Delete(UpgradeFileName);
        }

        private static bool IsUnderBaseDirectory(string path)
        {
            string baseDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            // The trailing separator stops a sibling folder from matching. For example, with the
            // base "C:\app", the path "C:\app2\x" fails, while "C:\app\x" passes.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        static void Extract(string zipFileName)
        {
            ProcessStartInfo si = new ProcessStartInfo();
            si.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"source\\7z.exe");
            // The "e" command extracts without folder structure into the archive's own folder, and
            // -y answers yes to every overwrite prompt.
            si.Arguments = string.Format(" e \"{0}\" -o\"{1}\" -y", zipFileName,Path.GetDirectoryName(zipFileName));
            si.WindowStyle = ProcessWindowStyle.Hidden;
            si.UseShellExecute = true;
            // The using block only releases the process handle; it does not wait for the process
            // to exit.
            using (Process.Start(si))
            {
            }
        }

        static int GetCode(string FileNameTag)
        {
            // This reads the saved list from disk. It is called only when that file exists.
            string[] tempData = File.ReadAllLines(UpgradeFileName, Encoding.UTF8);
            foreach (string line in tempData)
            {
                // The match must begin after position 0. This holds for a URL in the last field of
                // a well-formed line. The first matching line decides the result, and 0 means the
                // entry was not found or the line was malformed.
                if (line.IndexOf(FileNameTag) > 0)
                {
                    string[] temp = line.Split(new char[] { '\t' });
                    if (temp.Length != 5)
                        return 0;
                    int code = 0;
                    int.TryParse(temp[3], out code);
                    return code;
                }
            }
            return 0;
        }
    }
}
