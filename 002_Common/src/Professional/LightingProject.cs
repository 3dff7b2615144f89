/*
 * Works out how lamps are addressed on each port. Every distinct combination of ballasts becomes a
 * usedGroup, which holds per port a bit mask, a count and the resulting addresses in
 * usedGroupInfo. daliGroupManager.AddGroup collects these combinations without duplicates, ordered
 * by size. Calculate then gives each port's combinations of two or more ballasts a DALI group
 * number. It falls back to direct per-ballast addresses for single ballasts and once the group
 * numbers run out. Calculate reads unit addresses through usedGroup.Ub and writes group bits back
 * into the units.
 */
using System;
using System.Collections.Generic;

namespace Professional
{
    #region Class usedGroupInfo
  	/// <summary>
  	/// Holds the result for one port. daliGroupNumber stays Common.Const.ValueInvalid when the port
  	/// is addressed directly, and oelAdr and daliAdr then hold one entry per ballast instead of one
  	/// for the group.
  	/// </summary>
  	public class usedGroupInfo
	{
		public ulong usedBallastsMask = 0;
		public int usedBallastsCnt = 0;

		public int daliGroupNumber = Common.Const.ValueInvalid;
		public List<int> oelAdr = new List<int>();
		public List<int> daliAdr = new List<int>();

		public void Clear()
		{
			usedBallastsMask = 0;
			usedBallastsCnt = 0;
			daliGroupNumber = Common.Const.ValueInvalid;
			oelAdr.Clear();
			daliAdr.Clear();
		}
	}
    #endregion

    #region Class usedGroup
    public class usedGroup
    {
		List<usedGroupInfo> usedBallastsInfoList = new List<usedGroupInfo>();
        usedballasts ub;
        public usedballasts Ub { get { return ub; } }

        public usedGroup()
        {
            // Init usedBallastsInfoList
            for (int p = 0; p < Common.Const.Port_Amount; p++) usedBallastsInfoList.Add(new usedGroupInfo());
		}
        public List<usedGroupInfo> UsedBallastsInfoList
        {
            get { return usedBallastsInfoList; }
        }
       
        /// <summary>
        /// Sums the ballast counts of ports holding more than one, since only those are addressed
        /// as a group: counts 3, 1 and 0 give 3.
        /// </summary>
        public int GetBallastsInGroup()
        {
            int p;
            int cnt = 0;
            for (p = 0; p < Common.Const.Port_Amount; p++)
            {
                if (UsedBallastsInfoList[p].usedBallastsCnt > 1)
                {
                    cnt = cnt + UsedBallastsInfoList[p].usedBallastsCnt;
                }
            }
            return cnt;
        }

        /// <summary>
        /// True when every port's mask equals that of the given set, meaning the same ballasts on
        /// every port.
        /// </summary>
        public bool ContainsGroup(usedballasts parUsedBallasts)
        {
            bool ret = false;
            ret = true;
            for (int p = 0; p < Common.Const.Port_Amount; p++)
            {
                if (UsedBallastsInfoList[p].usedBallastsMask != parUsedBallasts.GetUsedBallastsPort(p).UsedBallastsMask)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// The mask is ORed in while the count is replaced by the set's list length; AddGroup calls
        /// this once on a fresh group. ub keeps the set for Calculate.
        /// </summary>
        public void AddBallasts(usedballasts parUsedBallasts)
        {
            for (int p = 0; p < Common.Const.Port_Amount; p++)
            {
                UsedBallastsInfoList[p].usedBallastsMask |= parUsedBallasts.GetUsedBallastsPort(p).UsedBallastsMask;
                UsedBallastsInfoList[p].usedBallastsCnt = parUsedBallasts.Ubp[p].UsedBallastsList.Count;
            }
            ub = parUsedBallasts;
        }
        public void Clear()
        {
			for (int p = 0; p < Common.Const.Port_Amount; p++)
			{
				UsedBallastsInfoList[p].Clear();
			}
			ub = null;
		}
   	}
    #endregion

    //*****************************************************************************
    #region Class daliGroupManager
    public class daliGroupManager
    {
		// Liste enthält Liste der Geräte in Gruppen enthält Liste an Adr für jeden Port

        public List<usedGroup> usedBallastsGroupList = new List<usedGroup>();

        public void Clear()
        {
            usedBallastsGroupList.Clear();
        }
        public void Calculate(Configuration parConfig)
        {
            int p, g, m;
			// Group numbers are counted per port from Common.Const.Group_Min. Because
			// usedBallastsGroupList is sorted by size, the largest combinations get numbers first.
			int[] nextDaliGroupNr = new int[Common.Const.Port_Amount];
            for (p = 0; p < Common.Const.Port_Amount; p++)
            {
                nextDaliGroupNr[p] = Common.Const.Group_Min;
            }
            foreach (usedGroup ug in usedBallastsGroupList)
            {
                for (p = 0; p < Common.Const.Port_Amount; p++)
                {
                    // Port bits that are shared by every OEL address on this port.
                    m = (p & Common.Const.Port_Mask) << Common.Const.Oel_Port_Shift;
                    switch (ug.UsedBallastsInfoList[p].usedBallastsCnt)
                    {
                        case 0:
                            ug.UsedBallastsInfoList[p].daliGroupNumber = Common.Const.ValueInvalid;
                            ug.UsedBallastsInfoList[p].oelAdr.Clear();
                            ug.UsedBallastsInfoList[p].daliAdr.Clear();
                            break;
                        case 1:
                                // von einzelnen Geräten: Port, OEL
                            ug.UsedBallastsInfoList[p].daliGroupNumber = Common.Const.ValueInvalid;
                            ug.UsedBallastsInfoList[p].oelAdr.Clear();
                            ug.UsedBallastsInfoList[p].daliAdr.Clear();
                            if (ug.Ub != null)
                            {
                                foreach (unit u in ug.Ub.Ubp[p].UsedBallastsList)
                                {
                                    // The direct OEL address is the unit's address masked with
                                    // Oel_Adr_Mask plus the port bits. The DALI byte is the
                                    // address times two plus one, so address 5 gives 11.
                                    g = u.Address & Common.Const.Oel_Adr_Mask;  // DALI-Line, OEL-Port, OEL
                                    g |= m;
                                    ug.UsedBallastsInfoList[p].oelAdr.Add(g);
                                    // Direkt Adresse 0 ... 63,   Direkt              1
                                    ug.UsedBallastsInfoList[p].daliAdr.Add((u.Address << 1) | 1);
                                }
                            }
                            break;
                        default:
                            // The port's Group usage is counted for every combination of two or
                            // more, including ones that no longer get a number.
                            parConfig.DaliRes.lstRes[p].AddValue(1, daliResourceState.ValueType.Group);
                            // von Gruppe: Gruppennummer, Port, OEL
                            if (nextDaliGroupNr[p] <= Common.Const.Group_Max)
                            {
                                // Group addressing adds one OEL address with Oel_Group set and one
                                // DALI byte of (n << 1) | 1 | 0x80, so group 3 gives 0x87. Each
                                // member unit gets bit n set in its group mask.
                                ug.UsedBallastsInfoList[p].daliGroupNumber = nextDaliGroupNr[p];
                                g = nextDaliGroupNr[p] & Common.Const.Oel_Adr_Mask;
                                g |= m;
                                g |= Common.Const.Oel_Group;
                                ug.UsedBallastsInfoList[p].oelAdr.Add(g);
                                // Gruppe 0 ... 15                    Gruppe         1
                                ug.UsedBallastsInfoList[p].daliAdr.Add((nextDaliGroupNr[p] << 1) | 1 | 0x80);
                                if (ug.Ub != null)
                                {
                                    foreach (unit u in ug.Ub.Ubp[p].UsedBallastsList)
                                    {
                                        u.group |= (1 << nextDaliGroupNr[p]);
                                    }
                                }
                                nextDaliGroupNr[p]++;
                            }
                            else
                            {
								// No group number is left, so each ballast is addressed directly,
								// as for a single ballast.
								if (ug.Ub != null)
								{
                                    foreach (unit u in ug.Ub.Ubp[p].UsedBallastsList)
                                    {
                                        g = u.Address & Common.Const.Oel_Adr_Mask; // DALI-Line, OEL-Port, OEL
                                        g |= m;
                                        ug.UsedBallastsInfoList[p].oelAdr.Add(g);
                                        // Direkt Adresse 0 ... 63,   Direkt              1
                                        ug.UsedBallastsInfoList[p].daliAdr.Add((u.Address << 1) | 1);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the existing usedGroup when one has the same masks on all ports. Otherwise it
        /// creates one and inserts it before the first entry with fewer grouped ballasts, so ties
        /// keep insertion order: with sizes 5, 3, 0 a new group of 3 goes before the 0.
        /// </summary>
        public usedGroup AddGroup(usedballasts parUsedBallasts)
        {
            usedGroup ret = null;
            int i, pos;
            int maxList = 0;
            int newGroup = 0;
            foreach(usedGroup ug in usedBallastsGroupList)
            {
                if (ug.ContainsGroup(parUsedBallasts))
                {
                    ret = ug;
                    break;
                }
            }
            if (ret == null)
            {
                ret = new usedGroup();
                ret.AddBallasts(parUsedBallasts);

                pos = 0;
				newGroup = ret.GetBallastsInGroup();
				for (i = 0; i < usedBallastsGroupList.Count; i++)
				{
					if (usedBallastsGroupList[i].GetBallastsInGroup() < newGroup)
					{
						break;
					}
					pos++;
				}
                usedBallastsGroupList.Insert(pos, ret);
            }
			return ret;
		}
	}
    #endregion

}
