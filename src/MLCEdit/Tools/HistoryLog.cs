/*
 * Appends timestamped lines to a hidden History.log next to the program's first module and copies
 * it to a hidden backup after each write, so a deleted log is rebuilt from the backup on the next
 * write.
 */
using System;
using System.IO;
using System.Reflection;

namespace MLCEdit.Tools
{
    /// <summary>
    /// 歷程記錄,將操作寫入History.log檔
    /// </summary>
    class HistoryLog
    {
        string HistoryFileName = "History.log";
        string HistoryFileNameBak = "History.log.bak";
        
        public HistoryLog()
        {
            //History.log與程式放在同一目錄下
            HistoryFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\", HistoryFileName);
            HistoryFileNameBak = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\", HistoryFileNameBak);
        }

        public bool WriteHistory(string log)
        {
            try
            {
                //檔案不存在
                if (!File.Exists(HistoryFileName))
                {
                    //還原成上一個動作的log檔
                    if (File.Exists(HistoryFileNameBak))
                        File.Copy(HistoryFileNameBak, HistoryFileName, true);
                    //沒有上一個動作的log檔就創建一個log檔
                    else
                        File.Create(HistoryFileName).Close();
                }

                //將log寫入log檔
                StreamWriter sw = File.AppendText(HistoryFileName);
                // Each line is the local time in yyyy-MM-dd HH:mm:ss form, two spaces, then the
                // log text.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + log);
                sw.Close();

                //備份正確的log檔
                if (File.Exists(HistoryFileNameBak))
                    File.SetAttributes(HistoryFileNameBak, FileAttributes.Normal);
                File.Copy(HistoryFileName, HistoryFileNameBak, true);

                //不顯示隱藏擋
                FileInfo fileInfo = new FileInfo(HistoryFileName);
                // Assigning Attributes replaces all flags, so both files end up with only Hidden
                // set.
                fileInfo.Attributes = FileAttributes.Hidden;
                fileInfo = new FileInfo(HistoryFileNameBak);
                fileInfo.Attributes = FileAttributes.Hidden;
            }
            catch { }
            // Any failure above is caught, so the result is true whether or not the line was
            // written.
            return true;
        }
    }
}
