/*
 * Uploads firmware by POST, then asks the device through prg_upload.cgi to apply it, polling once
 * a second up to 25 more times while the reply is "BUSY". After an "OK" reply it calls reset.cgi,
 * repeating every two seconds while the reply starts with "<!--NG-->", for at most 30 tries. Each
 * repeated GET runs on a new thread that is joined at once, so the call stays blocking.
 */
using System;
using System.Linq;
using System.Threading;

using MySocket;

namespace N8000
{
    public class FirmwareUpload : HTTPSocket
    {
        public FirmwareUpload(string ipaddress, int port, string url) : base(ipaddress, port, url)
        {
        }

        public FirmwareUpload(int id, string ipaddress, int port, string url) : base(id, ipaddress, port, url)
        {
        }

        /// <summary>
        /// ファームウェアアップロードを開始する
        /// </summary>
        public void UploadStart()
        {
            this.Post();

            // 受信機内アップロード開始
            this.ChangeTargetURL("prg_upload.cgi?access=APP");
            this.SetTimeoutTime(1000);
            this.Get();

            // アップロード中の場合は25回まで応答を試みる
            if(this.m_receiveString == "BUSY")
            {
                for(int i = 0;this.m_receiveString == "BUSY" && i < 25;i++)
                {
                    Thread.Sleep(1000);
                    Thread th = new Thread(new ThreadStart(this.Get));
                    th.Start();
                    th.Join();
                }
            }


            if(this.m_receiveString == "OK")
            {
                // ファン停止等による再起動待ち
                Thread.Sleep(1000);

                // アップロード終了
                this.ChangeTargetURL("reset.cgi?access=APP");

                // The first GET is always sent; later ones are sent only while the NG marker
                // persists.
                for (int i = 0; i==0 || (this.m_receiveString.StartsWith("<!--NG-->")) && i < 30; i++)     //アップデートモードのとき = LANは起動してる
                {
                    Thread.Sleep(2000);
                    Thread th = new Thread(new ThreadStart(this.Get));
                    th.Start();
                    th.Join();
                }
            }
        }
    }
}
