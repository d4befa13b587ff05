// Stand-in for Aliyun's aliyun-net-sdk-core, which no package registry here serves: only the members
// that Form_readwrite calls. It signs an RPC-style request (HMAC-SHA1, signature version 1.0) and sends
// it over plain HTTP with HttpWebRequest, so Mono's http_proxy can point it at the IoT platform
// stand-in in stubs/IotPlatform.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Http;
using Aliyun.Acs.Core.Profile;
using Newtonsoft.Json.Linq;

namespace Aliyun.Acs.Core.Profile
{
    public interface IClientProfile
    {
        string RegionId { get; }
        string AccessKeyId { get; }
        string AccessKeySecret { get; }
    }

    public class DefaultProfile : IClientProfile
    {
        public string RegionId { get; private set; }
        public string AccessKeyId { get; private set; }
        public string AccessKeySecret { get; private set; }

        public static IClientProfile GetProfile(string regionId, string accessKeyId, string secret)
        {
            return new DefaultProfile { RegionId = regionId, AccessKeyId = accessKeyId, AccessKeySecret = secret };
        }
    }
}

namespace Aliyun.Acs.Core.Http
{
    public enum MethodType
    {
        /// <summary>
        /// Only POST is defined here. The SDK's MethodType also has GET, PUT, DELETE and others.
        /// </summary>
        POST
    }
}

namespace Aliyun.Acs.Core.Exceptions
{
    public class ClientException : Exception
    {
        public ClientException(string errorCode, string errorMessage, string requestId = null)
            : base(errorCode + " : " + errorMessage + (requestId == null ? "" : " RequestId : " + requestId))
        {
        }
    }

    public class ServerException : ClientException
    {
        public ServerException(string errorCode, string errorMessage, string requestId)
            : base(errorCode, errorMessage, requestId)
        {
        }
    }
}

namespace Aliyun.Acs.Core
{
    public class CommonRequest
    {
        internal readonly Dictionary<string, string> QueryParameters = new Dictionary<string, string>();

        public MethodType Method { get; set; }
        public string Domain { get; set; }
        public string Version { get; set; }
        public string Action { get; set; }

        public void AddQueryParameters(string name, string value)
        {
            QueryParameters[name] = value;
        }
    }

    public class CommonResponse
    {
        public string Data { get; set; }
        public int HttpStatus { get; set; }
    }

    public class DefaultAcsClient
    {
        private readonly IClientProfile profile;

        public DefaultAcsClient(IClientProfile profile)
        {
            this.profile = profile;
        }

        public CommonResponse GetCommonResponse(CommonRequest request)
        {
            var parameters = new Dictionary<string, string>(request.QueryParameters);
            parameters["Format"] = "JSON";
            parameters["Version"] = request.Version;
            parameters["Action"] = request.Action;
            parameters["AccessKeyId"] = profile.AccessKeyId;
            parameters["RegionId"] = profile.RegionId;
            parameters["SignatureMethod"] = "HMAC-SHA1";
            parameters["SignatureVersion"] = "1.0";
            parameters["SignatureNonce"] = Guid.NewGuid().ToString();
            parameters["Timestamp"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            string method = request.Method.ToString();
            parameters["Signature"] = Sign(method, parameters, profile.AccessKeySecret);

            // Requests always go over plain http. The SDK's requests can also be set to https,
            // which this stub has no way to ask for.
            var http = (HttpWebRequest)WebRequest.Create("http://" + request.Domain + "/?" + CanonicalQuery(parameters));
            http.Method = method;
            http.ContentLength = 0;
            try
            {
                using (var response = (HttpWebResponse)http.GetResponse())
                {
                    return new CommonResponse { Data = ReadBody(response), HttpStatus = (int)response.StatusCode };
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                using (var response = (HttpWebResponse)ex.Response)
                {
                    int status = (int)response.StatusCode;
                    string body = ReadBody(response);
                    JObject error;
                    try { error = JObject.Parse(body); }
                    catch (Newtonsoft.Json.JsonException) { error = new JObject { ["Code"] = status.ToString(), ["Message"] = body }; }
                    if (status >= 500)
                    {
                        throw new ServerException((string)error["Code"], (string)error["Message"], (string)error["RequestId"]);
                    }
                    throw new ClientException((string)error["Code"], (string)error["Message"], (string)error["RequestId"]);
                }
            }
            catch (WebException ex)
            {
                throw new ClientException("SDK.ServerUnreachable", ex.Message);
            }
        }

        /// <summary>
        /// Base64(HMAC-SHA1(secret + "&amp;", METHOD&amp;%2F&amp;enc(canonical query))) over every parameter
        /// but Signature.
        /// </summary>
        public static string Sign(string method, IDictionary<string, string> parameters, string secret)
        {
            string stringToSign = method + "&" + Encode("/") + "&"
                + Encode(CanonicalQuery(parameters.Where(p => p.Key != "Signature")));
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secret + "&")))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(stringToSign)));
            }
        }

        private static string CanonicalQuery(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            return string.Join("&", parameters.OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => Encode(p.Key) + "=" + Encode(p.Value)));
        }

        // RFC 3986: every UTF-8 byte but A-Z a-z 0-9 - _ . ~ becomes %XX.
        private static string Encode(string value)
        {
            var encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? ""))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || "-_.~".IndexOf(c) >= 0)
                {
                    encoded.Append(c);
                }
                else
                {
                    encoded.Append('%').Append(b.ToString("X2"));
                }
            }
            return encoded.ToString();
        }

        private static string ReadBody(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
