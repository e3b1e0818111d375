/*
 * Decides whether a server can be reached: first an HTTP GET to the given IP and port, then a ping
 * of the IP if that fails. CheckServeStatus chains the two checks. Both checks catch every
 * exception and report it as false, so callers only ever get a yes or no.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace JalsaVel
{
    public class CheckNetStatus
    {
        /// <summary>
        /// Returns true only when a response arrives within the timeout and its ContentLength is
        /// not 0; an unknown length (-1) also counts as reachable. Error status codes make
        /// GetResponse throw WebException, which lands in the catch and gives false, as do DNS and
        /// timeout failures.
        /// </summary>
        public static bool InternetGetConnectedState(string IP, string Port)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create("http://" + IP + ":" + Port);
                req.Timeout = 5000; //在5秒网络没响应时，转为检测本地服务是否开启。
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                if (rsp.ContentLength != 0)
                {
                    rsp.Close();
                    return true;
                }
                else
                {
                    rsp.Close();
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Ping本地网络，判断是否开启局域网
        /// </summary>
        public bool MyPing(string IP)
        {
            bool reachable = true;
            Ping p = new Ping();
            try
            {
                PingReply reply = p.Send(IP);
                // Any status other than Success marks the host unreachable, and so does an
                // exception from Send; Dispose runs after the try/catch on both paths.
                if (reply.Status != IPStatus.Success)
                {
                    reachable = false;
                }
            }
            catch
            {
                reachable = false;
            }
            p.Dispose();
            return reachable;
        }

        /// <summary>
        /// 检查服务器是否可以访问
        /// </summary>
        /// <returns></returns>
        public bool CheckServeStatus(string IP, string Port)
        {
            // Ping is tried only when the HTTP check fails, so a host that answers ping but serves
            // nothing on Port still counts as reachable.
            bool unreachable = !InternetGetConnectedState(IP, Port);
            if (unreachable == false)
            {
                return true;
            }
            else
            {
                unreachable = !MyPing(IP);
                if (unreachable == false)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
