/*
 * Listens for UDP datagrams on port 44333 on all local addresses and appends each one to the
 * static Log string, decoded as ASCII and followed by a newline. StartListening creates the client
 * once and starts an asynchronous receive. ReceiveCallback ends that receive, records the text and
 * starts the next one, so listening continues from packet to packet.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;

namespace MikroCAD
{
    public class VisionkitLogger
    {
        static UdpClient udpClient = null;
        static IPEndPoint endPoint = null;
        static IAsyncResult ia = null;

        public static string Log
        {
            get;
            internal set;
        }
        static string nl = Environment.NewLine;

        /// <summary>
        /// UDP上のログパケットをListenし始めます
        /// </summary>
        public static void StartListening()
        {
            // Does nothing in the designer, so no socket is opened there.
            if (Common.CommonTools.isInDesignMode) return;
            try
            {
                if (endPoint == null || udpClient == null)
                {
                    // ログ受信用コンポーネントを(再)初期化
                    endPoint = new IPEndPoint(IPAddress.Any, 44333);
                    // Binding throws if the port is already in use; the exception text is then
                    // appended to Log instead.
                    udpClient = new UdpClient(endPoint);
                }
                // 非同期でListen開始
                ia = udpClient.BeginReceive(ReceiveCallback, udpClient);
            }
            catch (Exception e)
            {
                // エラーログを表示
                Log += "Could not establish log connection." + nl;
                Log += "Reason:" + e.Message;
            }
        }

        /// <summary>
        /// UDP上のログパケットを受信した際にコールバック
        /// </summary>
        /// <param name="ar"></param>
        public static void ReceiveCallback(IAsyncResult ar)
        {
            // パケットとリモートホストのエンドポイントを取得
            byte[] data = udpClient.EndReceive(ar, ref endPoint);
            // 受信したデータを文字列に変換
            string receivedMessage = Encoding.ASCII.GetString(data);
            // ログに表示
            Log += receivedMessage + nl;
            // 受信完了なら再度ListenしてUDP Logサーバとしての役割を維持
            if (ar.IsCompleted) ar = udpClient.BeginReceive(ReceiveCallback, udpClient);

        }
    }

}
