using System;
using System.IO;
using System.Resources;

// Writes <dir>/SymeZa.LanreVanDesign.GridEditorForm.resources and ...GridColumnsPageControl.resources:
// each holds "list1.ImageStream", a serialized System.Windows.Forms.ImageListStreamer of four 25x25
// images (move up, move down, delete, new) on the forms' transparent colour. The streamer's data is
// the image-list stream the Windows Forms reader takes: "MSFt", then (count, byte) runs of the
// header, the 24-bit image strip and its 1-bit mask (set where transparent), as bitmap files.
static class Program
{
	const int Size = 25, Count = 4;

	static int Main(string[] args)
	{
		byte[] streamer = Streamer(Compress(ImageListData()));
		foreach (string form in new[] { "GridEditorForm", "GridColumnsPageControl" })
		{
			using (ResourceWriter writer = new ResourceWriter(Path.Combine(args[0], "SymeZa.LanreVanDesign." + form + ".resources")))
			{
				writer.AddResourceData("list1.ImageStream", "System.Windows.Forms.ImageListStreamer, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", streamer);
			}
		}
		return 0;
	}

	// Whether pixel (x, y) of image i is drawn: an up arrow, a down arrow, a cross, a plus.
	static bool Ink(int i, int x, int y)
	{
		int dx = Math.Abs(x - 12);
		switch (i)
		{
			case 0: return y >= 6 && y <= 18 && (y <= 12 ? dx <= y - 6 : dx <= 2);
			case 1: return y >= 6 && y <= 18 && (y >= 12 ? dx <= 18 - y : dx <= 2);
			case 2: return x >= 6 && x <= 18 && (Math.Abs(x - y) <= 1 || Math.Abs(x + y - 24) <= 1);
			default: return (dx <= 1 && y >= 6 && y <= 18) || (Math.Abs(y - 12) <= 1 && x >= 6 && x <= 18);
		}
	}

	static byte[] ImageListData()
	{
		MemoryStream data = new MemoryStream();
		BinaryWriter w = new BinaryWriter(data);
		w.Write((ushort)0x4C49);             // "IL"
		w.Write((ushort)0x101);              // version
		w.Write((short)Count);               // images
		w.Write((short)Count);               // room for images
		w.Write((short)4);                   // grow by / images per row
		w.Write((short)Size);
		w.Write((short)Size);
		w.Write(-1);                         // no background colour
		w.Write((ushort)0x19);               // 24-bit colour, with mask
		for (int i = 0; i < 4; i++)
		{
			w.Write((short)-1);              // no overlays
		}
		WriteBitmap(w, 24, (x, y) => Ink(x / Size, x % Size, y) ? 0 : 0xD4D0C8);
		WriteBitmap(w, 1, (x, y) => Ink(x / Size, x % Size, y) ? 0 : 1);
		return data.ToArray();
	}

	// A bitmap file of the strip (Count images side by side), bottom row first. Its file size field
	// counts the headers and palette, the image size field the pixel rows.
	static void WriteBitmap(BinaryWriter w, int bits, Func<int, int, int> pixel)
	{
		int width = Size * Count, stride = (width * bits + 31) / 32 * 4, palette = bits == 1 ? 8 : 0;
		w.Write((byte)'B');
		w.Write((byte)'M');
		w.Write(14 + 40 + palette);
		w.Write(0);
		w.Write(14 + 40 + palette);
		w.Write(40);
		w.Write(width);
		w.Write(Size);
		w.Write((short)1);
		w.Write((short)bits);
		w.Write(0);
		w.Write(stride * Size);
		w.Write(0);
		w.Write(0);
		w.Write(palette / 4);
		w.Write(0);
		if (bits == 1)
		{
			w.Write(0);
			w.Write(0xFFFFFF);
		}
		for (int y = Size - 1; y >= 0; y--)
		{
			byte[] row = new byte[stride];
			for (int x = 0; x < width; x++)
			{
				int value = pixel(x, y);
				if (bits == 1)
				{
					row[x / 8] |= (byte)(value << (7 - x % 8));
				}
				else
				{
					row[x * 3] = (byte)value;
					row[x * 3 + 1] = (byte)(value >> 8);
					row[x * 3 + 2] = (byte)(value >> 16);
				}
			}
			w.Write(row);
		}
	}

	static byte[] Compress(byte[] data)
	{
		MemoryStream packed = new MemoryStream();
		packed.Write(new byte[] { (byte)'M', (byte)'S', (byte)'F', (byte)'t' }, 0, 4);
		for (int i = 0; i < data.Length; )
		{
			int run = 1;
			while (i + run < data.Length && run < 255 && data[i + run] == data[i])
			{
				run++;
			}
			packed.WriteByte((byte)run);
			packed.WriteByte(data[i]);
			i += run;
		}
		return packed.ToArray();
	}

	// The binary serialization of an ImageListStreamer: one member, Data, a byte array.
	static byte[] Streamer(byte[] data)
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter w = new BinaryWriter(stream);
		w.Write((byte)0);                    // header: root object 1, version 1.0
		w.Write(1);
		w.Write(-1);
		w.Write(1);
		w.Write(0);
		w.Write((byte)12);                   // library 2
		w.Write(2);
		w.Write("System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
		w.Write((byte)5);                    // class with members and types, object 1
		w.Write(1);
		w.Write("System.Windows.Forms.ImageListStreamer");
		w.Write(1);
		w.Write("Data");
		w.Write((byte)7);                    // primitive array
		w.Write((byte)2);                    // of bytes
		w.Write(2);
		w.Write((byte)9);                    // Data: a reference to object 3
		w.Write(3);
		w.Write((byte)15);                   // object 3, the array
		w.Write(3);
		w.Write(data.Length);
		w.Write((byte)2);
		w.Write(data);
		w.Write((byte)11);                   // end
		return stream.ToArray();
	}
}
