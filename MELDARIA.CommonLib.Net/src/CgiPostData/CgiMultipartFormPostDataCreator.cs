/*
 * Builds a multipart/form-data request body from converters added one at a time, and supplies the
 * matching Content-Type header value. The boundary is fixed when the object is built. GetPostData
 * writes a delimiter line before each part, lets the part's converter append its own data, adds
 * the closing delimiter and returns the bytes. It then clears the parts, so a second call without
 * new AddPostData calls returns null.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net.CgiPostData
{
    public class CgiMultipartFormPostDataCreator : ICgiPostDataCreator
    {
        private ObservableCollection<ICgiMultipartFormPostDataConverter> _sendData;
        private string _boundary;

        public CgiMultipartFormPostDataCreator()
        {
            _sendData = new ObservableCollection<ICgiMultipartFormPostDataConverter>();
            // With a TickCount of 12345 the boundary is "--12345", each part starts with
            // "----12345\r\n", the body ends with "----12345--\r\n", and the header reads
            // "boundary=--12345".
            _boundary = "--" + Environment.TickCount.ToString();
        }

        public void AddPostData(ICgiMultipartFormPostDataConverter data)
        {
            _sendData.Add(data);
        }

        private string GetBoundary()
        {
            return _boundary;
        }

        public byte[] GetPostData()
        {
            if (_sendData.Count > 0)
            {
                byte[] buf;
                byte[] keydata;
                MemoryStream boundarydata = new MemoryStream();
                string boundaryHeader = "--" + GetBoundary() + "\r\n";
                foreach (ICgiMultipartFormPostDataConverter d in _sendData)
                {
                    keydata = Encoding.UTF8.GetBytes(boundaryHeader);
                    boundarydata.Write(keydata, 0, keydata.Length);
                    // The converter may return a different stream, and writing continues in
                    // whichever stream it returns.
                    boundarydata = d.AddData(boundarydata);
                }
                // buf stays null only when the stream the converters leave behind is empty.
                if (boundarydata.Length > 0)
                {
                    keydata = Encoding.UTF8.GetBytes("--" + GetBoundary() + "--\r\n");
                    boundarydata.Write(keydata, 0, keydata.Length);
                    buf = new byte[boundarydata.Length];
                    // The stream position is at its end after writing, so it is rewound before the
                    // whole body is copied out.
                    boundarydata.Seek(0, SeekOrigin.Begin);
                    boundarydata.Read(buf, 0, (int)boundarydata.Length);
                }
                else
                {
                    buf = null;
                }
                boundarydata.Close();
                // Parts are consumed here, so the next body starts empty.
                _sendData.Clear();
                if (buf != null)
                {
                    return buf;
                }
            }
            return null;
        }

        /// <summary>
        /// The boundary here has no extra dashes; the body's delimiter lines put "--" in front of
        /// it.
        /// </summary>
        public string GetContentType()
        {
            return "multipart/form-data; boundary=" + GetBoundary();
        }
    }
}
