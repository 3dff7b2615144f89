/*
 * Holds the resource bookkeeping for a project: the scene and group managers, the list of distinct
 * ballast sets and one daliResourceState per port. Each daliResourceState keeps five counters
 * indexed by its ValueType. Each counter is a daliResourceStateValue that stores a used value and
 * a limit, both as a boxed int or double. Callers add to or subtract from the used value and read
 * back used, limit or remaining amount, and Reset restores the default limits.
 */
using System;
using System.Collections.Generic;

namespace Professional
{
    #region class DaliResource
    public class DaliResource
    {
        #region Property
        public daliSceneManager SceneManager
        {
            get { return sceneManager; }
        }
        public daliGroupManager GroupManager
        {
            get { return groupManager; }
        }
        public List<usedballasts> lstUsedBallasts
        {
            get { return usedballastsList; }
        }
        public List<daliResourceState> lstRes
        {
            get { return this.daliResourceState; }
        }
        #endregion

        #region Data
        daliSceneManager sceneManager = new daliSceneManager();  // kein xml
        daliGroupManager groupManager = new daliGroupManager();  // kein xml
        
        List<usedballasts> usedballastsList = new List<usedballasts>();  // kein xml
        List<daliResourceState> daliResourceState = new List<Professional.daliResourceState>();
        #endregion
        #region Funktionen
        /// <summary>
        /// Creates one state object per port, Common.Const.Port_Amount in all, so lstRes[p] is the
        /// counter set for port p; Init then clears the managers.
        /// </summary>
        public DaliResource()
        {
            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                daliResourceState daliByte = new Professional.daliResourceState();
                lstRes.Add(daliByte);
            }
            this.Init();
        }
        //====================================================================
        public usedballasts addUsedBallastList(usedballasts parBallastList)
        {
            // Returns the existing entry when one isEqual to the argument, merging in pir only
            // when the argument's pir is true and regSettings only when it is non-null. Otherwise
            // the argument itself is named with the current count and appended, so the first three
            // new sets become "0", "1" and "2". Callers should use the returned object, which may
            // differ from the one passed.
            usedballasts ret = null;
            for (int i = 0; i < usedballastsList.Count; i++)
            {
                if (usedballastsList[i].isEqual(parBallastList))
                {
                    ret = usedballastsList[i];
                    if (parBallastList.pir)
                    {
                        usedballastsList[i].pir = parBallastList.pir;
                    }
                    if (parBallastList.regSettings != null)
                    {
                        usedballastsList[i].regSettings = parBallastList.regSettings;
                    }

                    break;
                }
            }
            if (ret == null)
            {
                parBallastList.SetName(usedballastsList.Count.ToString());
                usedballastsList.Add(parBallastList);
                ret = parBallastList;
            }
            return ret;
        }

        /// <summary>
        /// Linear search by name that returns -1 when the name is not found.
        /// </summary>
        public int usedBallastIndexGet(string parName)
        {
            int ret = -1;
            for (int i = 0; i < usedballastsList.Count; i++)
            {
                if (usedballastsList[i].name == parName)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns null when no set has that name.
        /// </summary>
        public usedballasts usedBallastGet(string parName)
        {
            int i;
            usedballasts ret = null;
            i = usedBallastIndexGet(parName);
            if (i != -1)
            {
                ret = usedballastsList[i];
            }
            return ret;
        }
        /// <summary>
        /// Same steps as Reset: empties the ballast sets and both managers, then restores every
        /// port's default limits and zero usage.
        /// </summary>
        public void Init()
        {
            /*
             * Lighting Project
             */
            usedballastsList.Clear();
            groupManager.Clear();
			sceneManager.Clear();
            
            /*
             * Dali Resource
             */
            for (int i = 0; i < lstRes.Count; i++)
            {
                lstRes[i].Reset();
            }
        }
        public void Reset()
        {
            /*
             * Lighting Project
             */
            usedballastsList.Clear();
            groupManager.Clear();
            sceneManager.Clear();

            /*
             * Dali Resource
             */
            for (int i = 0; i < lstRes.Count; i++)
            {
                lstRes[i].Reset();
            }
        }
        #endregion		
    }

    #region Class DaliResourceStateValue
    /// <summary>
    /// Holds one counter. Every operation except SetValue for Used and Max picks its numeric type
    /// from the boxed type of max. So max must be set first, otherwise max.GetType() throws.
    /// Arguments must also be boxed as exactly that type: passing the int 1 to a double counter
    /// throws InvalidCastException on unboxing.
    /// </summary>
    public class daliResourceStateValue
    {
        object value;
        object max;
        public enum ValueMode
        {
            Used = 0,
            Available = 1,
            Max = 2,
        }

        public void SetValue(object v, ValueMode parValueMode)
        {
            switch (parValueMode)
            {
                case ValueMode.Used:
                    this.value = v;
                    break;
                case ValueMode.Max:
                    this.max = v;
                    break;
                // Available stores the used value as max minus v: with max 64, SetValue(10,
                // Available) leaves used at 54.
                case ValueMode.Available:
                    if (max.GetType() == typeof(double))
                    {
                        this.value = (double)this.max - (double)v;
                    }
                    else
                    {
                        this.value = (int)this.max - (int)v;
                    }
                    break;
            }
        }
        public void AddValue(object v)
        {
            if (max.GetType() == typeof(double))
            {
                this.value = (double)this.value + (double)v;
            }
            else
            {
                this.value = (int)this.value + (int)v;
            }
        }
        public void SubValue(object v)
        {
            if (max.GetType() == typeof(double))
            {
                this.value = (double)this.value - (double)v;
            }
            else
            {
                this.value = (int)this.value - (int)v;
            }
        }
        public object GetValue(ValueMode parValueMode)
        {
            switch (parValueMode)
            {
                case ValueMode.Used:
                    return this.value;
                case ValueMode.Max:
                    return this.max;
                // Returns max minus used: 16 groups with 3 used gives 13.
                case ValueMode.Available:
                    if (max.GetType() == typeof(double))
                    {
                        return (double)this.max - (double)this.value;
                    }
                    else
                    {
                        return (int)this.max - (int)this.value;
                    }
                default:
                    return null;
            }
        }
    }
    #endregion I

    /// <summary>
    /// Holds five counters in a list indexed by (int)ValueType, so the enum values 0 to 4 must stay
    /// contiguous and match the list order.
    /// </summary>
    public class daliResourceState
    {
        List<daliResourceStateValue> stateValueList = new List<daliResourceStateValue>();

        public daliResourceState()
        {
            this.Init();
        }

        /// <summary>
        /// Appends five counters and resets them. It is called only from the constructor, so the
        /// list holds exactly five.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < 5; i++)
            {
                daliResourceStateValue stateValue = new daliResourceStateValue();
                stateValueList.Add(stateValue);
            }
            Reset();
        }

        /// <summary>
        /// Default limits are 64 lamps, 64 couplers, 16 groups and 16 scenes as int, and 200.0 for
        /// current as double. These values fix the boxed type each counter uses for arithmetic.
        /// </summary>
        public void Reset()
        {
            this.SetValue(0,    ValueType.Lamp,    daliResourceStateValue.ValueMode.Used);
            this.SetValue(64,   ValueType.Lamp,    daliResourceStateValue.ValueMode.Max);
            this.SetValue(0,    ValueType.Coupler, daliResourceStateValue.ValueMode.Used);
            this.SetValue(64,   ValueType.Coupler, daliResourceStateValue.ValueMode.Max);
            this.SetValue(0.0,  ValueType.Current, daliResourceStateValue.ValueMode.Used);
            this.SetValue(200.0,ValueType.Current, daliResourceStateValue.ValueMode.Max);
            this.SetValue(0,    ValueType.Group,   daliResourceStateValue.ValueMode.Used);
            this.SetValue(16,   ValueType.Group,   daliResourceStateValue.ValueMode.Max);
            this.SetValue(0,    ValueType.Scene,   daliResourceStateValue.ValueMode.Used);
            this.SetValue(16,   ValueType.Scene,   daliResourceStateValue.ValueMode.Max);
        }
        public enum ValueType
        {
            Lamp = 0,
            Coupler = 1,
            Group = 2,
            Scene = 3,
            Current = 4,
        }


        public object GetValue(ValueType parValueType, daliResourceStateValue.ValueMode parValueMode)
        {
            // Indexing by the enum means a ValueType outside 0 to 4 throws
            // ArgumentOutOfRangeException.
            return stateValueList[(int)parValueType].GetValue(parValueMode);
        }

        public void SetValue(object o, ValueType parValueType, daliResourceStateValue.ValueMode parValueMode)
        {
            stateValueList[(int)parValueType].SetValue(o, parValueMode);
        }
        public void AddValue(object o, ValueType parValueType)
        {
            stateValueList[(int)parValueType].AddValue(o);
        }
        public void SubValue(object o, ValueType parValueType)
        {
            stateValueList[(int)parValueType].SubValue(o);
        }
    }
    #endregion
}
