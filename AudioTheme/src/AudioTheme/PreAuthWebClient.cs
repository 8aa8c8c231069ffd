using System;
using System.Net;

namespace AudioTheme {
    /// <summary>
    /// A WebClient that sends its Credentials with the first request, without waiting for the
    /// server to ask, and passes AllowStreamBuffering on to each request.
    /// </summary>
    public class PreAuthWebClient : WebClient {
        public bool AllowStreamBuffering { get; set; }

        protected override WebRequest GetWebRequest(Uri address) {
            var request = base.GetWebRequest(address);
            var http = request as HttpWebRequest;
            if (http != null) {
                http.AllowWriteStreamBuffering = AllowStreamBuffering;
                var credential = Credentials as NetworkCredential;
                if (credential != null)
                    http.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(credential.UserName + ":" + credential.Password));
            }
            return request;
        }
    }
}
