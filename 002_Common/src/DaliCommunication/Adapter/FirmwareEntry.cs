/*
 * Keeps firmware images for storage in XML. A FirmwareEntry describes one product version and
 * holds one FirmwareEntryHardware per hardware variant, each with its binary image, size, byte-sum
 * checksum, date and source name. Images come from binary files or from XML, where the checksum
 * attribute is checked against the decoded bytes and a mismatch empties the image. Each WriteXml
 * writes attributes and children onto an element its caller has already opened.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using Common;

namespace DaliCommunication.Adapter
{
	public class FirmwareEntryHardware
	{
		public string fileNameBin;
		public Firmware.Hardware idHw;
		public int size;
		public byte[] buffer;
		public UInt32 checksum;
		public UInt32 Checksum { get { return this.checksum; } }
		/// <summary>
		/// Replaced by Reset, by loading a file or by reading XML.
		/// </summary>
		public DateTime dt = DateTime.Today;
		
		public FirmwareEntryHardware()
		{
			this.Reset();
		}

		public void Reset()
		{
			this.fileNameBin = "";
			this.checksum = 0;
			this.size = 0;
			this.buffer = null;
			this.idHw = Firmware.Hardware.None;
			this.dt = DateTime.Now;
		}
		
		/// <summary>
		/// Plain sum of all bytes, wrapping at 2^32: bytes 0x01, 0x02, 0xFF give 258. Needs a
		/// non-null buffer.
		/// </summary>
		private UInt32 CalcChecksum()
		{ // die Berechnung muss auch in der Firmware des Adapters durchgeführt werden
			int i;
			UInt32 sum = 0;

			for (i = 0; i < buffer.Length; i++) { sum = sum + buffer[i]; }
			return sum;
		}
		
		private void ResetBufferData()
		{
			this.buffer = null;
			SetBufferData();
		}
		
		/// <summary>
		/// Recomputes size and checksum from buffer; with no buffer both are 0.
		/// </summary>
		private void SetBufferData()
		{
			this.checksum = 0;
			this.size = 0;
			if (this.buffer != null)
			{
				this.size = buffer.Length;
				this.checksum = CalcChecksum();
			}
		}

		/// <summary>
		/// Loads the whole file as the image and takes the date and the name without extension from
		/// the file. An empty file leaves the previous image unchanged; a short read or any
		/// exception clears it.
		/// </summary>
		public void BufferFromFile(string fileName)
		{
			try
			{
				FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				BinaryReader reader = new BinaryReader(file);
				if (file.Length != 0)
				{
					this.ResetBufferData();
					this.buffer = new byte[file.Length];
					if (this.buffer != null)
					{
						int readLength = reader.Read(this.buffer, 0, (int)file.Length);
						if (readLength != file.Length) { this.ResetBufferData(); }
						else
						{
							SetBufferData();
							this.dt = File.GetLastWriteTime(fileName);
							this.fileNameBin = Path.GetFileNameWithoutExtension(fileName);
						}
					}
				}
				reader.Close();
			}
			catch
			{
				ResetBufferData();
			}
		}

		/// <summary>
		/// FileMode.CreateNew makes this throw on an existing file, and the exception is swallowed,
		/// so an existing file is never overwritten.
		/// </summary>
		public void Buffer2File(string fileName)
		{
			try
			{
				string dir = Path.GetDirectoryName(fileName);
				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
				using (FileStream file = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write, FileShare.Write))
				{
					BinaryWriter writer = new BinaryWriter(file);
					writer.Write(this.buffer);
					writer.Flush();
					writer.Close();
				}
			}
			catch {}
		}

		/// <summary>
		/// An image is usable only when it has bytes, a size, a nonzero checksum and a hardware id;
		/// an all-zero image fails because its checksum is 0.
		/// </summary>
		public bool isValid()
		{
			bool valid = true;

			valid = valid && (this.buffer != null && this.buffer.Length != 0);
			valid = valid && (this.size != 0);
			valid = valid && (this.checksum != 0);
			valid = valid && (this.idHw != Firmware.Hardware.None);

			return valid;
		}

		public void WriteXml(XmlTextWriterEx writer)
		{
			writer.WriteAttributeString("Checksum", this.checksum.ToString());
			writer.WriteAttributeString("Size", this.size.ToString());
			writer.WriteAttributeString("Hardware", this.idHw.ToString());
			// Written in the current culture's format, which ReadXml parses back with
			// DateTime.Parse.
			writer.WriteAttributeString("Date", this.dt.ToString());
			writer.WriteAttributeString("NameBinary", this.fileNameBin);
			writer.WriteStartElement("Firmware");
			if (this.buffer != null)
			{
				writer.WriteBinHex(this.buffer, 0, this.buffer.Length);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the attributes of the current FirmwareEntryHW element, then its children until
		/// that element ends or input runs out. The image buffer is allocated from the Size
		/// attribute.
		/// </summary>
		public void ReadXml(XmlTextReaderEx reader)
		{
			bool ende = false;
			string text = "";

			this.checksum = reader.ReadAttrUInt("Checksum", this.checksum);
			reader.ReadAttrInt("Size", ref size, this.size);
			this.idHw = (Firmware.Hardware)reader.ReadAttrEnum("Hardware", typeof(Firmware.Hardware), (int)this.idHw);
			reader.ReadAttrString("Date", ref text, text);
			// An unparsable date keeps the current value.
			try { this.dt = DateTime.Parse(text); }
			catch {}
			reader.ReadAttrString("NameBinary", ref fileNameBin, fileNameBin);
			while (ende == false)
			{
				ende = !reader.Read();
				if (ende == false)
				{
					switch(reader.NodeType)
					{
					case XmlNodeType.Element:
						switch (reader.Name)
						{
						case "Firmware":
							this.buffer = new byte[this.size];
							int length = reader.ReadBinHex(this.buffer, 0, this.buffer.Length);
							// When no bytes were decoded, the zeroed buffer stays without a
							// checksum check.
							if (length != 0)
							{
								UInt32 cs = this.CalcChecksum();
								if (cs != this.Checksum)
								{
									this.ResetBufferData();
								}
							}
							break;
						}
						break;
					case XmlNodeType.EndElement:
						switch (reader.Name)
						{
						case "FirmwareEntryHW":
							ende = true;
							break;
						}
						break;
					}
				}
			}
			// Also decodes the image when the loop ends with the reader still on a Firmware start
			// element.
			if ((reader.Name == "Firmware") && (reader.NodeType != XmlNodeType.EndElement))
			{
				this.buffer = new byte[this.size];
				int length = reader.ReadBinHex(this.buffer, 0, this.buffer.Length);
				if (length != 0)
				{
					UInt32 cs = this.CalcChecksum();
					if (cs != this.Checksum)
					{
						this.ResetBufferData();
					}
				}
			}
		}
	}

	public class FirmwareEntry
	{
		public List<FirmwareEntryHardware> entryHW;
		public string comment;
		public int versionMajor;
		public int versionMinor;
		public Firmware.Product idProduct;

		public FirmwareEntry()
		{
			this.entryHW = new List<FirmwareEntryHardware>();
			this.Reset();
		}

		public void Reset()
		{
			this.entryHW.Clear();
			this.comment = "";
			this.versionMajor = 0;
			this.versionMinor = 0;
			this.idProduct = Firmware.Product.None;
		}

		/// <summary>
		/// True only when the product is set, the version is not 0.0 and at least one hardware
		/// image passes its own check.
		/// </summary>
		public bool isValid()
		{
			bool valid = true;
			bool entHWvalid = false;

			valid = valid && (this.idProduct != Firmware.Product.None);
			valid = valid && ((this.versionMajor != 0) || (this.versionMinor != 0));

			foreach (FirmwareEntryHardware ehw in this.entryHW)
			{
				entHWvalid = entHWvalid || ehw.isValid();
			}
			valid = (valid == false) ? false : entHWvalid;
			return valid;
		}

		public void WriteXml(XmlTextWriterEx writer)
		{
			writer.WriteAttributeString("VersionMinor", this.versionMinor.ToString());
			writer.WriteAttributeString("VersionMajor", this.versionMajor.ToString());
			writer.WriteAttributeString("Product", this.idProduct.ToString());
			writer.WriteAttributeString("Comment", this.comment);
			foreach (FirmwareEntryHardware ehw in this.entryHW)
			{
				writer.WriteStartElement("FirmwareEntryHW");
				ehw.WriteXml(writer);
				writer.WriteEndElement();
			}
		}
		
		/// <summary>
		/// Hardware entries are appended to whatever entryHW already holds, so Reset clears it for
		/// a fresh read. Reading stops at the FirmwareEntry end element or at the end of input.
		/// </summary>
		public void ReadXml(XmlTextReaderEx reader)
		{
			bool ende = false;

			reader.ReadAttrInt("VersionMinor", ref versionMinor, this.versionMinor);
			reader.ReadAttrInt("VersionMajor", ref versionMajor, this.versionMajor);
			this.idProduct = (Firmware.Product)reader.ReadAttrEnum("Product", typeof(Firmware.Product), (int)this.idProduct);
			reader.ReadAttrString("Comment", ref comment, comment);
			while (ende == false)
			{
				ende = !reader.Read();
				if (ende == false)
				{
					switch (reader.NodeType)
					{
					case XmlNodeType.Element:
						switch (reader.Name)
						{
						case "FirmwareEntryHW":
							FirmwareEntryHardware ehw = new FirmwareEntryHardware();
							ehw.ReadXml(reader);
							this.entryHW.Add(ehw);
							break;
						}
						break;
					case XmlNodeType.EndElement:
						switch (reader.Name)
						{
						case "FirmwareEntry":
							ende = true;
							break;
						}
						break;
					}
				}
			}
		}
	}
}
