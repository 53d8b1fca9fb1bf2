// Stand-in for the Unity engine (UnityEngine core): textures with a size only; EncodeToPNG writes a real blank PNG.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public sealed class Texture2D : Texture
	{
		readonly TextureFormat format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
		}

		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToPNG() => Png.Encode(width, height, format == TextureFormat.RGB24 ? 3 : 4);
	}

	static class Png
	{
		static readonly byte[] signature = { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A };
		static uint[] crcTable;

		internal static byte[] Encode(int width, int height, int bytesPerPixel)
		{
			var png = new MemoryStream();
			png.Write(signature);
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(0), width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = (byte)(bytesPerPixel == 3 ? 2 : 6);
			Chunk(png, "IHDR", header);
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + width * bytesPerPixel];
				for (int y = 0; y < height; y++) z.Write(row);
			}
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		internal static bool Size(byte[] file, out int width, out int height)
		{
			bool ok = file != null && file.Length >= 24 && file.AsSpan(0, 8).SequenceEqual(signature);
			width = ok ? BinaryPrimitives.ReadInt32BigEndian(file.AsSpan(16)) : 0;
			height = ok ? BinaryPrimitives.ReadInt32BigEndian(file.AsSpan(20)) : 0;
			return ok;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var chunk = new byte[12 + data.Length];
			BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
			data.CopyTo(chunk, 8);
			BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(8 + data.Length), Crc(chunk.AsSpan(4, 4 + data.Length)));
			s.Write(chunk);
		}

		static uint Crc(ReadOnlySpan<byte> bytes)
		{
			if (crcTable == null)
			{
				crcTable = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
					crcTable[n] = c;
				}
			}
			uint crc = 0xFFFFFFFF;
			foreach (var b in bytes) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFF;
		}
	}
}
