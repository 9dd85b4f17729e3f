/*
 * Base response carrying the status and raw JSON, set after parsing.
 */
using System.Net;

namespace TelteVel.HttpClient
{
    public class LJHttpResponse
    {
        public HttpStatusCode StatusCode { get; set; }

        public string RawJsonString { get; set; }

    }
}
