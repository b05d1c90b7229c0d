/*
 * Appends timestamped lines to a log file next to the executing assembly's first module, and
 * mirrors that log to a backup copy after every write. WriteHistory restores the log from the
 * backup if the log is missing, or creates an empty one if neither exists. It then appends the
 * entry, overwrites the backup with the log, and marks both files hidden.
 */
using System;
using System.Reflection;
using System.IO;

namespace mlc1
{
    internal class HistoryLog
	{
		String HistoryFileName="History.log";
		String HistoryFileNameBak="History.log.bak";

		public HistoryLog()
        {
            // Paths resolve beside the assembly's first module rather than the working directory.
            HistoryFileName= Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName)+"\\" , HistoryFileName);
            HistoryFileNameBak = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\", HistoryFileNameBak);
        }

		/// <summary>
		/// 写日志并更新备份文件
		/// </summary>
		/// <param name="log">log</param>
		public Boolean WriteHistory(string log)
		{
			try
			{
				if (!File.Exists(HistoryFileName))
				{
					// When only the backup survives, it seeds the log, so earlier entries are
					// kept.
					if(File.Exists(HistoryFileNameBak))
					{
						File.Copy(HistoryFileNameBak,HistoryFileName,true);
					}
					else
					{
						File.Create(HistoryFileName).Close();
					}
				}

				StreamWriter sw= File.AppendText(HistoryFileName);
				sw.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"  "+ log);
				sw.Close();

				if (File.Exists(HistoryFileNameBak))
				{
					// The Hidden attribute is cleared first, because File.Copy cannot overwrite a
					// hidden destination file.
					File.SetAttributes(HistoryFileNameBak, FileAttributes.Normal);
				}
				File.Copy(HistoryFileName, HistoryFileNameBak, true);

				FileInfo myFile = new FileInfo(HistoryFileName);
				// Assigning Hidden replaces any other attributes rather than adding to them.
				myFile.Attributes = FileAttributes.Hidden;

				myFile = new FileInfo(HistoryFileNameBak);
				myFile.Attributes = FileAttributes.Hidden;
			}
			catch
			{
			}

			// Any exception is caught above, so callers get true even when nothing was written.
			return true;
		}
	}
}
