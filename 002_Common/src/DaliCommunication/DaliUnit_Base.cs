/*
 * Base element of a connected unit. It owns the adapter, the port and item containers, the
 * identity properties, control info and a change log, and passes online and offline changes and
 * version checks down to them. The constructor sets only the XML name; BaseInit must run
 * afterwards to create the children. SetAdapter swaps the adapter while keeping the port container
 * pointed at the current one, and the capacity properties give base defaults that derived unit
 * types override.
 */
using Common;
using System.Threading;
using DaliCommunication.Adapter;

namespace DaliCommunication
{
	public class DaliUnit_Base : Element
	{
	
		public enum Unit_Type
		{
			None			= 0,
			Magic			= 73,
			ProfessionalMini = 16385,
			Professional    = 72
		}

		public Adapter.Adapter_Base	 adapter;

		public DaliPortContainer	 daliPortContainer;
		public DaliItemContainer	 daliItemContainer;
		public DaliUnitProperties	 daliUnitProperties;

		public ControlInfoContainer  controlInfoContainer;

		public DataChangeLog		 dataChangeLog;


		/// <summary>
		/// Zero in the base; derived unit types report their own port and relay counts.
		/// </summary>
		public virtual byte	PortSize	{ get { return 0; } }
		public virtual byte	RelaySize	{ get { return 0; } }


		private TextMessageReceiveEventHandler onReceiveTextMessage = null;
		public event TextMessageReceiveEventHandler OnReceiveTextMessage
		{
			add
			{
				onReceiveTextMessage += value;
			}
			remove
			{
				onReceiveTextMessage -= value;
			}
		}

		/// <summary>
		/// Separate from the list in DaliUnitProperties; it holds only a "toString" descriptor and
		/// is built on first use.
		/// </summary>
		private static DataItemDiscriptorList dataItemList = null;
		
		public DaliUnit_Base()
		{
			this.xmlName = "DaliUnit_Base";
		}

		/// <summary>
		/// Must run before the properties are used; until then daliUnitProperties is null, and
		/// isRequiredVersion, GoOnline and GoOffline skip it.
		/// </summary>
		public void BaseInit()
		{
			daliUnitProperties = new DaliUnitProperties(this);
			Add(daliUnitProperties);
			
			controlInfoContainer = new ControlInfoContainer();
			Add(controlInfoContainer);

			daliItemContainer = new DaliItemContainer();
			this.Add(daliItemContainer, TypeMessageFilter.Nothing);

			dataChangeLog = new DataChangeLog();
		}
		
		public void Terminate()
		{
		}

		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("toString", 350));
			}
		}

		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax)
			{
				if (deep > 0)
				{
					if (dataItemList == null)	{ InitClass(); }
					list.AddList(dataItemList);
				}
			}
		}

		public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "adapter":		if (this.adapter != null)	{ return new StringObject(adapter.Name); }	else { return new StringObject("-"); }
			}
			return base.GetDataItemStringObject(discriptor);
		}

		public override string ToString()
		{
 			return "Nur eine leere Basisklasse";
		}

		/// <summary>
		/// False when no adapter is set; otherwise the adapter's isOnline value.
		/// </summary>
		public bool IsOnline()
		{
			bool ret = false;

			if (this.adapter != null) { ret = this.adapter.isOnline.Wert; }
			return ret;
		}

		/// <summary>
		/// Empty result, with parVersion left unchanged, while offline or before BaseInit.
		/// </summary>
		public string isRequiredVersion(ref string parVersion)
		{
			string ret = "";

			if (IsOnline() && daliUnitProperties != null)
			{
				ret = daliUnitProperties.isRequiredVersion(ref parVersion);
			}
			return ret;
		}


		/// <summary>
		/// The previous adapter is closed and removed before the new one is registered and linked
		/// back to this unit; passing null just drops the current adapter.
		/// </summary>
		public virtual void SetAdapter(Adapter.Adapter_Base adapter)
		{
			if (this.adapter != null)
			{
				this.adapter.Close();
				this.Delete(this.adapter);
			}

			if (adapter != null)
			{
				this.Add(adapter, TypeMessageFilter.OnlyChangeElement);
				adapter.SetDaliUnit(this);
				if (this.daliPortContainer != null) { this.daliPortContainer.SetAdapter(adapter); }
			}

			this.adapter = adapter;
		}

		public virtual void ReceiveTextMessage(string text)
		{
			if (this.onReceiveTextMessage != null)
			{
				this.onReceiveTextMessage(text);
			}
		}

		/// <summary>
		/// Ports come online first, then after a 10 ms pause the properties; GoOffline reverses the
		/// order, clearing the properties before the ports.
		/// </summary>
		public virtual void GoOnline()
		{
			if (this.daliPortContainer != null)
			{
				this.daliPortContainer.GoOnline();
			}
			Thread.Sleep(10);
			if (this.daliUnitProperties != null)
			{
				this.daliUnitProperties.GoOnline();
			}
		}

		public virtual void GoOffline()
		{
			if (this.daliUnitProperties != null)
			{
				this.daliUnitProperties.GoOffline();
			}

			if (this.daliPortContainer != null)
			{
				this.daliPortContainer.GoOffline();
			}
		}

		public virtual void ClearCommunication()
		{
		}

		public virtual void Close()
		{
			if (this.adapter != null)
			{
				this.adapter.Close();
			}
		}

		/// <summary>
		/// Default sizes for derived units to override.
		/// </summary>
		public virtual int VolatileVariableCount {	get {	return 200;	} }
		public virtual int PersitentVariableCount { get {	return 100;	} }
		public virtual int EventListCount { get {	return 200;	} }
		public virtual int StepCount {	get {	return 3000; } }
	}
}
