// Stand-in for the Unity engine (UnityEngine core): WWW downloads (file:// from disk, http(s) via HttpClient) and AssetBundle.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> load;
		AssetBundle bundle;

		public WWW(string url)
		{
			try
			{
				load = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)
					? Task.FromResult(File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7))))
					: client.GetByteArrayAsync(url);
			}
			catch (Exception e)
			{
				load = Task.FromException<byte[]>(e);
			}
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);

		public bool isDone => load.IsCompleted;
		public float progress => isDone ? 1 : 0;
		public string error => load.IsFaulted ? load.Exception.InnerException.Message : load.IsCanceled ? "Request timeout" : null;
		public AssetBundle assetBundle => isDone && error == null ? bundle ??= new AssetBundle() : null;

		public void LoadImageIntoTexture(Texture2D tex)
		{
			bool png = Png.Size(isDone && error == null ? load.Result : null, out int w, out int h);
			tex.width = png ? w : 8;
			tex.height = png ? h : 8;
		}
	}

	public sealed class AssetBundle : Object
	{
		internal AssetBundle() { }
		public Object Load(string name, Type type) => type == typeof(Texture2D) ? new Texture2D(2, 2) { name = name } : null;
	}
}
