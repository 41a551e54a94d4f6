/*
 * Writes one file field of a multipart form into a MemoryStream that the caller supplies, and
 * returns that stream, or null on failure. AddData lets the base class write to the stream first.
 * It then appends the field's header text, the file's bytes and a closing CRLF. If the file is
 * empty, nothing is added after the base output. Getdata and GetFileData build the header text
 * from the field name and from the file's name and content type.
 */
using System;
using System.Text;
using System.IO;

namespace MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter
{
    /// <summary>
    /// 把檔案轉成 Multipart Form Data 
    /// </summary>
    public class CgiFileToMultiPartForm : AbstractCgiMultipartForm
    {
        private const string ContentType = "Content-Type: ";
        private FileData _value;
        private Encoding _encode;

        /// <summary>
        /// 建構
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public CgiFileToMultiPartForm(string name, FileData value)
        {
            this._name = name;
            this._value = value;
            this._encode = Encoding.UTF8;
        }

        /// <summary>
        /// 建構
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public CgiFileToMultiPartForm(string name, FileData value, Encoding encode)
        {
            this._name = name;
            this._value = value;
            this._encode = encode;
        }

        /// <summary>
        /// 取得檔案中 檔案資料
        /// </summary>
        /// <returns></returns>
        private string GetFileData()
        {
            // Stays null when FileName is null or empty, and then Getdata leaves out both the
            // filename and the Content-Type parts.
            string fileInfo = null;
            if (!string.IsNullOrEmpty(this._value.FileName))
            {
                fileInfo = "filename=\"" + this._value.FileName + "\"\r\n";
                // The content type is written without quotes.
                fileInfo += ContentType + this._value.ContentType;
            }
            return fileInfo;
        }

        /// <summary>
        /// 取得資料部分
        /// </summary>
        /// <returns></returns>
        private string Getdata()
        {
            // Example: with name "upload", file name "a.txt" and content type "text/plain", the
            // result is name="upload"; filename="a.txt", then a CRLF, then Content-Type:
            // text/plain, then a blank line. Without a file name it is only name="upload" followed
            // by the blank line.
            string data = "name=\"" + this._name + "\"";
            string fileData = this.GetFileData();
            if (!string.IsNullOrEmpty(fileData))
            {
                data += "; ";
                data += fileData;
            }

            data += "\r\n\r\n";
            return data;
        }

        /// <summary>
        /// 加入
        /// </summary>
        /// <param name="data"></param>
        public override MemoryStream AddData(MemoryStream data)
        {
            try
            {
                MemoryStream file = this._value.File;
                data = base.AddData(data);
                if (file.Length > 0)
                {
                    Byte[] fileBuffer = new Byte[file.Length];
                    // The file is read from position 0 in one piece, so wherever the caller left
                    // the stream's position does not matter; the length is cast to int for Read.
                    file.Seek(0, SeekOrigin.Begin);
                    file.Read(fileBuffer, 0, (int)file.Length);
                    // The header text is always encoded as UTF-8 here, whichever Encoding the
                    // constructor received.
                    Byte[] textBuffer = Encoding.UTF8.GetBytes(this.Getdata());
                    data.Write(textBuffer, 0, textBuffer.Length);
                    data.Write(fileBuffer, 0, fileBuffer.Length);
                    Byte[] tempBuffer = Encoding.UTF8.GetBytes("\r\n");
                    data.Write(tempBuffer, 0, tempBuffer.Length);
                }
            }
            catch (Exception)
            {
                // On any failure the target stream is closed and null is returned, so a caller
                // must check for null rather than keep using the stream it passed in.
                if (data != null)
                    data.Close();
                return null;
            }

            return data;
        }
    }
}
