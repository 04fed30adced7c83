/*
 * Turns an incoming byte stream into whole text lines and lets a caller block until one of a set
 * of known prompts appears. NewDataReceived decodes each chunk, joins it to the pending fragment
 * and queues the complete lines. A 100 ms timer flushes a fragment that has had no new data for
 * four ticks, so prompts without a line end still arrive. WaitFor dequeues lines one at a time,
 * matches each against TerminalStrings and returns once a wanted index turns up. Cancel or a
 * timeout ends the wait with an AbortException, and Clear drops queued and pending text between
 * steps.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace Seldarel
{
    class Terminal
    {
        /// <summary>
        /// Thrown by WaitAsync, and so by WaitFor, when ExitEvent fires or a wait times out.
        /// </summary>
        public class AbortException : ApplicationException
        {
            public AbortException(string msg)
                : base(msg)
            { }
            public AbortException(string msg, Exception inner)
                : base(msg, inner)
            { }
        }


        public delegate void _ReportProgress(string msg);

        public event _ReportProgress OnReportProgress;
        /// <summary>
        /// Windows-1252 is a single-byte code page, so a chunk boundary can never split a character
        /// during decoding.
        /// </summary>
        private int CodePage = 1252;
        private string IncompleteLine = "";
        private readonly object IncompleteLineLock = new object();
        /// <summary>
        /// Counts timer ticks while a fragment is pending; NewDataReceived resets it to zero on
        /// every chunk.
        /// </summary>
        private int IncompleteLineTimeout = 0;
        /// <summary>
        /// Being an AutoResetEvent, it is cleared again by the wait that sees it.
        /// </summary>
        public System.Threading.EventWaitHandle ExitEvent = new AutoResetEvent(false);
        private System.Threading.EventWaitHandle[] waitHandles;



        private void ReportProgress(string msg)
        {
            if (OnReportProgress!=null)
	            OnReportProgress (msg);
        }


        public void Clear()
        {
            // Drops a Cancel that no wait consumed, so the next WaitFor is not aborted at once.
            ExitEvent.Reset();
            // Under the timer's lock, so a pending fragment is not enqueued after the queue is cleared.
            lock (IncompleteLineLock)
            {
                StrQueue.Clear();
                IncompleteLine = "";
                IncompleteLineTimeout = 0;
            }
            _CurrentLine = "";
        }

        public void Cancel()
        {
            ExitEvent.Set();
        }
        private Utils.DataQueue<string> StrQueue = new Utils.DataQueue<string>(false);

        public static string[] TerminalStrings = new string[]
        {
            "RedBoot>",
                   "Default server: 192.168.100.253",
                   "Raw file loaded 0x80100000-0x8012b6bb, assumed entry at 0x80100000",
                   "An image named 'RedBoot' exists - continue (y/n)?",
                   "Program from 0x83fa0000-0x83fc0000 at 0x07f60000:",
                   "FEC: [ FULL_DUPLEX ] [ 100 Mbps ]:",
                   "About to initialize [format] FLASH image system - continue (y/n)?",
                   "Initialize non-volatile configuration - continue (y/n)?",
                   "Run script at boot: false",
                   "Enter script, terminate with empty line",
                   ">>",
                   "Boot script timeout (10ms resolution)",
                   "Use BOOTP for network configuration",
                   "Gateway IP address:",
                   "Local IP address:",
                   "Local IP address mask:",
                   "Default server IP address:",
                   "automatic boot partition selection: false",
                   "first OS boot partition: osimage1",
                   "second OS boot partition: osimage2",
                   "Update RedBoot non-volatile configuration - continue (y/n)?",
                   "RedBoot config",
                   "An image named 'osimage2' exists",
                   "An image named 'pstorage' exists",
                   "Raw file loaded 0x80100000-0x8112cc42, assumed entry at 0x80100000",
                   "Loading Windows CE .BIN image",
                   "Windows CE Kernel",
                   "DUDrun(BootPhase=2)",
                   "Windows IP configuration",
                   "IP Address",
                   "Address............",
                   "ping failed",
                   "is alive",
                   "Loading: ",
                   "Retry count exceeded",
                   "Bytes transferred = ",
                   "wcefladdr=",
                   "wcesize=",
                   "ethaddr=",
                   "wlanaddr=",
                   "NID=",
                   "OK",
                   "# ",
                   "> ",
                   "login:",
                   "Password:",
                   "inflating: FenmeTo\\FastUpdate.cmd",
                   "exit",
                   "LON Port",
                   "Operation successfull",
                   "SetCurrentUser()=1"
        };

        /// <summary>
        /// Returns the position of the first entry contained in str, cast to StringIdx, so array
        /// order decides when several match: "RedBoot&gt; fis list" holds both "RedBoot&gt;" (0)
        /// and "&gt; " (43) and yields 0. A null or unmatched string gives NotFound.
        /// </summary>
        public static StringIdx FindString(string str)
        {
            if (str != null)
            {
                for (int i = 0; i < TerminalStrings.Length; i++)
                {
                    if (str.Contains(TerminalStrings[i]))
                        return (StringIdx)i;
                }
            }
            return StringIdx.NotFound;
        }

        private System.Timers.Timer TimeoutTimer = new System.Timers.Timer(100);
        private void TimeoutTimer_Elapsed(object sender, EventArgs eventArgs)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(IncompleteLineLock, ref lockTaken);
                if (IncompleteLine.Length > 0)
                {
                    IncompleteLineTimeout++;
                    // Flushes on the fourth tick without new data, roughly 400 ms after the last
                    // chunk, so a prompt such as "login:" that ends without a line break still
                    // reaches WaitFor.
                    if (IncompleteLineTimeout > 3)
                    {
                        StrQueue.Enqueue(IncompleteLine);
                        IncompleteLine = "";
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(IncompleteLineLock);
            }
        }

        public Terminal()
        {
            TimeoutTimer.Elapsed += new ElapsedEventHandler(TimeoutTimer_Elapsed);
            TimeoutTimer.Enabled = true;
            // ExitEvent must stay first, because WaitAny returns the lowest signalled index, so a
            // Cancel wins over queued lines and maps to 0.
            waitHandles = new System.Threading.EventWaitHandle[] { ExitEvent, StrQueue.WaitHandle };
        }

        public void NewDataReceived(object sender, byte[] bytes)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(IncompleteLineLock, ref lockTaken);
                // New data restarts the flush countdown for the pending fragment.
                IncompleteLineTimeout = 0;
                string str = Encoding.GetEncoding(CodePage).GetString(bytes);
                string all = (IncompleteLine + str);
                // "\r\n" is listed first, so a CRLF pair splits once and leaves no empty line
                // between its two characters.
                string[] lines = all.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                if (lines.Length > 0)
                {
                    try
                    {
                        // The last piece is whatever follows the final line break, and it is held
                        // back. Example: pending "Red" plus "Boot>\r\nLoc" splits to ["RedBoot>",
                        // "Loc"], so "Loc" is kept and only "RedBoot>" is queued.
                        IncompleteLine = lines[lines.Length - 1];
                        if (IncompleteLine.Length==0)
                        {
                            // Data ended with a line break, so the trailing empty piece is
                            // dropped. An empty chunk with no pending fragment leaves one empty
                            // string, and that string is queued.
                            if (lines.Length>1)
                                Array.Resize(ref lines, lines.Length - 1);
                        }
                        else
                        {
                            if (all.Length>0)
                            {
                                if (IncompleteLine[IncompleteLine.Length-1] == all[all.Length-1])
                                    Array.Resize(ref lines, lines.Length - 1);
                                else
                                    IncompleteLine = "";
                            }
                        }
                    }
                    catch (Exception)
                    { }
                    foreach (string line in lines)
                    {
                        StrQueue.Enqueue(line);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(IncompleteLineLock);
            }
            
        }
        /// <summary>
        /// Blocks until a handle fires and turns index 0 and a timeout into AbortException, so
        /// callers only ever see a data index.
        /// </summary>
        public int WaitAsync(System.Threading.WaitHandle[] waitHandles, int millisecondsTimeout = -1)
        {
            int i = System.Threading.WaitHandle.WaitAny(waitHandles, millisecondsTimeout);
            if (i == 0)
                throw new AbortException("Benutzerabbruch");
            if (i == System.Threading.WaitHandle.WaitTimeout)
                throw new AbortException("Timeout");
            return i;
        }
        private string _CurrentLine = "";
        public string CurrentLine
        {
            get
            {
                return _CurrentLine;
            }
        }
        /// <summary>
        /// The timeout applies to each wait for a line, not to the whole call, so steady unmatched
        /// output can keep it running past millisecondsTimeout. Lines that match nothing wanted are
        /// discarded, and the last one read stays in CurrentLine.
        /// </summary>
        public StringIdx WaitFor(List<StringIdx> WaitIdx, int millisecondsTimeout = -1)
        {
            StringIdx Found = StringIdx.NotFound;
            // WaitIdx must hold at least one entry, because its first item is read for the
            // progress text.
            ReportProgress("Wait for " + WaitIdx[0]+" ");
            int i;
            do
            {
                ReportProgress(".");
                i = WaitAsync(waitHandles, millisecondsTimeout);
                _CurrentLine= StrQueue.Dequeue();
                if (_CurrentLine == null)
                    _CurrentLine = "";
                Found = FindString(_CurrentLine);
            }
            while ((i!=System.Threading.WaitHandle.WaitTimeout) && !WaitIdx.Contains(Found));
            ReportProgress("\n");
            return Found;
        }


    }
}
