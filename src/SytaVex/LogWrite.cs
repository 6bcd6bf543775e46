/*
 * Appends timestamped, level-tagged lines to a per-day text file in a log folder, and
 * CreateInstance hands out one shared instance. Each level method takes the same lock and calls
 * WriteLog, which creates the file if it is missing, rotates it once it reaches 10 MB and then
 * appends one line. Rotation moves the full file to a timestamp-named copy, deletes the oldest
 * .txt file when the folder holds more than five, and starts an empty working file. Failures while
 * writing or rotating are swallowed rather than passed to callers.
 */
using System;
using System.Text;
using System.IO;
namespace SytaVex
{
    public class LogWrite
    {
        private string m_LogDir = AppDomain.CurrentDomain.BaseDirectory + "Logs\\";
        /// <summary>
        /// The date in the name is fixed when the instance is created or when SetPath runs, not
        /// read again on each write.
        /// </summary>
        private string m_filePath = AppDomain.CurrentDomain.BaseDirectory + "Logs\\PlayLog_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
        private const long FILESIZE = 10 * 1024 * 1024; //10M
        private const int LOGFILENUM = 5;
        private object objLock = new object();
        private const short DEBUG = 0;
        private const short INFO = 1;
        private const short WARNING = 2;
        private const short ERROR = 3;
        private const short LOGLEVEL = 0;//ALL
        private static LogWrite m_Log = null;

        private string destClass = string.Empty;

        public string DestClass
        {
            get { return destClass; }
            set { destClass = value; }
        }

        /// <summary>
        /// Creates the shared instance on first call; later calls return that same instance.
        /// </summary>
        public static LogWrite CreateInstance()
        {
            if (m_Log == null)
            {
                m_Log = new LogWrite();
            } return m_Log;
        }

        /// <summary>
        /// Returns false and keeps the current paths for null or empty input, or when the directory
        /// cannot be created; otherwise it points both the folder and the dated file name at the
        /// new location.
        /// </summary>
        public bool SetPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception)
            {
                return false;
            }
            m_LogDir = path;
            m_filePath = path + "\\PlayLog_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            return true;
        }

        public void Info(string content)
        {
            lock (objLock)
            {
                WriteLog(content, INFO);
            }
        }

        public void Debug(string content)
        {
            lock (objLock)
            {
                WriteLog(content, DEBUG);
            }
        }

        public void Warning(string content)
        {
            lock (objLock)
            {
                WriteLog(content, WARNING);
            }
        }

        public void Error(string content)
        {
            lock (objLock)
            {
                WriteLog(content, ERROR);
            }
        }

        public void Write(string content)
        {
            Info(content);
        }

        private void WriteLog(string content, short type)
        {
            // Null or empty text writes nothing and does not create the file.
            if (content == null || content.Equals(string.Empty)) { return; }
            try
            {
                if (!File.Exists(m_filePath))
                {
                    CreateWorkLogFile();
                }
                if (LogFileIsTooLarge(m_filePath))
                {
                    ProcessLogFile();
                }
                string head = "";
                switch (type)
                {
                    case DEBUG:
                        head = "[DEBUG]";
                        break;
                    case INFO:
                        head = "[INFO]";
                        break;
                    case WARNING:
                        head = "[WARNING]";
                        break;
                    case ERROR:
                        head = "[ERROR]";
                        break;
                    // Any unknown level falls back to the INFO tag.
                    default:
                        head = "[INFO]";
                        break;
                }
                string writelog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss  ") + head +
                    "  " + content;
                // The file is opened in append mode and closed after each line, so every entry is
                // written out before the lock is released.
                StreamWriter ss = new StreamWriter(m_filePath, true, Encoding.Default);
                ss.WriteLine(writelog);
                ss.Flush();
                ss.Close();
            }
            catch (Exception)
            {
            }
        }

        private void CreateWorkLogFile()
        {
            if (!Directory.Exists(m_LogDir))
            {
                Directory.CreateDirectory(m_LogDir);
            }
            // CreateNew throws if the file already exists; this is only reached after the file was
            // found missing or had just been deleted.
            FileStream fs = new FileStream(m_filePath, FileMode.CreateNew);
            fs.Flush();
            fs.Close();
        }

        private bool LogFileIsTooLarge(string fileName)
        {
            FileInfo fileNameInfo = new FileInfo(fileName);
            // The threshold is 10 * 1024 * 1024 = 10,485,760 bytes, and reaching it exactly counts
            // as too large.
            if (fileNameInfo.Length >= FILESIZE)
            {
                return true;
            }
            return false;
        }

        private void ProcessLogFile()
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(m_LogDir);
                FileInfo[] fileArray = dirInfo.GetFiles("*.txt");
                // The count includes the working file and earlier rotations, so with six .txt
                // files only the one with the earliest LastWriteTime is deleted before this
                // rotation adds another.
                if (fileArray != null && fileArray.Length > LOGFILENUM)
                {
                    FileInfo theFile = fileArray[0];
                    foreach (FileInfo fileNext in fileArray)
                    {
                        if (DateTime.Compare(fileNext.LastWriteTime, theFile.LastWriteTime) < 0)
                        {
                            theFile = fileNext;
                        }
                    }
                    File.Delete(theFile.FullName);
                }
                // Copy followed by Delete moves the full log aside under a name with seconds
                // resolution.
                string newFileName = m_LogDir + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                File.Copy(m_filePath, newFileName);
                File.Delete(m_filePath);

                CreateWorkLogFile();
            }
            catch
            {
                
            }
        }
    }
}
