/*
 * Keeps the installation's units in one static list that every UnitContainer shares, together with
 * four fade settings for each container. Units come in through Add, AddCoupler or AddBallast,
 * which insert them in name order, or through ReadXmlNew, which appends them in file order for one
 * Port element at a time. WriteXmlNew first groups the filtered couplers by GTIN and serial. It
 * then lets an optional expander adjust each group and gives every group a single hardware id.
 * Finally it writes ballasts and coupler groups port by port, with a closing port -1 section for
 * units that have no port.
 */
using System;
using System.Collections.Generic;
using RenteLor;
using DaliCommunication;
using Common;

namespace Professional
{
	public class UnitContainer
	{
        /// <summary>
        /// Because the list is static, Units, Clear, ResetData and every instance work on the same
        /// collection, so clearing through one container empties it for all of them.
        /// </summary>
        public static List<unit> lst = new List<unit>();

		private int fadeOutTimePir = 1;

		private int fadeInTime = 1;

		private int fadeOutTime = 1;

		private int fadeRate = 7;

        /// <summary>
        /// WriteXmlNew calls this once for each coupler group, that is the units sharing GTIN and
        /// serial, and it may change the list in place before hardware ids are copied across the
        /// group.
        /// </summary>
        public delegate void Expander(List<unit> ul);

		public int FadeOutTimePir
		{
			get
			{
				return this.fadeOutTimePir;
			}
			set
			{
				this.fadeOutTimePir = value;
			}
		}

		public int FadeInTime
		{
			get
			{
				return this.fadeInTime;
			}
			set
			{
				this.fadeInTime = value;
			}
		}

		public int FadeOutTime
		{
			get
			{
				return this.fadeOutTime;
			}
			set
			{
				this.fadeOutTime = value;
			}
		}

		public int FadeRate
		{
			get
			{
				return this.fadeRate;
			}
			set
			{
				this.fadeRate = value;
			}
		}

        public List<unit> Units
		{
			get
			{
				return UnitContainer.lst;
			}
		}

        public UnitContainer()
		{
		}

		public void Clear()
		{
			UnitContainer.lst.Clear();
		}

		/// <summary>
		/// Removes every unit whose removeIfVirtual is set; parConfig is not read. Each pass finds
		/// the first match, leaves the foreach and only then removes it, because removing inside
		/// the foreach would invalidate its enumerator. Passes repeat until one finds nothing, so
		/// three flagged units take four passes.
		/// </summary>
		public void Cleanup(Configuration parConfig)
		{
			int num;
			do
			{
				num = -1;
				foreach (unit uni in this.Units)
				{
					if (!uni.removeIfVirtual)
					{
						continue;
					}
					num = this.Units.IndexOf(uni);
					break;
				}
				// When nothing matched, continue jumps to the while test, and because num is -1
				// that ends the loop.
				if (-1 == num)
				{
					continue;
				}
				this.Units.RemoveAt(num);
			}
			while (-1 != num);
		}

		public void CheckRelayList(int parRelayCount)
		{
		}

		/// <summary>
		/// Always inserts in name order through Add2UnitList.
		/// </summary>
		public void Add(Configuration parConfig, unit db)
		{
			this.Add2UnitList(parConfig, db, true);
		}

		public void ResetData()
		{
			foreach (unit uni in UnitContainer.lst)
			{
				uni.assigned = false;
			}
		}

		/// <summary>
		/// Ballasts and Couplers count by isBallast and isCoupler, Others counts units that are
		/// neither, and any other value counts units whose type equals parType exactly. With two
		/// ballasts and one coupler, Ballasts gives 2, Couplers 1 and Others 0.
		/// </summary>
		public int GetCount(DataType parType)
		{
			int num = 0;
			for (int i = 0; i < this.Units.Count; i++)
			{
				DataType dataType = parType;
				if (dataType == DataType.Ballasts)
				{
					if (!this.Units[i].isBallast())
					{
						continue;
					}
					num++;
				}
				else if (dataType == DataType.Couplers)
				{
					if (!this.Units[i].isCoupler())
					{
						continue;
					}
					num++;
				}
				else if (dataType != DataType.Others)
				{
					if (this.Units[i].type != parType)
					{
						continue;
					}
					num++;
				}
				else
				{
					if (this.Units[i].isCoupler() || this.Units[i].isBallast())
					{
						continue;
					}
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// When parBallast is true only ballasts are reset; when false every unit that is not a
		/// ballast is reset.
		/// </summary>
		public void ResetAssigned(bool parBallast)
		{
			foreach (unit uni in UnitContainer.lst)
			{
				if (uni.isBallast() != parBallast)
				{
					continue;
				}
				uni.assigned = false;
			}
		}

		public unit AddCoupler(Configuration parConfig, string name, int address, int port, DataType unitType)
		{
			unit unit = new unit();
			unit.name = name;
			unit.Address = address;
			unit.Port = port;
			unit.type = unitType;
			this.Add2UnitList(parConfig, unit, true);
			return unit;
		}

		public unit AddBallast(Configuration parConfig, string name, int address, int port)
		{
			unit unit = new unit();
			unit.name = name;
			unit.Address = address;
			unit.Port = port;
			unit.type = DataType.Ballast;
			this.Add2UnitList(parConfig, unit, true);
			return unit;
		}

		/// <summary>
		/// With sort set, it walks forward past every unit whose name compares less than or equal
		/// to u.name (culture-sensitive string.Compare) and inserts before the first greater one.
		/// Equal names therefore land after existing ones and the list stays ascending. Adding B to
		/// A, C: A compares &gt;= 0 so num becomes 1, C compares &lt; 0 so B is inserted at 1. If
		/// no name is greater, or sort is false, the unit is appended.
		/// </summary>
		private void Add2UnitList(Configuration parConfig, unit u, bool sort)
		{
			bool flag = false;
			int num = parConfig.UnitIndexGet(u.name);
			if (sort)
			{
				num = 0;
				while (num < UnitContainer.lst.Count)
				{
					if (string.Compare(u.name, UnitContainer.lst[num].name) >= 0)
					{
						num++;
					}
					else
					{
						UnitContainer.lst.Insert(num, u);
						flag = true;
						break;
					}
				}
			}
			if (!flag)
			{
				UnitContainer.lst.Add(u);
			}
		}

        public void WriteXmlNew(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, DaliUnit_Base daliUnit, Configuration.Filter filter, Expander expander)
        {
            int port = 0;
            bool no_port = false;
            Dictionary<string, List<unit>> cus = new Dictionary<string, List<unit>>();
            List<unit> bs = new List<unit>();

            // Aufsammeln
            writer.WriteStartElement("Devices");
            foreach (unit u in this.Units)
            {
                try
                {
                    // Units that fail the filter, or that are neither coupler nor ballast, are
                    // left out. An exception raised for one unit is caught, so the remaining units
                    // are still collected.
                    if (filter == null || (filter != null && filter(u)))
                    {
                        if (u.isCoupler())
                        {
                            // The key joins GTIN and serial with a hyphen, so all coupler units of
                            // one physical device, e.g. GTIN 123 and serial 9 giving "123-9", end
                            // up in the same group.
                            string key = u.GTIN + "-" + u.serial;
                            if (!cus.ContainsKey(key))
                                cus.Add(key, new List<unit>());
                            cus[key].Add(u);
                        }
                        else if (u.isBallast())
                        {
                            bs.Add(u);
                        }
                    }
                }
                catch
                { }
            }

            // Expander einsetzen (Zusammenfassung von gleichen Ids)
            if (expander != null)
            {
                foreach (KeyValuePair<string, List<unit>> kvp in cus)
                {
                    expander(kvp.Value);
                }
            }

            // Idhardware auf alle anderen ansteuerbaren Einheiten kopieren
            foreach (KeyValuePair<string, List<unit>> kvp in cus)
            {
                for (int n = 0; n < kvp.Value.Count; n++)
                {
                    // The first unit of a group is the reference and gets a new "CD" id only if it
                    // has none. Every later unit with an empty or different id is overwritten with
                    // the reference id, so the whole group writes the same hardware id.
                    if (n == 0)
                    {
                        // die erste als Referenz
                        if (kvp.Value[n].idHW.Length == 0)
                        {
                            Professional.Global.data.CreateUniqueId(ref kvp.Value[n].idHW, "CD");
                        }
                    }
                    else if (kvp.Value[n].idHW.Length == 0 || kvp.Value[n].idHW != kvp.Value[0].idHW)
                    {
                        // Alle folgenden übernehmen die Id der Hardware von der Referenz
                        kvp.Value[n].idHW = kvp.Value[0].idHW;
                    }
                }
            }

            // Aufschreiben
            for (port = 0; port < Const.Port_Amount; port++)
            {
                // Every port from 0 to Const.Port_Amount - 1 gets a Port element, even when it is
                // empty. no_port is ORed across all calls, so one unit with port -1 anywhere is
                // enough to set it.
                writer.WriteStartElement("Port");
                writer.WriteAttributeString("PortNumber", port.ToString());
                no_port |= WriteBallast(writer, parConfigType, port, bs, daliUnit);
                no_port |= WriteCoupler(writer, parConfigType, port, cus, daliUnit);
                writer.WriteEndElement();	// Port
            }
            // Units with port -1 are written once, in a final Port element numbered -1 that
            // follows all numbered ports.
            if (no_port)
            {
                // Geräte ohne Port am Ende in das Portform schreiben
                writer.WriteStartElement("Port");
                writer.WriteAttributeString("PortNumber", "-1");
                WriteBallast(writer, parConfigType, -1, bs, daliUnit);
                WriteCoupler(writer, parConfigType, -1, cus, daliUnit);
                writer.WriteEndElement();	// Port
            }

            writer.WriteEndElement();	// Devices
        }

        /// <summary>
        /// Writes only the ballasts whose Port equals parPort. The returned flag says whether any
        /// ballast in the whole list has port -1, whichever port is being written.
        /// </summary>
        private bool WriteBallast(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, int parPort, List<unit> ballasts, DaliUnit_Base daliUnit)
        {
            bool no_port = false;
            foreach (unit b in ballasts)
            {
                if (b.Port == parPort)
                {
                    if (b.isBallast())
                    {
                        b.WriteXmlBallast(writer, parConfigType, daliUnit);
                    }
                }
                if (b.Port == -1)
                {
                    no_port = true;
                }
            }
            return no_port;
        }

        /// <summary>
        /// A group is written under the port of its first unit. All its members go into one
        /// CouplerDevice whose header comes from that first unit. The returned flag is raised by
        /// port -1 members of groups written in this call, or by any group whose first unit has port -1.
        /// </summary>
        private bool WriteCoupler(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, int parPort, Dictionary<string, List<unit>> parCouplers, DaliUnit_Base daliUnit)
        {
            bool no_port = false;
            foreach (KeyValuePair<string, List<unit>> kvp in parCouplers)
            {
                if (kvp.Value.Count > 0)
                {
                    if (kvp.Value[0].Port == -1)
                    {
                        no_port = true;
                    }
                    if (kvp.Value[0].Port == parPort)
                    {
                        writer.WriteStartElement("CouplerDevice");
                        // Referenzelement zum Kopf des <CouplerDevice>
                        kvp.Value[0].WriteXmlCouplerHeader(writer, parConfigType);
                        // Coupler-Elemente schreiben
                        foreach (unit k in kvp.Value)
                        {
                            k.WriteXmlCoupler(writer, parConfigType, daliUnit);
                            if (k.Port == -1)
                            {
                                // Geräte ohne Port am Ende in das Portform schreiben
                                no_port = true;
                            }
                        }
                        writer.WriteEndElement();	// CouplerDevice
                    }
                }
            }
            return no_port;
        }

		/// <summary>
		/// Writes FadeTime, FadeRate and FadeOutTimePir on the current element, then one Unit
		/// element per unit in list order, each filled by the unit itself.
		/// </summary>
		public void WriteXml(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
		{
			writer.WriteAttributeString("FadeTime", this.fadeInTime.ToString());
			writer.WriteAttributeString("FadeRate", this.fadeRate.ToString());
			writer.WriteAttributeString("FadeOutTimePir", this.fadeOutTimePir.ToString());
			for (int i = 0; i < this.Units.Count; i++)
			{
				writer.WriteStartElement("Unit");
				this.Units[i].WriteXml(writer, parConfigType);
				writer.WriteEndElement();
			}
		}

        /// <summary>
        /// Reads only the three fade attributes, passing the current values as fallbacks. Units are
        /// not read here.
        /// </summary>
        public void ReadXml(XmlTextReaderEx reader)
        {
            this.fadeInTime = reader.ReadAttrInt("FadeTime", this.fadeInTime);
            this.fadeRate = reader.ReadAttrInt("FadeRate", this.fadeRate);
            this.fadeOutTimePir = reader.ReadAttrInt("FadeOutTimePir", this.fadeOutTimePir);
        }

        /// <summary>
        /// Expects the reader on a Port element. Takes its PortNumber (0 if absent), then reads
        /// child elements until the Port end tag or the end of input. Every Ballast and Coupler
        /// found is added with that port; an empty Port element returns at once.
        /// </summary>
        public void ReadXmlNew(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            bool readFinished = false;
            unit coupHead = null;
            int port = 0;

            port = reader.ReadAttrInt("PortNumber", port);

            readFinished = reader.IsEmptyElement;

            while (!readFinished)
            {
                readFinished = !reader.Read();
                if (!readFinished)
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                // nach Port noch ein einzelenes Ballastelement
                                case "Ballast":
                                    unit bs = new unit();
                                    // einzelnes Element verarbeiten
                                    bs.ReadXmlBallast(reader, parConfigType);
                                    bs.Port = port;
                                    Units.Add(bs);
                                    break;
                                // Kopf des Couplers
                                case "CouplerDevice":
                                    // Form und Teil 1 des Elements
                                    coupHead = new unit();
                                    // coupHead keeps the most recent CouplerDevice header, and
                                    // every following Coupler copies it. A Coupler therefore has
                                    // to come after the start tag of its CouplerDevice.
                                    coupHead.ReadXmlCouplerHeader(reader, parConfigType);
                                    // Form und Teil 1 merken für die nachfolgenden Koppler
                                    coupHead.Port = port;
                                    break;
                                // kompletter Coupler
                                case "Coupler":
                                    unit cop = new unit();
                                    cop.ReadXmlCoupler(reader, parConfigType);
                                    cop.SetXmlCouplerHeader(coupHead);
                                    cop.Port = port;
                                    // Units read here are appended in file order, not inserted by
                                    // name as Add2UnitList does.
                                    Units.Add(cop);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Name == "Port")
                            {
                                readFinished = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
	}
}
