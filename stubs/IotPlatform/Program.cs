// Stand-in for Aliyun's IoT platform and the OPC UA gateway device behind it, neither of which can be
// reached here. Over HTTP, reached as the client's http_proxy, it takes the Pub action, checks the
// AccessKey and signature as stubs/aliyun-net-sdk-core makes them, and hands the message to the device.
// The device keeps item values by full node id and answers each read or write request; its answers
// go over amqps on localhost:5671 to every receiver attached at that time, which signed in with SASL
// PLAIN the way AliyunClient signs.
//
// Usage: mono IotPlatform.exe HTTP_PORT CERTIFICATE.pfx ACCESSKEYID:SECRET [ACCESSKEYID:SECRET ...]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Aliyun.Acs.Core;
using Amqp;
using Amqp.Framing;
using Amqp.Listener;
using Amqp.Sasl;
using Amqp.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IotPlatform
{
    static class Program
    {
        static readonly Dictionary<string, string> Keys = new Dictionary<string, string>();
        static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        static readonly List<ListenerLink> Receivers = new List<ListenerLink>();
        static long messageId;

        static void Main(string[] args)
        {
            foreach (string pair in args.Skip(2))
            {
                int colon = pair.IndexOf(':');
                Keys[pair.Substring(0, colon)] = pair.Substring(colon + 1);
            }

            var amqp = new ContainerHost(new List<Address> { new Address("amqps://localhost:5671") }, new X509Certificate2(args[1], ""));
            amqp.Listeners[0].SASL.EnableMechanism(new Symbol("PLAIN"), new AkSignProfile());
            amqp.RegisterLinkProcessor(new Subscriptions());
            amqp.Open();

            var http = new HttpListener();
            http.Prefixes.Add("http://*:" + args[0] + "/");
            http.Start();
            Console.WriteLine("IoT platform stand-in: HTTP on port " + args[0] + ", amqps on localhost:5671");
            while (true)
            {
                HttpListenerContext context = http.GetContext();
                try
                {
                    Pub(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.Abort();
                }
            }
        }

        static void Pub(HttpListenerContext context)
        {
            string raw = context.Request.RawUrl;
            var query = new Dictionary<string, string>();
            foreach (string pair in raw.Substring(raw.IndexOf('?') + 1).Split('&'))
            {
                int equals = pair.IndexOf('=');
                query[Uri.UnescapeDataString(pair.Substring(0, equals))] = Uri.UnescapeDataString(pair.Substring(equals + 1));
            }
            string requestId = Guid.NewGuid().ToString().ToUpperInvariant();
            string secret;
            if (!Keys.TryGetValue(query["AccessKeyId"], out secret))
            {
                Answer(context, 404, new JObject { ["Code"] = "InvalidAccessKeyId.NotFound", ["Message"] = "Specified access key is not found.", ["RequestId"] = requestId });
            }
            else if (query["Signature"] != DefaultAcsClient.Sign(context.Request.HttpMethod, query, secret))
            {
                Answer(context, 400, new JObject { ["Code"] = "SignatureDoesNotMatch", ["Message"] = "Specified signature is not matched with our calculation.", ["RequestId"] = requestId });
            }
            else if (query["Qos"] != "0" && query["Qos"] != "1")
            {
                Answer(context, 400, new JObject { ["Code"] = "InvalidParameter", ["Message"] = "Qos must be 0 or 1.", ["RequestId"] = requestId });
            }
            else
            {
                Answer(context, 200, new JObject { ["RequestId"] = requestId, ["Success"] = true, ["MessageId"] = Interlocked.Increment(ref messageId).ToString() });
                Device(query["TopicFullName"], Encoding.UTF8.GetString(Convert.FromBase64String(query["MessageContent"])));
            }
        }

        static void Answer(HttpListenerContext context, int status, JObject body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // The gateway device: stores items_write values, looks items_read up (absent: null), answers on
        // the c2d_response topic with the request's id and the items.
        static void Device(string topic, string content)
        {
            JObject request = JObject.Parse(content);
            string prefix = (string)request["node_prefix"];
            var payload = new JObject();
            var items = new JArray();
            if (topic.EndsWith("/opcua_write_value/c2d_request"))
            {
                payload["write_id"] = request["write_id"];
                foreach (JToken item in request["items_write"])
                {
                    Values[prefix + (string)item["name"]] = (string)item["value"];
                    items.Add(new JObject { ["name"] = item["name"], ["value"] = item["value"] });
                }
            }
            else if (topic.EndsWith("/opcua_read_value/c2d_request"))
            {
                payload["read_id"] = request["read_id"];
                foreach (JToken name in request["items_read"])
                {
                    string value;
                    Values.TryGetValue(prefix + (string)name, out value);
                    items.Add(new JObject { ["name"] = name, ["value"] = value });
                }
            }
            else
            {
                return;
            }
            payload["node_prefix"] = prefix;
            payload["items"] = items;
            Publish(topic.Replace("c2d_request", "c2d_response"), new JObject { ["payload"] = payload }.ToString(Formatting.None));
        }

        static void Publish(string topic, string body)
        {
            string id = Interlocked.Increment(ref messageId).ToString();
            ListenerLink[] links;
            lock (Receivers)
            {
                links = Receivers.ToArray();
            }
            // Every attached receiver gets each message, whatever consumer group its user name
            // gives. On Aliyun's platform, clients of one consumer group share the messages
            // instead.
            foreach (ListenerLink link in links)
            {
                var message = new Message { BodySection = new Data { Binary = Encoding.UTF8.GetBytes(body) }, ApplicationProperties = new ApplicationProperties() };
                message.ApplicationProperties["topic"] = topic;
                message.ApplicationProperties["messageId"] = id;
                try
                {
                    link.SendMessage(message);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    lock (Receivers)
                    {
                        Receivers.Remove(link);
                    }
                }
            }
        }

        class Subscriptions : ILinkProcessor
        {
            public void Process(AttachContext attachContext)
            {
                lock (Receivers)
                {
                    Receivers.Add(attachContext.Link);
                }
                attachContext.Complete(new Subscriber(), 0);
            }
        }

        class Subscriber : LinkEndpoint
        {
            public override void OnFlow(FlowContext flowContext)
            {
            }

            public override void OnDisposition(DispositionContext dispositionContext)
            {
                dispositionContext.Complete();
            }

            public override void OnLinkClosed(ListenerLink link, Error error)
            {
                lock (Receivers)
                {
                    Receivers.Remove(link);
                }
            }
        }

        // SASL PLAIN as AliyunClient signs it: the user name carries authId and timestamp, the password
        // is Base64(HMAC-SHA1(secret, "authId=...&timestamp=...")).
        class AkSignProfile : SaslProfile
        {
            public AkSignProfile() : base(new Symbol("PLAIN"))
            {
            }

            protected override DescribedList GetStartCommand(string hostname)
            {
                return null;
            }

            protected override ITransport UpgradeTransport(ITransport transport)
            {
                return transport;
            }

            protected override DescribedList OnCommand(DescribedList command)
            {
                string[] response = Encoding.UTF8.GetString(((SaslInit)command).InitialResponse).Split('\0');
                // Only authId and timestamp are used. A consumer group or instance id that does
                // not exist is not rejected here, as it would be on the platform.
                Dictionary<string, string> fields = response[1].Split('|')[1].Split(',')
                    .Select(field => field.Split('=')).ToDictionary(field => field[0], field => field[1]);
                string signed = "authId=" + fields["authId"] + "&timestamp=" + fields["timestamp"];
                string secret;
                bool known = Keys.TryGetValue(fields["authId"], out secret);
                using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secret ?? "")))
                {
                    bool signedRight = known && response[2] == Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(signed)));
                    return new SaslOutcome { Code = signedRight ? SaslCode.Ok : SaslCode.Auth };
                }
            }
        }
    }
}
