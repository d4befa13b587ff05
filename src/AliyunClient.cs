/*
 * Opens an AMQP over TLS receiver that signs in to the IoT platform with an HMAC-SHA1 signed user
 * name and password, and hands each message it receives to the caller's handler. Connect chains
 * every request onto one task, so opens run one at a time on the thread pool. Each open closes the
 * connection that the open before it returned. Open builds the credentials, attaches a receiver
 * link and returns the connection for the next Connect to close.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Amqp;

namespace AliyunIOTClientdemo
{
    public delegate void ItemValueChangedHandler(ref TelemetryData DataRecord);

    //订阅收到的一条消息
    public class TelemetryData
    {
        public string Topic { get; set; }
        public string Messageid { get; set; }
        public string Body { get; set; }
    }

    /// <summary>
    /// Aliyun IoT AMQP server-side subscription: amqps to the host on port 5671, SASL PLAIN signed
    /// with the AccessKey (authMode=aksign, HMAC-SHA1).
    /// </summary>
    public class AliyunClient
    {
        // Each Connect runs after the one before it, off the UI thread, and closes its connection.
        private Task<Connection> connecting = Task.FromResult<Connection>(null);

        public void Connect(string host, string accessKey, string accessSecret, string consumerGroupId, string clientId, string iotInstanceId, ItemValueChangedHandler callback)
        {
            connecting = connecting.ContinueWith(previous =>
            {
                try
                {
                    // A failed open leaves a null result, so the next Connect opens without
                    // closing anything.
                    if (previous.Result != null)
                    {
                        previous.Result.Close();
                    }
                    return Open(host, accessKey, accessSecret, consumerGroupId, clientId, iotInstanceId, callback);
                }
                catch (Exception ex)
                {
                    // Failures are only logged, and the chain goes on with null, so a later
                    // Connect still runs.
                    Console.WriteLine(ex);
                    return null;
                }
            }, TaskScheduler.Default);
        }

        private static Connection Open(string host, string accessKey, string accessSecret, string consumerGroupId, string clientId, string iotInstanceId, ItemValueChangedHandler callback)
        {
            long timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // The same timestamp goes into the user name and into the signed text, so the server
            // can rebuild that text from the user name alone.
            string userName = clientId + "|authMode=aksign,signMethod=hmacsha1,consumerGroupId=" + consumerGroupId
                + ",iotInstanceId=" + iotInstanceId + ",authId=" + accessKey + ",timestamp=" + timestamp + "|";
            string password;
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(accessSecret)))
            {
                password = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes("authId=" + accessKey + "&timestamp=" + timestamp)));
            }

            var connection = new Connection(new Address(host, 5671, userName, password, "/", "amqps"));
            var receiver = new ReceiverLink(new Session(connection), "receiver-" + Guid.NewGuid(), "default");
            // A credit of 20 lets up to 20 messages be outstanding at once. A message is accepted
            // only after the callback returns, so a throwing callback leaves it unsettled.
            receiver.Start(20, (link, message) =>
            {
                var data = new TelemetryData
                {
                    Topic = (string)message.ApplicationProperties["topic"],
                    Messageid = (string)message.ApplicationProperties["messageId"],
                    Body = Encoding.UTF8.GetString((byte[])message.Body)
                };
                callback(ref data);
                link.Accept(message);
            });
            return connection;
        }
    }
}
