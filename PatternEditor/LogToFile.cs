/*
 * Appends timestamped lines to a log file named by date, writing them from a dedicated foreground
 * thread so callers never wait on the disk. A caller holds _synclock and tries, without waiting,
 * to take _writesynclock. If that lock is free, the caller moves any parked lines from buffer 1
 * into buffer 0 and adds its own there; otherwise the writer is busy and the line is parked in
 * buffer 1. The writer wakes every 100 ms, takes _writesynclock for up to 500 ms and appends
 * buffer 0 to the file whose path Init sets.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;


namespace PatternEditor
{
    public class LogToFile
    {
        //Track whether Dispose has been called
        private bool Disposed = false;
        private readonly object writeLock = new object();


        private bool m_bInit;
        private String m_stDirName, m_stFileName;
        private Types.LogLevel MinLogLevel;
        /// <summary>
        /// Buffer 0 is written and cleared by the writer thread while it holds _writesynclock;
        /// buffer 1 collects lines added while the writer holds it and is emptied only by callers
        /// or Dispose, never by the writer.
        /// </summary>
        private List<string> _stringDoubleBuffer0, _stringDoubleBuffer1;
        private bool _finishWriteThread;
        private Thread _writeThread;
        private object _synclock, _writesynclock;

        public LogToFile()
        {
            m_bInit = false;
            _synclock = new object();
            _writesynclock = new object();

            m_stDirName = "";
            m_stFileName = "";
            MinLogLevel = Types.LogLevel.Debug;

            _stringDoubleBuffer0 = new List<string>();
            _stringDoubleBuffer1 = new List<string>();

            _finishWriteThread = false;
            // The writer starts before Init, so lines added before Init stay in buffer 0 until a
            // path exists; as a foreground thread it keeps the process running until Dispose ends
            // its loop.
            _writeThread = new Thread(WriteThreadLoop);
            _writeThread.IsBackground = false; // Foreground thread
            _writeThread.Start();
        }
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (!Disposed)
            {
                // Only a started writer that is still running is stopped; the mask excludes the
                // Unstarted and Stopped states.
                if (_writeThread != null && (_writeThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                {
                    bool b = false;
                    // Waits up to 2 s for the writer to finish a pass. Lines held in buffer 1 join
                    // buffer 0 and the flag is set under the lock, which is then released, so the
                    // writer's last pass writes the pending lines and ends the loop; otherwise the
                    // thread is aborted. Join waits at most 3 s.
                    Monitor.TryEnter(_writesynclock, 2000, ref b);
                    if (b)
                    {
                        lock (_synclock) { _stringDoubleBuffer0.AddRange(_stringDoubleBuffer1); _stringDoubleBuffer1.Clear(); }
                        _finishWriteThread = true; Monitor.Exit(_writesynclock);
                    }
                    else _writeThread.Abort();
                    _writeThread.Join(3000);
                }

                // With _synclock null, AddMessageToLogView returns false from now on instead of
                // queuing lines.
                _writeThread = null;
                _synclock = null;
                _writesynclock = null;

                Disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Dispose(bool) ignores its argument, so the finalizer runs the same shutdown as Dispose.
        /// </summary>
        ~LogToFile()
        {
            Dispose(false);
        }

        public void SetLogLevel(Types.LogLevel minLogLevel)
        {
            MinLogLevel = minLogLevel;
        }

        private void Deinit()
        {
            m_bInit = false;
            m_stDirName = "";
            m_stFileName = "";
            MinLogLevel = Types.LogLevel.Debug;
        }

        public string GetFileName()
        {
            return (m_stDirName + m_stFileName);
        }

        /// <summary>
        /// Builds the name from today's date as the year, a two-digit month and a two-digit day,
        /// then "_", the given name and ".log"; a month of 3 gives "03". The date is taken once
        /// here, so the file stays the same for as long as the logger runs. The directory is
        /// prepended as it is and must end with a separator. If a missing directory can't be
        /// created, the method returns false and the logger is left uninitialised.
        /// </summary>
        public bool Init(String stDirName, String stFileName)
        {
            bool bRet = true;
            try
            {
                if (m_bInit)
                    Deinit();
                if (!Directory.Exists(stDirName))
                {
                    try { Directory.CreateDirectory(stDirName); }
                    catch
                    {
                        return false;
                    }
                }
                m_stDirName = stDirName;
                m_stFileName = "";
                DateTime CurrTime = DateTime.Now; int i;
                i = CurrTime.Year; m_stFileName += i.ToString();
                i = CurrTime.Month; if (i < 10) m_stFileName += "0"; m_stFileName += i.ToString();
                i = CurrTime.Day; if (i < 10) m_stFileName += "0"; m_stFileName += i.ToString();
                m_stFileName += "_" + stFileName + ".log";
            }
            catch
            {
                bRet = false;
            }

            m_bInit = bRet;
            return bRet;
        }

        public bool WriteIntoLogFileBlankLine()
        {
            lock (_synclock)
            {
                bool locked = false;
                // A timeout of 0 never waits: failing to get the lock means the writer is
                // mid-pass, so the line goes to buffer 1 instead of blocking the caller.
                Monitor.TryEnter(_writesynclock, 0, ref locked);
                if (locked)
                {
                    if (_stringDoubleBuffer1.Count > 0)
                    {
                        // Parked lines are moved first so they stay ahead of the new line in the
                        // file.
                        _stringDoubleBuffer0.AddRange(_stringDoubleBuffer1);
                        _stringDoubleBuffer1.Clear();
                    }
                    _stringDoubleBuffer0.Add("");
                    Monitor.Exit(_writesynclock);
                }
                else
                {
                    _stringDoubleBuffer1.Add("");
                }
            }

            return true;
        }
        /// <summary>
        /// Uses the same handoff as WriteIntoLogFileBlankLine. The stored line is the formatted
        /// timestamp, the level text and the message joined as they are. The method returns false
        /// only after disposal.
        /// </summary>
        public bool AddMessageToLogView(Types.LogLevel eLogLevel, DateTime CurrDate, String stMessage)
        {
            if (_synclock != null)
            { // null: the object was disposed at destruction
                lock (_synclock)
                {
                    bool locked = false;
                    Monitor.TryEnter(_writesynclock, 0, ref locked);
                    if (locked)
                    {
                        if (_stringDoubleBuffer1.Count > 0)
                        {
                            _stringDoubleBuffer0.AddRange(_stringDoubleBuffer1);
                            _stringDoubleBuffer1.Clear();
                        }
                        _stringDoubleBuffer0.Add(ToolFunc.DateTimeToString(CurrDate) + ToolFunc.GetMessageTypeString(eLogLevel) + stMessage);
                        Monitor.Exit(_writesynclock);
                    }
                    else
                    {
                        _stringDoubleBuffer1.Add(ToolFunc.DateTimeToString(CurrDate) + ToolFunc.GetMessageTypeString(eLogLevel) + stMessage);
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        private void WriteThreadLoop()
        {
            bool locked = false;
            try
            {
                do
                {
                    // Each pass sleeps 100 ms, then waits up to 500 ms for _writesynclock; a pass
                    // that can't get the lock simply loops again.
                    Thread.Sleep(100);
                    Monitor.TryEnter(_writesynclock, 500, ref locked);
                    if (locked)
                    {
                        if (_stringDoubleBuffer0 != null && _stringDoubleBuffer0.Count > 0)
                        {
                            bool stream_opened = true;
                            // The directory is re-created if it has vanished; a failure here, or a
                            // failed open or write, leaves buffer 0 intact so its lines are
                            // retried on the next pass.
                            if (!Directory.Exists(m_stDirName))
                            {
                                try { Directory.CreateDirectory(m_stDirName); }
                                catch
                                {
                                    stream_opened = false;
                                }
                            }
                            if (stream_opened)
                            {
                                try
                                {
                                    // OpenOrCreate followed by a seek to the end appends to the
                                    // file, and FileShare.Read lets others read the log while it
                                    // is open.
                                    using (FileStream fs = new FileStream(m_stDirName + m_stFileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read, 4096, false))
                                    {
                                        fs.Seek(0, SeekOrigin.End);
                                        for (int i = 0; i < _stringDoubleBuffer0.Count; ++i)
                                        {
                                            String tmp = _stringDoubleBuffer0[i];
                                            tmp += "\r\n";
                                            // GetBytes returns no preamble, so no byte-order mark
                                            // is written between lines; each line ends in CRLF.
                                            byte[] bytes = new UTF8Encoding(true).GetBytes(tmp);
                                            fs.Write(bytes, 0, bytes.Length);
                                        }
                                        _stringDoubleBuffer0.Clear();
                                    }
                                }
                                catch
                                {
                                    stream_opened = false;
                                }
                            }
                        }
                        if (locked)
                        {
                            Monitor.Exit(_writesynclock);
                        }
                        locked = false;
                    }
                } while (!_finishWriteThread);
            }
            catch (ThreadAbortException)
            {
                return;
            }
            finally
            {
                // Releases the lock if an abort or exception struck after it was taken and before
                // the release inside the loop.
                if (locked)
                {
                    Monitor.Exit(_writesynclock);
                }
                locked = false;
            }
        }
    }
}
