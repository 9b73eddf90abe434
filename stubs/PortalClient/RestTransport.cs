// Stand-in for the document portal's client library: the HTTP exchange behind every facade.
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OpenBeeApi.Common
{
    /// <summary>
    /// Sends one request to the portal as JSON and returns its JSON answer. An error answer becomes
    /// an ObException; a network failure stays the WebException HttpWebRequest throws.
    /// </summary>
    internal static class RestTransport
    {
        internal static JObject Send(ObWsRequest wsRequest, string method, string path, object body, ObResponse response)
        {
            var http = (HttpWebRequest)WebRequest.Create(wsRequest.BaseAddress + path);
            http.Method = method;
            http.Proxy = wsRequest.Proxy;
            http.KeepAlive = wsRequest.KeepAlive;
            http.Accept = "application/json";
            if (wsRequest.Timeout > 0)
            {
                http.Timeout = wsRequest.Timeout;
                http.ReadWriteTimeout = wsRequest.Timeout;
            }
            if (wsRequest.IgnoreCertificateErrors)
            {
                http.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            }
            if (wsRequest.UseApiKey && !string.IsNullOrEmpty(wsRequest.ApiKey))
            {
                http.Headers["X-Api-Key"] = wsRequest.ApiKey;
            }
            else
            {
                http.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(wsRequest.Login + ":" + wsRequest.Password));
            }
            if (body != null)
            {
                byte[] content = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                http.ContentType = "application/json; charset=utf-8";
                http.ContentLength = content.Length;
                using (Stream stream = http.GetRequestStream())
                {
                    stream.Write(content, 0, content.Length);
                }
            }
            try
            {
                using (var answer = (HttpWebResponse)http.GetResponse())
                {
                    response.StatusCode = (int)answer.StatusCode;
                    response.ContentLocation = answer.Headers[HttpResponseHeader.Location];
                    return ReadJson(answer);
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                JObject error;
                using (var answer = (HttpWebResponse)ex.Response)
                {
                    error = ReadJson(answer);
                }
                throw new ObException((string)error["code"], (string)error["message"]);
            }
        }

        /// <summary>
        /// The file's content in Base64, or null when no file is given.
        /// </summary>
        internal static string FileContent(string path)
        {
            return string.IsNullOrEmpty(path) ? null : Convert.ToBase64String(File.ReadAllBytes(path));
        }

        private static JObject ReadJson(HttpWebResponse answer)
        {
            using (var reader = new StreamReader(answer.GetResponseStream(), Encoding.UTF8))
            {
                string text = reader.ReadToEnd();
                return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
            }
        }
    }
}
