using System.Net.Sockets;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// A socket and the receive buffer that is reused for every receive on it.
    /// </summary>
    public class SockState
    {
        private Socket m_sock;
        private byte[] m_buffer;

        public SockState(Socket sock, int bufferSize)
        {
            m_sock = sock;
            m_buffer = new byte[bufferSize];
        }

        public Socket GetSocket()
        {
            return m_sock;
        }

        public byte[] GetBuffer()
        {
            return m_buffer;
        }

        public int GetBufferSize()
        {
            return m_buffer.Length;
        }
    }
}
