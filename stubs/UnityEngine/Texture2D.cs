// Stand-in for UnityEngine.Texture2D: keeps the PNG bytes it is given; LoadImage reads the width and
// height from the PNG header and EncodeToPNG gives the bytes back. No pixels are decoded.
using System;
using System.Buffers.Binary;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		static readonly byte[] pngSignature = { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A };
		byte[] png = new byte[0];

		public int width { get; private set; }
		public int height { get; private set; }
		public FilterMode filterMode { get; set; }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || !data.AsSpan(0, 8).SequenceEqual(pngSignature))
				return false;
			png = data;
			width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
			height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
			return true;
		}

		public byte[] EncodeToPNG()
		{
			return png;
		}
	}
}
