using System;
using System.Net.Sockets;

namespace AnyPlay
{
    /// <summary>
    /// Receive buffer for the client's framing (see MsgManager.FillMsgQueue): a 4-byte body length
    /// (the body only, not the header), a 4-byte message id, then the body, both numbers in
    /// BitConverter's machine byte order. ReadMsg takes what the socket has, keeps any partial
    /// frame for the next call, and hands each whole frame to the post function as (TEnum id, a
    /// fresh array holding exactly the body; empty for an empty body).
    /// </summary>
    public class ByteBuffer<TEnum>
    {
        public delegate void PostFuc(System.Enum eMsgId, byte[] btMsg);

        private const int HEAD_SIZE = 8;

        private PostFuc m_PostFuc;
        private byte[] m_btBuf = new byte[4096];
        private int m_nLength;

        public void SetPostFuc(PostFuc fuc)
        {
            m_PostFuc = fuc;
        }

        /// <summary>
        /// Reads the bytes the socket has ready (blocks for one read when none are), then posts
        /// every whole frame now buffered. A closed connection throws, for the caller's drop.
        /// </summary>
        public void ReadMsg(Socket socket)
        {
            int nWant = Math.Max(socket.Available, 1);
            if (m_btBuf.Length - m_nLength < nWant)
                Array.Resize(ref m_btBuf, Math.Max(m_btBuf.Length * 2, m_nLength + nWant));

            int nRead = socket.Receive(m_btBuf, m_nLength, m_btBuf.Length - m_nLength, SocketFlags.None);
            if (nRead <= 0)
                throw new SocketException((int)SocketError.ConnectionReset);
            m_nLength += nRead;

            int nPos = 0;
            while (m_nLength - nPos >= HEAD_SIZE)
            {
                int nBodyLen = BitConverter.ToInt32(m_btBuf, nPos);
                int nMsgId = BitConverter.ToInt32(m_btBuf, nPos + 4);
                if (m_nLength - nPos - HEAD_SIZE < nBodyLen)
                    break;

                byte[] btBody = new byte[nBodyLen];
                Array.Copy(m_btBuf, nPos + HEAD_SIZE, btBody, 0, nBodyLen);
                nPos += HEAD_SIZE + nBodyLen;

                if (m_PostFuc != null)
                    m_PostFuc((System.Enum)Enum.ToObject(typeof(TEnum), nMsgId), btBody);
            }

            if (nPos > 0)
            {
                Array.Copy(m_btBuf, nPos, m_btBuf, 0, m_nLength - nPos);
                m_nLength -= nPos;
            }
        }
    }
}
