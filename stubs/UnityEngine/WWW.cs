// Stand-in for UnityEngine.WWW: a real HTTP GET through System.Net.Http with its default proxy
// handling (http_proxy applies); yield it in a coroutine to wait until it is done.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		readonly Task download;

		public WWW(string url)
		{
			download = Download(url);
		}

		public bool isDone
		{
			get { return download.IsCompleted; }
		}

		public byte[] bytes { get; private set; }

		// Null on success; the failure's message for a failed request or a non-2xx answer.
		public string error { get; private set; }

		public string text
		{
			get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes); }
		}

		public Texture2D texture
		{
			get
			{
				Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				texture.LoadImage(bytes);
				return texture;
			}
		}

		// Releases the downloaded data.
		public void Dispose()
		{
			bytes = null;
		}

		async Task Download(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
