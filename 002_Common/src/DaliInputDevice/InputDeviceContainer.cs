/*
 * Keeps the list of input devices found on the bus ports and routes incoming bus items to them.
 * Init hooks one shared handler onto every port, so GetDaliItem sees all three-byte traffic. It
 * records the broadcast DTR values, forwards items to the matching devices and creates a device
 * when an unknown address replies. Search sends blocks of eight queries per port and, as each
 * block's result arrives, creates, updates or deletes devices before sending the next block. Scan
 * shares the same progress object, runs Search first when the list is empty and then hands the
 * work to ScanManagerPorts.
 */
using System;
using Common;
using DaliCommunication;

namespace DaliInputDevice
{
  ///<summary>
  /// Container fr InputDevices-Objekte
  ///</summary>
  public class InputDeviceContainer : Element
  {
    public DaliCommunication.DaliPortContainer daliPortContainer;
    public InputChannelContainer inputChannelContainer;

    /// <summary>
    /// Passed to every InputDevice created in GetNewDevice; it may stay null when the one-argument
    /// constructor is used.
    /// </summary>
    private Common.DataChangeLog dataChangeLog;
    private DaliCommunication.ReceiveDaliItemEventHandler daliItemEventHandler;

    /// <summary>
    /// Last values seen in the three all-address commands handled in GetDaliItem, copied into each
    /// device created later so that new devices start with the current register values.
    /// </summary>
    byte dtr;
    byte dtr1;
    byte dtr2;

    /// <summary>
    /// One progress object is shared by Search and Scan; both refuse to start unless IsFree reports
    /// it idle, so only one of them runs at a time.
    /// </summary>
    private Common.Progress progress;
    public Progress Progress
		{
			get { return progress; }
		}

		/// <summary>
		/// Each constructor stores its optional references first and then calls this. The same
		/// delegate instance is added to every non-null port, so all ports feed GetDaliItem.
		/// </summary>
		public void Init(DaliCommunication.DaliPortContainer daliPortContainer)
		{
			this.xmlName = "InputDeviceContainer";
      this.name = "InputDeviceContainer";
      this.isOnlyContainer = true;
      this.isClearable = true;

      progress = new Common.Progress();

      daliItemEventHandler = new DaliCommunication.ReceiveDaliItemEventHandler( GetDaliItem  );

      this.daliPortContainer = daliPortContainer;
      for ( byte  i = 0; i < daliPortContainer.Count; i++ )
      {
        DaliCommunication.DaliPort daliPort = (DaliCommunication.DaliPort) daliPortContainer.GetElement( i );
        if ( daliPort != null ) daliPort.OnReceiveDaliItem += daliItemEventHandler;
      }  
		}
    /// <summary>
    /// Serialises GetNewDevice, which can be reached from sequence results and from received bus
    /// items.
    /// </summary>
    object createLocker = new object();
    public InputDeviceContainer( DaliCommunication.DaliPortContainer daliPortContainer )
		{
      Init( daliPortContainer );
		}

    public InputDeviceContainer( DaliCommunication.DaliPortContainer daliPortContainer, DataChangeLog dataChangeLog )
		{
      this.dataChangeLog = dataChangeLog;
      Init( daliPortContainer );
    }

    public InputDeviceContainer( DaliCommunication.DaliPortContainer daliPortContainer, InputChannelContainer inputChannelContainer, DataChangeLog dataChangeLog )
    {
      this.inputChannelContainer = inputChannelContainer;
      this.dataChangeLog = dataChangeLog;
      Init( daliPortContainer );
    }

    public override void ClearContainer()
    {
      base.ClearContainer ();

      // The channel container is cleared through ClearContainerBase, which empties only its own
      // elements.
      if ( inputChannelContainer != null ) inputChannelContainer.ClearContainerBase();
    }

    public void  ClearContainerBase()
    {
      // Empties only this container, leaving the channel container untouched.
      base.ClearContainer ();
    }

    public override void FillDataItemDiscriptorList (DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
    {
      // With no devices, the class-level item descriptors are added at most once, when
      // InputDevice.dataItemList is still null. Example: deep 2 and deepMax 3 give deep−1 = 1,
      // which lies within 1..deepMax, so the list is built and added.
      if ( this.Count == 0 )
      {
        if ( deep - 1  <= deepMax && deep - 1 > 0 && InputDevice.dataItemList == null )
        {
          InputDevice.InitClass();
          list.AddList( InputDevice.dataItemList );
        }
      }
      else base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
    }

    public override string ToString ()
    {
      return this.container == null || this.container.Count == 0 ? "No InputDevice" : "InputDevice count: " + this.container.Count.ToString();
    }

    public Common.CancelProgressEventHandler dlgSearchCancelProgressEventHandler;
    bool scanAfterSearch;
    /// <summary>
    /// Stores the caller's callback for SearchFinished, and clears scanAfterSearch so that the
    /// progress object is reset to a single slot.
    /// </summary>
    public bool Search( uint portMask, DaliCommunication.ScanResultEventHandler searchResult )
    {
      if ( !progress.IsFree() )
      return false;

      this.searchResult = searchResult;
      this.scanAfterSearch = false;

      return Search( portMask );
    }

    bool searchCancel;
    bool searchRunning;
    uint searchActualStep;
    uint searchStepCount;
    ScanResultEventHandler searchResult;

    public bool Search( uint portMask )
    {
      // One step per bit set in the lower 16 bits of portMask, times the eight blocks of eight
      // addresses sent per port. Example: mask 0b101 selects two ports, giving 16 steps.
      searchStepCount = 0;
      byte portIndex;
      for ( portIndex = 0; portIndex < 16; portIndex++ )
      {
        if ( ( portMask & ( 1 << portIndex ) ) != 0 ) searchStepCount++;
      }
      if ( searchStepCount == 0 ) return false;
      searchStepCount *= 8;
      searchActualStep = 0;

      if ( dlgSearchCancelProgressEventHandler == null ) dlgSearchCancelProgressEventHandler = new Common.CancelProgressEventHandler( SearchCancel );
      // The cancel handler is removed again in SearchFinished.
      progress.OnCancelProgress += dlgSearchCancelProgressEventHandler;

      // When called from Scan, the size already set there is kept, so slot 0 shows the search and
      // the later slots show the per-port scan.
      if ( !scanAfterSearch ) progress.SetSize ( 1 );
      progress.SetStepCount( 0, searchStepCount );
      progress.Start();

      searchCancel = false;
      searchRunning = true;

      // The first block covers addresses 0 to 7. The tag holds the block's first address so that
      // the result handler knows which addresses the eight replies belong to.
      byte addr = 0;
      DaliSequence daliSequence = new DaliSequence( new DaliSequenceResultEventHandler( DlgSearchDevicesSequenceResult ) );
      daliSequence.tag = addr;
      for ( byte i = 0; i < 8; ++i )
      {
        // Each query's first byte is the short address shifted left by one with the low bit set.
        daliSequence.AddThreeByteCommand ( ( byte ) ( ( addr << 1 ) | 1 ), ( byte ) 192, ( byte ) 154, null );
        addr++;
      }

      if ( daliPortContainer.SendDaliSequence ( daliSequence, portMask ) != 0 ) return true;

      searchRunning = false;
      progress.Finished();
      progress.OnCancelProgress -= this.dlgSearchCancelProgressEventHandler;

      return false;
    }

    /// <summary>
    /// True finishes the search at once. False only sets a flag, which the next arriving sequence
    /// result checks before it ends the search.
    /// </summary>
    public void SearchCancel(  bool inAnyCase )
    {
      searchCancel = true;
      if ( inAnyCase ) SearchFinished ( false );
    }

    /// <summary>
    /// Runs once per finished block on one port. Reply index i maps to address tag + i.
    /// </summary>
    public void DlgSearchDevicesSequenceResult ( byte port, DaliCommunication.TypeSequenceResult result, DaliSequence sequence )
    {
      if ( result != TypeSequenceResult.Ok || this.searchCancel )
      {
        SearchFinished ( false );
        return;
      }
      
      InputDevice inputDevice;

      byte addr = 0;
      try
      {
        addr = ( byte ) sequence.tag;
      }
      catch
      {
        return;
      }

      searchActualStep++;

      if ( progress != null ) progress.SetStep ( 0, searchActualStep );

      for ( byte i = 0; i < 8; ++i )
      {
        // A value reply creates or keeps the device and sets its channel size from the reply. An
        // invalid reply creates or keeps the device without a size. Any other reply deletes a
        // device already stored at that address.
        switch ( sequence.GetReplyType ( i ) )
        {
          case TypeReply.Value :
            inputDevice = this.GetDevice ( port, ( byte ) ( addr + i ) );
            if ( inputDevice == null ) inputDevice = this.GetNewDevice ( port, ( byte ) ( addr + i ) );
            if ( inputDevice != null ) inputDevice.SetChannelSize ( sequence.GetReplyValue ( i ) );
            break;
          case TypeReply.Invalid :
            inputDevice = this.GetDevice ( port, ( byte ) ( addr + i ) );
            if ( inputDevice == null ) this.GetNewDevice ( port, ( byte ) ( addr + i ) );
            break;
          default :
            inputDevice = this.GetDevice ( port, ( byte ) ( addr + i ) );
            if ( inputDevice != null ) this.Delete ( inputDevice );
            break;
        }
      }

      // Tags run 0, 8, …, 56, so each port gets exactly eight blocks and the last one covers
      // addresses 56 to 63. The next block goes only to the port that answered.
      if ( addr < 55 )
      {
        addr += 8;

        DaliSequence daliSequence = new DaliSequence ( new DaliSequenceResultEventHandler ( DlgSearchDevicesSequenceResult ) );
        daliSequence.tag = addr;

        for ( byte i = 0; i < 8; ++i )
        {
          daliSequence.AddThreeByteCommand ( ( byte ) ( ( addr << 1 ) | 1 ), ( byte ) 192, ( byte ) 154, null );
          addr++;
        }

        DaliPort daliPort = (DaliPort) this.daliPortContainer.GetElement ( port );
        if ( daliPort != null ) daliPort.SendSequence ( daliSequence );
      }
      else if ( searchActualStep >= searchStepCount ) SearchFinished ( true );

      return;
    }

    private void SearchFinished ( bool ok )
    {
      if ( !searchRunning ) return;
      searchRunning = false;
      progress.Finished();

      // During Scan this callback is StartScanAfterSearch, which continues into the scan on
      // success.
      if ( this.searchResult != null ) searchResult(ok);

      // Removes the handler added in Search, so a later search does not register it twice.
      progress.OnCancelProgress -= this.dlgSearchCancelProgressEventHandler;
    }

    private void StartScanAfterSearch (bool ok)
    {
      if (ok) this.StartScan ();
      else progress.Finished();
    }


    Common.DataItemDiscriptorList scanDataItemListList;
    ScanResultEventHandler scanResult;
    uint scanPortMask;

    public bool Scan ( uint portMask, Common.DataItemDiscriptorList scanDataItemListList, DaliCommunication.ScanResultEventHandler scanResult )
    {
      if ( !progress.IsFree() )
      return false;

      if ( this.daliPortContainer == null 
         || this.daliPortContainer.daliUnit == null 
         || this.daliPortContainer.daliUnit.adapter == null 
         || !this.daliPortContainer.daliUnit.adapter.isOnline.Wert ) return false;

      if ( scanDataItemListList == null || scanDataItemListList.Count == 0 ) return false;

      this.scanPortMask = portMask;
      this.scanDataItemListList = scanDataItemListList;
      this.scanResult = scanResult;

      // Slot 0 is the search and slot 1 + i belongs to port i. Only ports below the container
      // count are considered here, while Search looks at 16 mask bits.
      progress.SetSize( (byte) (  daliPortContainer.Count + 1) );

      progress.Clear();
      byte portCount = 0;
      for( byte i = 0; i < this.daliPortContainer.Count; i++ )
      {
        if ( ( portMask  & ( 1 << i ) ) != 0 )
        {
          portCount++;
          // Each selected port gets one step per descriptor per short address 0 to 63. Example:
          // three descriptors give 192 steps.
          progress.SetStepCount( ( byte ) ( 1 + i ),  ( uint ) ( this.scanDataItemListList.Count * 64 * 1 * 1 ) );
        }
      }
      
      if ( portCount == 0 )
      {
        progress.Clear();
        return false;
      }

      // With no devices known, the search runs first. scanAfterSearch keeps the progress layout
      // set above, and the callback is swapped to StartScanAfterSearch.
      if ( this.Count == 0 ) 
      {
        scanAfterSearch = true;
        if ( Search ( scanPortMask ) )
        {
          this.searchResult = new ScanResultEventHandler( StartScanAfterSearch );
          return true;
        }
        else
				{
          return false;
				}
      }

      scanAfterSearch = false;
      StartScan();
      return true;
    }
    
    public void StartScan()
    {
      // Does nothing when there are still no devices after the search.
      if ( this.Count == 0 ) return;
  
      ScanManagerPorts scanManagerPorts = new ScanManagerPorts ( this.scanDataItemListList, this, this.daliPortContainer, this.scanPortMask, this.scanResult, this.progress, 1 );
      scanManagerPorts.Start();
    }
 
    /// <summary>
    /// Linear search by port and short address, done without taking createLocker.
    /// </summary>
    public InputDevice GetDevice(byte port, byte shortAddress) 
    {
      if ( container != null)
      {
        foreach ( InputDevice inputDevice in container )
        {
          if ( inputDevice.port.Wert == port && inputDevice.shortAddress.Wert == shortAddress ) return inputDevice;
        }
      }
      return null;
    }

    public InputDevice GetNewDevice(byte port, byte shortAddress)
    {
      InputDevice inputDevice = null;
      // The check for an existing device is repeated inside the lock, so two callers asking for
      // the same port and address get one device.
      lock (createLocker)
      {
        if (container != null)
        {
          foreach (InputDevice _inputDevice in container)
          {
            if (_inputDevice.port.Wert == port && _inputDevice.shortAddress.Wert == shortAddress)
            {
              inputDevice = _inputDevice;
              break;
            }
          }
        }
        if (inputDevice == null)
        {
          inputDevice = new InputDevice(this, this.dataChangeLog);
          // Port and address are set as valid values. The DTR copies are stored through Wert only,
          // unlike the ValidWert used in GetDaliItem.
          inputDevice.port.ValidWert = port;
          inputDevice.shortAddress.ValidWert = shortAddress;
          inputDevice.dtr.Wert = this.dtr;
          inputDevice.dtr1.Wert = this.dtr1;
          inputDevice.dtr2.Wert = this.dtr2;
          this.Add(inputDevice);
        }
      }
      return inputDevice;
    }

    public override void GetDaliItem(DaliItem daliItem)
    {
      // Only three-byte items are handled.
      if ( daliItem.type != TypDaliItemTyp.ThreeByte ) return;

      switch( daliItem.cmdAdressTyp )
      {
        case TypCmdAdress.All:
          // Under the all-address type with group 0, the three commands update the stored DTR
          // bytes and push them to every device as valid values.
          if ( daliItem.group == 0 )
          {
            switch ( daliItem.cmdNr )
            {
              case TypeCmdNr.Cmd_C10257:
                dtr = daliItem.thirdByte;
                if ( this.container != null ) foreach ( InputDevice inputDevice in this.container ) inputDevice.dtr.ValidWert = dtr;
                break;
              case TypeCmdNr.Cmd_C10273:
                dtr1 = daliItem.thirdByte;
                if ( this.container != null ) foreach ( InputDevice inputDevice in this.container ) inputDevice.dtr1.ValidWert = dtr1;
                break;
              case TypeCmdNr.Cmd_C10274:
                dtr2 = daliItem.thirdByte;
                if ( this.container != null ) foreach ( InputDevice inputDevice in this.container ) inputDevice.dtr2.ValidWert = dtr2;
                break;
            }
          }
          break;
        case TypCmdAdress.Broadcast :
          if ( this.container != null ) foreach ( InputDevice inputDevice in this.container ) inputDevice.GetDaliItem( daliItem );
          break;
        // A directed item goes to its device. An unknown address is added only when the item is a
        // reply that did not time out.
        case TypCmdAdress.Address :
          InputDevice dev = GetDevice( daliItem.port, daliItem.cmdAdressValue );
          if ( dev != null ) dev.GetDaliItem ( daliItem );
          else if ( daliItem.group == TypDaliItemGroup.Reply && ! daliItem.replyTimeout )
          {
            dev = this.GetNewDevice( daliItem.port, daliItem.cmdAdressValue );
            if ( dev != null ) dev.GetDaliItem( daliItem );
          }
          break;
      }   
    }

    public InputChannel GetMakeInputDeviceChannel( byte port, byte shortAddress, byte channel )
    {
      InputDevice inputDevice = null;
      InputChannel inputChannel = null;
      inputDevice = this.GetDevice( port, shortAddress );
      if (inputDevice != null)
      {
        // With a known channel size, channels at or beyond it give null. Without a size, the
        // channel is requested with true, and control falls through to the same call below.
        if (inputDevice.channelSize.Valid)
        {
          if (channel < inputDevice.channelSize.Wert)
          {
            inputChannel = inputDevice.GetInputChannel(channel, false);
            return inputChannel;
          }
          else return null;
        }
        else inputChannel = inputDevice.GetInputChannel( channel, true );
      }
      else
      {
        // A device is created only for an existing port, a short address of at most 63 and a
        // channel from 1 to 127. Otherwise the result is null.
        if ( port < daliPortContainer.Count && shortAddress <= 63 && channel > 0 && channel <= 127 ) inputDevice = this.GetNewDevice( port, shortAddress );
        else return null;
      }

      inputChannel = inputDevice.GetInputChannel( channel, true );
      return inputChannel;
    }
  }
}
