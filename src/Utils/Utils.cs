using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using GDMC;
using System.Data.SQLite;
using System.Text;
using System.Net.Sockets;
using System.IO;

using System.Drawing.Imaging;
using System.Drawing;

namespace Utils
{
    class Utils
    {

	/// <summary>
	/// Dump a hex ASCII display of the input bytes including offset within buffer
	/// </summary>
	/// <param name="bytes">Byte array of interest</param>
	/// <param name="len">length of datat to dump. Can be -1 to dump entire byte array</param>
	/// <returns>String form of the dump</returns>
	public static string HexDump(byte[] bytes, int len = -1)
	{
	    if (bytes == null)
	    {
		return "<null>";
	    }
	    // len must not exceed bytes.Length, or the loop indexes past the array.
	    if (len < 0)
	    {
		len = bytes.Length;
	    }
	    // One 79-character row per 16 bytes, e.g. len 20 gives 2 rows, 158 chars.
	    var result = new StringBuilder((len + 15) / 16 * 79);
	    var line = new char[79];
	    for (int i = 0; i < 76; i++)
	    {
		line[i] = ' ';
	    }
	    line[77] = '\r';
	    line[78] = '\n';

	    for (int i = 0; i < len; i += 16)
	    {
		line[0] = HexChar(i >> 28);
		line[1] = HexChar(i >> 24);
		line[2] = HexChar(i >> 20);
		line[3] = HexChar(i >> 16);
		line[4] = HexChar(i >> 12);
		line[5] = HexChar(i >> 8);
		line[6] = HexChar(i >> 4);
		line[7] = HexChar(i >> 0);

		// Row layout: eight offset digits, then hex pairs from column 11 with an extra space after
		// the eighth byte, then ASCII from column 61, then CR LF.
		int hx = 11;
		int az = 61;
		for (int j = 0; j < 16; j++)
		{
		    // A short final row is padded with blanks so its ASCII column stays aligned.
		    if (i + j >= len)
		    {
			line[hx] = ' ';
			line[hx + 1] = ' ';
			line[az++] = ' ';
		    }
		    else
		    {
			byte b = bytes[i + j];
			line[hx] = HexChar(b >> 4);
			line[hx + 1] = HexChar(b >> 0);
			// Bytes below 32 print as a middle dot; bytes from 128 up print as the char with that
			// code.
			line[az++] = b >= 32 ? (char)b : '·';
		    }
		    hx += j == 7 ? 4 : 3;
		}
		result.Append(line);
	    }
	    return result.ToString();
	}

	/// <summary>
	/// Convert a value to the corresponding ASCII character for hex representation
	/// This is not range protected and depends on the caller to 
	/// supply proper inputs.
	/// </summary>
	/// <param name="value">Input value to convert. Only considers 
	/// the low-order nibble for conversion</param>
	/// <returns>Character representation of the nibble</returns>
	private static char HexChar(int value)
	{
	    value &= 0x0f;
	    if (value >= 0 && value <= 9)
	    {
		// 0x30 is '0' and 0x41 is 'A', so 11 maps to 'B'.
		return (char)(0x30 + value);
	    }
	    else
	    {
		return (char)(0x41 + (value - 10));
	    }
	}

	static public string FindFileOnPath(string Path, string FileName)
	{
	    if (FileName.Length > 1)
	    {
		// A UNC path or a drive-letter path is only checked for existence, never searched.
		if (FileName.StartsWith(@"\\") || (FileName[1] == ':'))
		{
		    if (File.Exists(FileName)) return FileName;
		    else return null;
		}
	    }
	    string[] Pathes = Path.Split(';');
	    foreach (var item in Pathes)
	    {
		// Each entry must be an existing directory; an empty entry, such as one from a trailing
		// ';', makes GetFiles throw. FileName is a search pattern, so wildcards apply.
		string[] oneMatch = Directory.GetFiles(item, FileName, SearchOption.AllDirectories);
		// Only an entry with exactly one match counts. Two or more hits under one entry move on to
		// the next entry.
		if (oneMatch.Length == 1 && (!oneMatch[0].ToLower().Contains("gesperrt")))
		    return oneMatch[0];
	    }
	    return null;
	}

	static public bool CompareFiles(string File1, string File2)
	{
	    var File1Info = new FileInfo(File1);
	    var File2Info = new FileInfo(File2);
	    // Returns false when either file is missing, including when both are.
	    if (!File1Info.Exists || !File2Info.Exists) return false;
	    // Comparing sizes first avoids reading files that already differ; otherwise both are read
	    // fully into memory.
	    if (File1Info.Length != File2Info.Length) return false;
	    byte[] file1 = File.ReadAllBytes(File1);
	    byte[] file2 = File.ReadAllBytes(File2);
	    if (file1.Length != file2.Length) return false;
	    for (int i = 0; i <= file2.Length - 1; i++)
	    {
		if (!(file1[i] == file2[i])) return false;
	    }
	    return true;
	}

	static public byte[] Image2ByteArray(System.Drawing.Image Bild, ImageFormat Bildformat)
	{
	    var ms = new MemoryStream();
	    Bild.Save(ms, Bildformat);
	    ms.Flush();
	    return ms.ToArray();
	}

	static public System.Drawing.Image ByteArray2Image(byte[] ByAr)
	{
	    System.Drawing.Image image = null;
	    // The stream is left open because GDI+ needs it for the life of the returned image. A null
	    // array throws here, outside the try; undecodable data gives null.
	    MemoryStream ms = new MemoryStream(ByAr);
	    try
	    {
		image = System.Drawing.Image.FromStream(ms);
	    }
	    catch (Exception)
	    {
		return null;
	    }
	    return image;
	}



    }

    /// <summary>
    /// This is a thread-safe data queue with some additional features, eg, waiting 
    /// for the queue to become non-empty.
    /// </summary>
    /// <typeparam name="ITEM"></typeparam>
    public class DataQueue<ITEM>
    {
	bool IsBlocking;
	readonly Queue<ITEM> mQueue = new Queue<ITEM>();
	readonly EventWaitHandle FWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);

	// allow for implementing a blocking or non-blocking dequeue. Blocking is default
	public DataQueue()
	{
	    IsBlocking = true;
	}

	// allow for implementing a blocking or non-blocking dequeue. Blocking is default
	public DataQueue(bool blocking)
	{
	    IsBlocking = blocking;
	}

	// The event that is set while items are available in the queue.
	public EventWaitHandle WaitHandle { get { return FWaitHandle; } }

	// Cause the queue to wake up the waiting thread. 
	public void Close()
	{
	    FWaitHandle.Set();
	}

	// Standard queue functions Enqueue and Dequeue follow. 
	public void Enqueue(ITEM item)
	{
	    lock (mQueue)
	    {
		mQueue.Enqueue(item);
	    }
	    FWaitHandle.Set();
	}

	// Fetch from the queue. In blocking mode this waits until an item is ready;
	//    otherwise the default value is returned when the queue is empty.
	public ITEM Dequeue()
	{
	    // A set event does not promise an item. After Close, or when another consumer took the
	    // item first, this returns default(ITEM) even in blocking mode.
	    if (IsBlocking) FWaitHandle.WaitOne();     // block until an item is ready. 
	    var item = default(ITEM);
	    lock (mQueue)
	    {
		if (mQueue.Count > 0)
		    item = mQueue.Dequeue();
		// The event stays set exactly while items remain. The last Dequeue therefore re-arms
		// blocking, and this also cancels a pending Close.
		if (mQueue.Count < 1) FWaitHandle.Reset();
	    }
	    return item;
	}

	// Get the count of items in the queue and manage the reset event.
	public int Count
	{
	    get
	    {
		int ret;
		lock (mQueue)
		{
		    // Reading Count on an empty queue also resets the event, which cancels a pending
		    // Close.
		    if (mQueue.Count < 1) FWaitHandle.Reset();
		    ret = mQueue.Count;
		}
		return ret;
	    }
	}

	// remove all content from our queue
	public void Clear()
	{
	    lock (mQueue)
	    {
		mQueue.Clear();
		FWaitHandle.Reset();
	    }
	}

	/// <summary>
	/// Remove selected items from the queue based on 
	/// supplied delegate/lambda expression.
	/// For example: Clear(a => a.age > 27) would remove
	/// all entries that had an age greater than 27. 
	/// If removalCriterion is null, then all entries
	/// are removed. 
	/// </summary>
	/// <param name="removalCriterion">delegate for removal criterion</param>
	public void Clear(Func<ITEM, bool> removalCriterion)
	{
	    lock (mQueue)
	    {
		// Neither branch resets the event. If every item is removed, the next blocking Dequeue
		// returns default at once and then resets it.
		if (removalCriterion == null)
		{
		    mQueue.Clear();
		    return;
		}

		var qtemp = new Queue<ITEM>();
		while (mQueue.Count > 0)
		{
		    var item = mQueue.Dequeue();
		    if (!removalCriterion(item))
			qtemp.Enqueue(item);
		}
		while (qtemp.Count > 0)
		{
		    mQueue.Enqueue(qtemp.Dequeue());
		}
	    }
	}
    }
}
