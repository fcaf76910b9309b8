/*
 * Queues log lines in memory and appends them to a dated file from a dedicated foreground thread.
 * A caller locks synclock, then tries _writesynclock without waiting. If it gets the lock, the
 * line goes to buffer 0, after any lines waiting in buffer 1. If not, the line goes to buffer 1.
 * The writer thread wakes every 100 ms, waits up to 500 ms for _writesynclock, appends buffer 0 to
 * the file as UTF-8 lines and clears it. Init must set the directory and file name before queued
 * lines can reach disk. Dispose moves buffer 1 into buffer 0, sets the stop flag and joins the
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using static GoHMI.Types;

using System.IO;
using System.Threading; // This contains the Thread class

namespace GoHMI
{
    public class LogToFile
    {
        /// <summary>
        /// Once set, later Dispose calls return at once instead of touching fields the first call
        /// nulled.
        /// </summary>
        private bool Disposed = false; //リソースの破棄の自前管理用フィールド

        /// <summary>
        /// Runs the shared cleanup and skips the finalizer, which would otherwise run
        /// Dispose(false) again.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// リソースを破棄するメソッド
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            // Only a thread that has started and not yet stopped has to be told to finish;
            // otherwise cleanup goes straight to clearing the fields.
            if (_writeThread != null && ((_writeThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) == 0))
            {
                bool lockTaken = false;
                // Waits up to 2 s for the write lock. When it is taken, lines held in buffer 1
                // join buffer 0 and the lock is released, so the writer's last pass writes them
                // before the flag ends its loop.
                System.Threading.Monitor.TryEnter(_writesynclock, 2000, ref lockTaken);
                if (lockTaken)
                {
                    lock (synclock)
                    {
                        if (_stringDoubleBuffer1.Count > 0)
                        {
                            _stringDoubleBuffer0.AddRange(_stringDoubleBuffer1);
                            _stringDoubleBuffer1.Clear();
                        }
                    }
                    // The loop tests this flag only at the end of a pass, so a writer waiting for
                    // the lock still writes buffer 0 once it gets the lock, and then it leaves the
                    // loop.
                    this._finishWriteThread = true;
                    System.Threading.Monitor.Exit(_writesynclock);
                }
                else
                {

                    // If the writer keeps the lock for 2 s, it is aborted. Its catch swallows
                    // ThreadAbortException, and its finally releases the lock if the thread holds
                    // it, so lines still queued are not written.
                    _writeThread.Abort();

                }
                // Waits at most 3 s, and cleanup continues whether or not the thread has ended.
                _writeThread.Join(3000);


            }
            // AddMessageToLogView tests synclock for null and returns false once it is cleared
            // here.
            _writeThread = null;
            synclock = null;
            _writesynclock = null;
            Disposed = true;
        }

        /// <summary>
        /// デストラクタ。ファイナライザメソッドでリソースを解放。
        /// </summary>
        ~LogToFile()
        {
            Dispose(false);
        }

        /// <summary>
        /// The writer thread starts before Init has set a path. While the directory name is empty,
        /// Directory.CreateDirectory("") throws, so a pass with queued lines writes nothing and
        /// keeps them in buffer 0.
        /// </summary>
        public LogToFile()
        {
            m_bInit = false;
            synclock = new object();
            _writesynclock = new object();
            m_stDirName = "";
            m_stFileName = "";
            MinLogLevel = LogLevel.Debug;

            _stringDoubleBuffer0 = new List<string>();
            _stringDoubleBuffer1 = new List<string>();
            _finishWriteThread = false;

            _writeThread = new Thread(this.WriteThreadLoop);
            // A foreground thread keeps the process alive until its loop ends, so Dispose must set
            // the stop flag before the application can exit.
            _writeThread.IsBackground = false; // has to be non-background threads
            _writeThread.Start();
        }


        private bool m_bInit;
        private string m_stDirName;
        private string m_stFileName;
        private LogLevel MinLogLevel;

        public void SetLogLevel(LogLevel minLogLevel)
        {
            this.MinLogLevel = minLogLevel;
        }

        /// <summary>
        /// Init calls this when it is already initialised, so a second Init also puts MinLogLevel
        /// back to Debug until SetLogLevel runs again.
        /// </summary>
        private void Deinit()
        {
            m_bInit = false;
            m_stDirName = "";
            m_stFileName = "";
            MinLogLevel = LogLevel.Debug;
        }

        /// <summary>
        /// The two parts are joined with no separator, so the directory given to Init must end with
        /// one, as Loggers does by adding a backslash.
        /// </summary>
        public string GetFileName()
        {
            return m_stDirName + m_stFileName;
        }

        /// <summary>
        /// Builds the file name as year, two-digit month, two-digit day, an underscore, stFileName
        /// and ".log". For example, month 3 and day 5 become "03" and "05", giving Y0305_Health.log
        /// for year Y. The date is read only here, so lines keep going to this file until Init runs
        /// again.
        /// </summary>
        public Boolean Init(string stDirName, string stFileName)
        {
            bool bResult = true;

            try
            {
                if (m_bInit)
                {
                    Deinit();
                }
                if (!Directory.Exists(stDirName))
                {
                    try
                    {
                        Directory.CreateDirectory(stDirName);
                    }
                    catch
                    {
                        // Returns before m_bInit is set. If Deinit ran, the old names are already
                        // cleared and m_bInit stays false.
                        return false;
                    }
                }
                m_stDirName = stDirName;
                m_stFileName = "";

                DateTime CurrTime = DateTime.Now;
                int iYear = CurrTime.Year;
                m_stFileName += iYear.ToString();
                int iMonth = CurrTime.Month;
                if (iMonth < 10)
                    m_stFileName += "0";
                m_stFileName += iMonth.ToString();
                int iDay = CurrTime.Day;
                if (iDay < 10)
                    m_stFileName += "0";
                m_stFileName += iDay.ToString();
                m_stFileName = m_stFileName + "_" + stFileName + ".log";
            }
            catch
            {
                // Any exception while building the name leaves m_bInit false and returns false.
                bResult = false;
            }

            m_bInit = bResult;

            return bResult;
        }

        /// <summary>
        /// Lines waiting for the writer. Callers add to it only while holding both synclock and
        /// _writesynclock, and the writer reads and clears it under _writesynclock alone.
        /// </summary>
        private List<string> _stringDoubleBuffer0;
        /// <summary>
        /// Overflow for lines logged while the writer holds _writesynclock. It is touched only
        /// under synclock and moved into buffer 0 by the next caller, or by Dispose, that gets the
        /// write lock.
        /// </summary>
        private List<string> _stringDoubleBuffer1;
        /// <summary>
        /// Read by the writer after each pass; when it is true, the loop ends.
        /// </summary>
        private bool _finishWriteThread;
        private Thread _writeThread;
        private object synclock; //調停オブジェクト用インスタンス
        private object _writesynclock;//調停オブジェクト用インスタンス２

        private readonly object writeLock = new object();

        /// <summary>
        /// Queues an empty line, which the writer turns into a bare CRLF. It uses the same two-lock
        /// scheme as AddMessageToLogView and returns true on both paths.
        /// </summary>
        public bool WriteIntoLogFileBlankLine()
        {
            lock (synclock)
            {
                bool lockTaken = false;
                // A zero timeout means callers never wait for file I/O; while the writer holds the
                // lock, they fall through to buffer 1.
                System.Threading.Monitor.TryEnter(_writesynclock, 0, ref lockTaken);
                if (lockTaken)
                {
                    if (_stringDoubleBuffer1.Count > 0)
                    {
                        _stringDoubleBuffer0.AddRange(_stringDoubleBuffer1);
                        _stringDoubleBuffer1.Clear();
                    }

                    _stringDoubleBuffer0.Add("");

                    System.Threading.Monitor.Exit(_writesynclock);
                }
                else
                {
                    // lock failed: double buffer and return
                    _stringDoubleBuffer1.Add("");

                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Formats the line with ToolFunc as date text, level text, then the message, and queues
        /// it. Returns false only when synclock has been cleared by Dispose. Level filtering is
        /// left to callers, which compare Constants.MyLogLevel before calling.
        /// </summary>
        public bool AddMessageToLogView(
            LogLevel eLogLevel,
            DateTime CurrDate,
            string stMessage)
        {
            if (synclock != null)
            {
                lock (synclock)
                {
                    bool lockTaken = false;
                    System.Threading.Monitor.TryEnter(_writesynclock, 0, ref lockTaken);
                    if (lockTaken)
                    {
                        // Moving buffer 1 in first keeps call order. For example, if line A lands
                        // in buffer 1 while the writer is busy and line B comes later with the
                        // lock free, the buffer reads A then B.
                        if (_stringDoubleBuffer1.Count > 0)
                        {
                            _stringDoubleBuffer0.AddRange(_stringDoubleBuffer1);
                            _stringDoubleBuffer1.Clear();
                        }

                        string st = ToolFunc.DateTimeToString(CurrDate) + ToolFunc.GetMessageTypeString(eLogLevel) + stMessage;
                        _stringDoubleBuffer0.Add(st);
                        
                        System.Threading.Monitor.Exit(_writesynclock);
                    }
                    else
                    {
                        // lock failed: double buffer and return

                        string st = ToolFunc.DateTimeToString(CurrDate) + ToolFunc.GetMessageTypeString(eLogLevel) + stMessage;
                    _stringDoubleBuffer1.Add(st);

                        return true;
                        
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Body of the writer thread. Each pass sleeps, tries the write lock, and appends any
        /// queued lines, creating the directory again if it was removed. Passes repeat until
        /// _finishWriteThread is set.
        /// </summary>
        void WriteThreadLoop()
        {
            bool lockTaken = false;

            try
            {
                do
                {
                    // The 100 ms pause lets lines collect between passes, so each open of the file
                    // writes a batch.
                    System.Threading.Thread.Sleep(100);

                    // Waits up to 500 ms. On a timeout, the pass does nothing and the loop goes
                    // round again.
                    System.Threading.Monitor.TryEnter(_writesynclock, 500, ref lockTaken);
                    if (lockTaken)
                    {
                        // Make sure finctions will exit when allocation failed.
                        if (_stringDoubleBuffer0 != null &&
                            _stringDoubleBuffer0.Count > 0)
                        {
                            bool bFolderCheckResult = true;
                            if (!Directory.Exists(m_stDirName))
                            {
                                try
                                {
                                    Directory.CreateDirectory(m_stDirName);
                                }
                                catch
                                {
                                    bFolderCheckResult = false;
                                }
                            }
                            if (bFolderCheckResult)
                            {
                                try
                                {
                                    // Each pass opens and closes the file. FileShare.Read lets
                                    // other readers open the log while it is written.
                                    using (FileStream outstream = new FileStream(m_stDirName + m_stFileName,
                                        FileMode.OpenOrCreate, // FileMode.Append make exception when try pos.line.
                                        FileAccess.Write,
                                        FileShare.Read,
                                        4096,
                                        false
                                        ))
                                    {
                                        // OpenOrCreate starts at offset 0, so seeking to the end
                                        // keeps earlier content and appends.
                                        outstream.Seek(0, SeekOrigin.End);

                                        for (int i = 0; i < _stringDoubleBuffer0.Count; i++)
                                        {
                                            string stWrite = _stringDoubleBuffer0[i];
                                            stWrite += "\r\n";

                                            // GetBytes never emits a byte-order mark, even with
                                            // true, so each line is written as plain UTF-8 bytes.
                                            byte[] writeData = new System.Text.UTF8Encoding(true).GetBytes(stWrite);
                                            outstream.Write(writeData, 0, writeData.Length);
                                        }
                                        // Clear runs only after every line is written. An
                                        // exception skips it, so the batch stays queued for the
                                        // next pass.
                                        _stringDoubleBuffer0.Clear();
                                    }
                                }
                                catch
                                {
                                    bFolderCheckResult = false;
                                }
                            }
                        }

                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(_writesynclock);
                        }
                        // Reset here so the finally block does not release a lock already exited.
                        lockTaken = false;
                    }
                    else
                    {
                        // lock failed: continue
                    }
                } while (!_finishWriteThread);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Thread abort when finish processes.

            }
            finally
            {
                // Reached on abort or on an exception while the lock is held; releasing it there
                // lets callers and Dispose take it again.
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_writesynclock);
                }
                lockTaken = false;
            }
        }


    }/////LogToFile
}/////namespace GoHMI
