// Stand-in for the porting framework's HTTP client: a real, synchronous request through System.Net.Http.
using System.IO;
using System.Net.Http;

namespace bririlin.unity.io{
	public static class Http{
		private static readonly HttpClient client_ = new HttpClient();

		/// <summary>
		/// POSTs body when it is given, GETs otherwise, and returns the response body. Failures
		/// (a refused connection, an error status) throw to the caller. The only caller passes
		/// false for the flag, whose meaning is not known, so it is not used.
		/// </summary>
		public static byte[] Connect(string url, byte[] body, bool flag){
			HttpRequestMessage req = new HttpRequestMessage(body != null ? HttpMethod.Post : HttpMethod.Get, url);
			if(body != null){
				req.Content = new ByteArrayContent(body);
			}
			using(HttpResponseMessage res = client_.Send(req)){
				res.EnsureSuccessStatusCode();
				MemoryStream ms = new MemoryStream();
				res.Content.ReadAsStream().CopyTo(ms);
				return ms.ToArray();
			}
		}
	}
}
