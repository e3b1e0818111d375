using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace JalsaVel
{
    /// <summary>
    /// Options for WebRequest: bPost picks the method, pPostData is the body and uiPostLen is sent
    /// as Content-Length and decides how the body goes out.
    /// </summary>
    public class RequestParam
    {
        public bool bPost;
        public string pPostData;
        public int uiPostLen;
        public string pReferer;
        public string pAttachHeader;
        public bool bBlock;
        public int uiTimeout;
    }

    public class SocketHttpPost
    {
        /// <summary>
        /// Tries the resolved addresses in order and returns the first socket that ends up
        /// connected, or null when the address list yields none.
        /// </summary>
        private static Socket ConnectSocket(string server, int port)
        {
            Socket s = null;
            IPHostEntry hostEntry = null;

            // Get host related information.
            hostEntry = Dns.GetHostEntry(server);

            // Loop through the AddressList to obtain the supported AddressFamily. This is to avoid 
            // an exception that occurs when the host IP Address is not compatible with the address family 
            // (typical in the IPv6 case). 
            foreach (IPAddress address in hostEntry.AddressList)
            {
                IPEndPoint ipe = new IPEndPoint(address, port);
                Socket tempSocket =
                    new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                tempSocket.Connect(ipe);

                if (tempSocket.Connected)
                {
                    s = tempSocket;
                    break;
                }
                else
                {
                    continue;
                }
            }

            return s;
        }

        /// <summary>
        /// Expects {host, port}: a literal IP address, or a host name connected at its first
        /// address. Only socket errors, an unknown name among them, yield null.
        /// </summary>
        public static Socket ConnectSocket(string[] IPPort)
        {
            Socket s = null;
            try
            {
                //先链接到HOST
                IPEndPoint ipe = new IPEndPoint(Dns.GetHostAddresses(IPPort[0])[0], Convert.ToInt32(IPPort[1]));
                Socket Host = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                Host.Connect(ipe);
                if (Host.Connected)
                {
                    s = Host;
                }
            }
            catch (SocketException)
            {
                return s;
            }

            return s;
        }

        // This method requests the home page content for the specified server.
        public static string WebRequest(string strURL, RequestParam pRP)
        {
            int port = 80;
            String host = "";
            String path = "";

            // parse the URL
            if (string.Compare(strURL.Substring(0, 7), "http://") != 0)
            {
                return "WebRequest parse url error, need http://\n";
            }

            int index1 = strURL.IndexOf(':', 8);
            int index2 = strURL.IndexOf('/', 8);
            if (index1 == -1 && index2 == -1)
            {
                host = strURL.Substring(7);
                path = "/";
            }
            else if (index2 != -1)
            {
                // A ':' after the first '/' belongs to the path, so the host ends at the '/' and
                // the port stays 80.
                if (index1 != -1 && index2 > index1)
                {
                    host = strURL.Substring(7, index1 - 7);
                    port = Convert.ToInt32(strURL.Substring(index1 + 1, index2 - 1 - index1));
                }
                else
                {
                    host = strURL.Substring(7, index2 - 7);
                }

                path = strURL.Substring(index2);
            }
            else if (index1 != -1)
            {
                host = strURL.Substring(7, index1 - 7);
                port = Convert.ToInt32(strURL.Substring(index1 + 1));
                path = "/";
            }

            bool bChunk = false;
            // build the GET request
            string strGet;
            if (pRP != null)
            {
                // post mode
                if (pRP.bPost)
                    strGet = "POST ";
                else
                    strGet = "GET ";

                strGet += path;
                strGet += " HTTP/1.1\r\n";
                strGet += "host:";
                strGet += host;
                strGet += "\r\nUser-Agent:Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)\r\n";
                strGet += "Content-Type:application/x-www-form-urlencoded\r\n";
                strGet += "Accept:text/html,application/xhtml+xml,*/*\r\nConnection:close\r\n";
                // Content-Length is taken from uiPostLen as given, not from the body text.
                String contentLengthHeader = String.Format("Content-Length:{0}\r\n\r\n", pRP.uiPostLen);
                strGet += contentLengthHeader;
                // A body longer than uiPostLen is appended right after the headers; otherwise it
                // is flagged to be sent on its own after them, so "a=1" with uiPostLen 3 goes out
                // separately.
                if (pRP.pPostData.Length != 0)
                {
                    if (pRP.pPostData.Length > pRP.uiPostLen)
                    {
                        strGet += pRP.pPostData;
                    }
                    else
                    {
                        bChunk = true;
                    }
                }
            }
            else
            {
                // get mode
                strGet = "GET ";
                strGet += path;
                strGet += " HTTP/1.1\r\n";
                strGet += "host:";
                strGet += host;
                strGet += "\r\nUser-Agent:Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)\r\n";
                strGet += "Content-Type:application/x-www-form-urlencoded\r\n";
                strGet += "Accept:text/html,application/xhtml+xml,*/*\r\nConnection:close\r\n\r\n";
            }

            // nGetSize is the header text's character count; sendBuf holds it encoded with
            // Encoding.Default.
            Int32 nGetSize = strGet.Length, nGetSend = 0;
            byte[] sendBuf = Encoding.Default.GetBytes(strGet);

            // The host text is an IP address or a host name.
            Socket s = ConnectSocket(new string[]{ host , port.ToString()});
            if (s == null)
                return "Connection failed";

            // Send request to the server.
            try
            {
                // nGetSend adds what each Send reports, and the loop ends once the total reaches
                // nGetSize.
                do
                {
                    Int32 iRet = s.Send(sendBuf, sendBuf.Length, SocketFlags.None);
                    nGetSend += iRet;

                } while (nGetSend < nGetSize);
            }
            catch (SocketException SockEx)
            {
                System.Console.WriteLine("{0} Error code: {1}.", SockEx.Message,
            SockEx.ErrorCode);
                return SockEx.Message + ":" + SockEx.ErrorCode;
            }

            // 分块上传
            if (bChunk && pRP != null && pRP.pPostData.Length != 0 && pRP.uiPostLen != 0)
            {
                // The body's own loop re-encodes pPostData with Encoding.Default and sends it
                // until the reported total reaches uiPostLen.
                nGetSend = 0;
                try
                {
                    do
                    {
                        sendBuf = Encoding.Default.GetBytes(pRP.pPostData);
                        Int32 iRet = s.Send(sendBuf, sendBuf.Length, SocketFlags.None);
                        nGetSend += iRet;
                    } while (nGetSend < pRP.uiPostLen);
                }
                catch (SocketException SockEx)
                {
                    System.Console.WriteLine("{0} Error code: {1}.", SockEx.Message,
                      SockEx.ErrorCode);
                    return SockEx.Message + ":" + SockEx.ErrorCode;
                }
            }


            int bytes = 0;
            var page = new List<byte>();
            // The returned text always starts with this line, before the raw response.
            String strAll = "Default HTML page on " + host + ":\r\n";
            byte[] buf = new byte[4096];

            // Receive the page
            try
            {
                // Receive returns 0 when the server closes the socket, which the Connection:close
                // header requests; each chunk read is copied into page.
                do
                {
                    bytes = s.Receive(buf, buf.Length, SocketFlags.None);
                    byte[] tmp = new Byte[bytes];
                    Array.Copy(buf, 0, tmp, 0, bytes);
                    page.AddRange(tmp);
                    buf = null;
                    buf = new byte[4096];
                } while (bytes > 0);

            }
            catch (SocketException SockEx)
            {
                System.Console.WriteLine("{0} Error code: {1}.", SockEx.Message,
                    SockEx.ErrorCode);
                return SockEx.Message + ":" + SockEx.ErrorCode;
            }

            var txt = page.ToArray();
            // The whole response, status line and headers included, is decoded as UTF-8 with no
            // HTTP parsing.
            strAll += Encoding.UTF8.GetString(txt, 0, txt.Length);
            return strAll;
        }
    }
}
