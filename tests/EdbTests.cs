/*
 * Tests the library's types: one queues a thread-pool read of an eight-byte temp file through
 * AdvScanThreadParam, then checks the done event, the bytes read and the stream's final position.
 * The others check that EdbException keeps its message and code, and that a new MsgParam starts
 * empty and not partial.
 */
#region USING DIRECTIVES

using System;
using System.IO;
using System.Threading;
using Xunit;

#endregion

namespace PrinoVex.Recovery.Edb
{
    /// <summary>
    /// One test a job of the library.
    /// </summary>
    public class EdbTests
    {
        [Fact]
        public void WorkerReadsItsRangeAndSetsDoneEvent()
        {
            string strPath = Path.GetTempFileName();
            File.WriteAllBytes(strPath, new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 });
            byte[] arrRead = new byte[4];
            using (FileStream objStream = File.OpenRead(strPath))
            {
                ManualResetEvent objDone = new ManualResetEvent(false);
                // Range 2-6 covers four bytes, matching the size of arrRead.
                AdvScanThreadParam objParam = new AdvScanThreadParam(2, 6, objStream, objDone);
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    objParam.FileStream.Seek(objParam.StartOffset, SeekOrigin.Begin);
                    objParam.FileStream.Read(arrRead, 0, (int)(objParam.EndOffset - objParam.StartOffset));
                    objParam.DoneEvent.Set();
                });
                // The five-second timeout fails the test instead of hanging if the worker never
                // sets the event.
                Assert.True(objDone.WaitOne(5000));
                Assert.Equal(new byte[] { 2, 3, 4, 5 }, arrRead);
                // Start offset 2 plus the 4 bytes read leaves the position at 6.
                Assert.Equal(6, objStream.Position);
            }
            File.Delete(strPath);
        }

        [Fact]
        public void EdbExceptionKeepsMessageAndCode()
        {
            EdbException objError = Assert.Throws<EdbException>(
                (Action)(() => { throw new EdbException(1022, "read failed"); }));
            Assert.Equal("read failed", objError.Message);
            Assert.Equal(1022u, objError.m_uintErrorCode);
        }

        [Fact]
        public void NewMsgParamIsEmptyAndNotPartial()
        {
            MsgParam objMsg = new MsgParam();
            // Summing both lengths checks that both strings are empty in one assertion.
            Assert.Equal(0, objMsg.strFrom.Length + objMsg.strSubject.Length);
            Assert.False(objMsg.boolIsPartial);
        }
    }
}
