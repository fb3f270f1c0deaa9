/*
 * Defines three small data types: a parameter bundle that pairs a start and end offset in an open
 * file stream with an event for signalling completion, a record of a message's sender, subject and
 * partial flag, and an exception carrying a numeric error code alongside its message.
 */
#region USING DIRECTIVES

using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Microsoft.Win32;

#endregion

namespace PrinoVex.Recovery.Edb
{
    public class AdvScanThreadParam
    {
        public long m_lngStartOffset;
        public long m_lngEndOffset;
        public FileStream m_fileStream;
        /// <summary>
        /// A ManualResetEvent stays signalled after Set until Reset, so every thread waiting on it
        /// is released.
        /// </summary>
        public ManualResetEvent m_objDonEvent;

        public AdvScanThreadParam(long p_lngStartOffset, long p_lngEndOffset, FileStream p_fileStream, 
            ManualResetEvent p_objDoneEvent)
        {
            m_lngStartOffset = p_lngStartOffset;
            m_lngEndOffset = p_lngEndOffset;
            m_fileStream = p_fileStream;
            m_objDonEvent = p_objDoneEvent;
        }

        /// <summary>
        /// The properties are read-only, but the public fields behind them can still be written
        /// directly.
        /// </summary>
        public long StartOffset
        {
            get { return m_lngStartOffset; }
        }

        public long EndOffset
        {
            get { return m_lngEndOffset; }
        }

        public FileStream FileStream
        {
            get { return m_fileStream; }
        }

        public ManualResetEvent DoneEvent
        {
            get { return m_objDonEvent; }
        }
    }

    internal class MsgParam
    {
        internal string strFrom;
        internal bool boolIsPartial;
        internal string strSubject;

        /// <summary>
        /// Starts the strings as empty rather than null.
        /// </summary>
        internal MsgParam()
        {
            strFrom = "";
            strSubject = "";
            boolIsPartial = false;
        }
    }

    internal class EdbException : Exception
    {
        internal uint m_uintErrorCode;
        internal string m_strErrorMsg;

        /// <summary>
        /// The message goes both to the base Exception, where it becomes Message, and to
        /// m_strErrorMsg.
        /// </summary>
        public EdbException(uint p_uintErrorCode, string p_strErrorMsg) : base(p_strErrorMsg)
        {
            m_uintErrorCode = p_uintErrorCode;
            m_strErrorMsg = p_strErrorMsg;
        }
    }
}
