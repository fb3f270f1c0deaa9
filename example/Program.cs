/*
 * Splits the file named by the first argument into two byte ranges at Length/2 and queues one
 * thread-pool worker per range. Each worker reads its range from the one shared stream and prints
 * how many newline bytes it holds. Main blocks on both done events before the stream is disposed.
 */
#region USING DIRECTIVES

using System;
using System.IO;
using System.Linq;
using System.Threading;

#endregion

namespace PrinoVex.Recovery.Edb
{
    /// <summary>
    /// The library's caller: two workers sharing one FileStream count the lines of FILE's halves.
    /// </summary>
    internal class Program
    {
        private static void Main(string[] p_strArgs)
        {
            using (FileStream objStream = File.OpenRead(p_strArgs[0]))
            {
                // For a length of 11 the bounds are 0, 5, 11, so the ranges are 0-5 and 5-11 and
                // any odd byte goes to the second half.
                long[] arrBounds = { 0, objStream.Length / 2, objStream.Length };
                ManualResetEvent[] arrDone = { new ManualResetEvent(false), new ManualResetEvent(false) };
                for (int intIndex = 0; intIndex < 2; intIndex++)
                {
                    ThreadPool.QueueUserWorkItem(Scan, new AdvScanThreadParam(arrBounds[intIndex],
                        arrBounds[intIndex + 1], objStream, arrDone[intIndex]));
                }
                // Without this wait the using block could dispose the stream while a worker is
                // still reading.
                WaitHandle.WaitAll(arrDone);
            }
        }

        private static void Scan(object p_objParam)
        {
            AdvScanThreadParam objParam = (AdvScanThreadParam)p_objParam;
            byte[] arrRange = new byte[objParam.EndOffset - objParam.StartOffset];
            // Seek and Read share one stream position, so both must run under one lock or the
            // other worker could move it in between.
            lock (objParam.FileStream)
            {
                objParam.FileStream.Seek(objParam.StartOffset, SeekOrigin.Begin);
                objParam.FileStream.Read(arrRange, 0, arrRange.Length);
            }
            Console.WriteLine("{0}-{1}: {2} lines", objParam.StartOffset, objParam.EndOffset,
                arrRange.Count(b => b == '\n'));
            objParam.DoneEvent.Set();
        }
    }
}
