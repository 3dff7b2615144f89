/*
 * Moves the data buffer to and from a connected adapter in chunks, one request at a time. Write or
 * Read checks the preconditions and sends the first chunk. The reply callback then checks the
 * reply, advances actualAdressOffset and sends the next chunk, until nothing is left. Finished
 * clears mode, closes the progress channel and calls the result delegate. A cancel from the
 * progress only sets flagCancel, which the next reply acts on. Size query, Stop and ReadAndStart
 * are single request/reply exchanges on the same mode gate.
 */
using DaliCommunication.Adapter;
using Common;
using System;

namespace DaliCommunication
{
  public class ConfigurationBinary
  {
    /// <summary>
    /// Nothing means idle; every start method refuses to run unless mode is Nothing.
    /// </summary>
    enum TypeMode {Nothing, Write, Read, UpdateSize, Stop, ReadAndRun}
    /// <summary>
    /// Each package holds PackageSize - 8 data bytes: with PackageSize 64 the package array is 63
    /// bytes, the 7 header bytes are at 0..6 and 56 data bytes are at 7..62.
    /// </summary>
    const byte locConHeaderOffset = 8;
    
    /// <summary>
    /// Write sends these bytes and Read fills them; their length sets how much is transferred.
    /// </summary>
    public byte[] data;
    
    DaliCommunication.Adapter.Adapter_Base adapter;
    Progress progress;
    byte progressChannel;
    TypeMode mode;
    DlgConfigurationResult dlgConfigurationResult;
    public CancelProgressEventHandler dlgCancelProgressEventHandler;
    bool flagCancel;
    /// <summary>
    /// Bytes of data already confirmed; the next chunk starts here.
    /// </summary>
    int actualAdressOffset;
    uint size;
    uint address;
    uint configurationSize;

    public ConfigurationBinary()
    {
    }

    public uint Size
    {
      get
      {
        // The getter always reports the current length of data, 0 when null.
        if (data == null)
        {
          size = 0;
        }
        else
        {
          size = (uint)data.Length;
        }
        return size;
      }
      set
      {
        // A different size discards the contents and allocates a new zeroed buffer, or none for 0;
        // the same size keeps the data.
        if (size != value)
        {
          data = null;
          size = value;
          if (size > 0)
          {
            data = new byte[size];
          }
        }
      }
    }

    public uint Address
    {
      get
      {
        return address;
      }
      set
      {
        // Base address on the adapter; each chunk is sent at this address plus its offset in data.
        address = value;
      }
    }

    public uint ConfigurationSize
    {
      get { return configurationSize; }
    }

    public bool IsFree()
    {
      // True only when no operation is waiting for a reply.
      if (mode == TypeMode.Nothing)
      {
        return true;
      }
      return false;
    }

    private void Finished(bool ok, TypeConfigurationError error)
    {
      // mode is cleared before the callback, so the callback may start the next operation at once.
      actualAdressOffset = 0;
      mode = TypeMode.Nothing;
      if (progress != null)
      {
        progress.SetStepFinished(progressChannel);
        // Removes the same delegate instance that Write or Read added.
        progress.OnCancelProgress -= dlgCancelProgressEventHandler;
      }
      if (dlgConfigurationResult != null)
      {
        dlgConfigurationResult(ok, error);
      }
    }

    public void CancelProgress(bool inAnyCase)
    {
      // Only sets the flag; the transfer stops when the next adapter reply is handled.
      flagCancel = true;
    }

    public bool Write(Adapter_Base adapter, Progress progress, byte progressChannel,
      DlgConfigurationResult dlgConfigurationResult)
    {
      // The adapter must be online and there must be data to send.
      if (mode != TypeMode.Nothing || adapter == null || !adapter.isOnline.Wert || data == null || data.Length == 0)
      {
        return false;
      }

      if (progress != null)
      {
        this.progress = progress;
        this.progressChannel = progressChannel;
        // Rounds the chunk count up: 100 bytes at 56 per package gives 100 / 56 = 1, and 1 * 56 <
        // 100 makes it 2.
        int count = data.Length / (adapter.PackageSize - locConHeaderOffset);

        if (count * (adapter.PackageSize - locConHeaderOffset) < data.Length)
        {
          count++;
        }

        this.progress.SetStepCount(progressChannel, (uint)count);
        this.progress.SetStep(progressChannel, 0);

        // Created once and reused, so Finished can remove it again.
        if (dlgCancelProgressEventHandler == null)
        {
          dlgCancelProgressEventHandler = new CancelProgressEventHandler(CancelProgress);
        }

        this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
      }

      mode = TypeMode.Write;
      actualAdressOffset = 0;
      flagCancel = false;
      this.adapter = adapter;
      this.dlgConfigurationResult = dlgConfigurationResult;

      return WriteStep();
    }

    private bool WriteStep()
    {
      // PackageSize - 1 bytes, enough for the 7 header bytes plus PackageSize - 8 data bytes.
      byte[] package = new byte[adapter.PackageSize - 1];

      if (mode != TypeMode.Write)
      {
        return true;
      }

      int count;

      // A full chunk while more than one package remains, else the rest of data.
      if (data.Length - actualAdressOffset > (adapter.PackageSize - locConHeaderOffset))
      {
        count = adapter.PackageSize - locConHeaderOffset;
      }
      else
      {
        count = data.Length - actualAdressOffset;
      }

      // count drops to 0 once the offset reaches the end of data, which is the normal end of the
      // transfer.
      if (count <= 0)
      { // ALLES OK
        Finished(true, TypeConfigurationError.NoError);
        return true;
      }

      package[0] = 0;
      // Header after the command byte: bytes 1..4 hold the target address, and bytes 5..6 hold the
      // number of data bytes that follow.
      Binary.SetUInt32(package, 1, (uint)(actualAdressOffset + address));
      Binary.SetUInt16(package, 5, (ushort)count);

      for (ushort i = 0; i < count; i++)
      {
        package[7 + i] = data[actualAdressOffset + i];
      }

      if (progress != null)
      {
        progress.SetStepNext(progressChannel);
      }

      // The reply arrives in WriteConfigurationResult, which sends the next chunk, so only one
      // chunk is in flight.
      return adapter.ConfigurationSend(package, WriteConfigurationResult, null);
    }

    public void WriteConfigurationResult(byte[] package, object parTag)
    {
      // Cancel is seen only here, when a reply arrives.
      if (flagCancel)
      { // Abbruch
        Finished(false, TypeConfigurationError.WriteCancel);
        flagCancel = false;
        return;
      }

      // A reply needs the full 7-byte header and 0 in its first byte.
      if (package.Length < 7 || package[0] != 0)
      { // Falsche Antwort
        Finished(false, TypeConfigurationError.WriteWrongAnswer);
        return;
      }

      // Address and count are read low byte first: bytes 0x38, 0, 0, 0 give address 56.
      uint tempAddress = package[1];
      tempAddress |= (uint)package[2] << 8;
      tempAddress |= (uint)package[3] << 16;
      tempAddress |= (uint)package[4] << 24;

      ushort tempCount = package[5];
      tempCount |= (ushort)(package[6] << 8);

      for (int i = 0; i < tempCount; i++)
      {
        // The echoed bytes are checked against data before advancing, with the reply address minus
        // the base address used as the index into data.
        if (tempAddress < address || i + tempAddress - address >= data.Length || i + 7 >= package.Length || data[i + tempAddress - address] != package[i + 7])
        {
          Finished(false, TypeConfigurationError.WriteWrongAnswer);
          return;
        }
      }

      // Advances by the count the adapter echoed, not the count sent.
      actualAdressOffset += tempCount;
      WriteStep();
    }

    public bool Read(Adapter_Base adapter, Progress progress, byte progressChannel,
      DlgConfigurationResult dlgConfigurationResult)
    {
      // Same rules as Write; data must already have the length to read, for example through Size.
      if (mode != TypeMode.Nothing || adapter == null || !adapter.isOnline.Wert || data == null || data.Length == 0)
      {
        return false;
      }

      if (progress != null)
      {
        this.progress = progress;
        this.progressChannel = progressChannel;
        int count = data.Length / (adapter.PackageSize - locConHeaderOffset);

        if (count * (adapter.PackageSize - locConHeaderOffset) < data.Length)
        {
          count++;
        }

        this.progress.SetStepCount(progressChannel, (uint)count);
        this.progress.SetStep(progressChannel, 0);

        if (dlgCancelProgressEventHandler == null)
        {
          dlgCancelProgressEventHandler = new CancelProgressEventHandler(CancelProgress);
        }

        this.progress.OnCancelProgress += dlgCancelProgressEventHandler;
      }

      mode = TypeMode.Read;
      actualAdressOffset = 0;
      flagCancel = false;
      this.adapter = adapter;
      this.dlgConfigurationResult = dlgConfigurationResult;
      return ReadStep();
    }

    private bool ReadStep()
    {
      byte[] package = new byte[adapter.PackageSize - 1];

      if (mode != TypeMode.Read)
      {
        return true;
      }

      int count;

      if (data.Length - actualAdressOffset > (adapter.PackageSize - locConHeaderOffset))
      {
        count = adapter.PackageSize - locConHeaderOffset;
      }
      else
      {
        count = data.Length - actualAdressOffset;
      }

      if (count <= 0)
      { // ALLES OK
        Finished(true, TypeConfigurationError.NoError);
        return true;
      }

      package[0] = 1;

      // The request carries only the header; the bytes come back in the reply.
      Binary.SetUInt32(package, 1, (uint)(actualAdressOffset + address));
      Binary.SetUInt16(package, 5, (ushort)count);

      if (progress != null)
      {
        progress.SetStepNext(progressChannel);
      }
      return adapter.ConfigurationSend(package, ReadConfigurationResult, null);
    }

    public void ReadConfigurationResult(byte[] package, object parTag)
    {
      if (flagCancel)
      { // Abbruch
        Finished(false, TypeConfigurationError.ReadCancel);
        flagCancel = false;
        return;
      }

      // A read reply also needs 0 in its first byte.
      if (package.Length < 7 || package[0] != 0)
      { // Falsche Antwort
        Finished(false, TypeConfigurationError.ReadWrongAnswer);
        return;
      }

      uint tempAddress = package[1];
      tempAddress |= (uint)package[2] << 8;
      tempAddress |= (uint)package[3] << 16;
      tempAddress |= (uint)package[4] << 24;

      ushort tempCount = package[5];
      tempCount |= (ushort)(package[6] << 8);

      for (int i = 0; i < tempCount; i++)
      {
        if (tempAddress < address || i + tempAddress - address >= data.Length || i + 7 >= package.Length)
        {
          Finished(false, TypeConfigurationError.ReadWrongAnswer);
          return;
        }

        // Copies the returned bytes into data at the offset of the address the reply names.
        data[i + tempAddress - address] = package[i + 7];
      }

      actualAdressOffset += tempCount;
      ReadStep();
    }

    public bool UpdataConfigurationSize(Adapter_Base adapter, DlgConfigurationResult dlgConfigurationResult)
    {
      if (mode != TypeMode.Nothing || adapter == null)
      {
        return false;
      }

      mode = TypeMode.UpdateSize;

      this.adapter = adapter;
      this.dlgConfigurationResult = dlgConfigurationResult;

      // A request package with only the command byte set.
      byte[] package = new byte[adapter.PackageSize - 1];

      package[0] = 4;

      return adapter.ConfigurationSend(package, UpdataConfigurationSizeResult, null);
    }

    public void UpdataConfigurationSizeResult(byte[] package, object parTag)
    {
      mode = TypeMode.Nothing;
      // The size reply must carry 3 in its first byte, with the size in bytes 1..4.
      if (package[0] != 3)
      { // Falsche Antwort
        Finished(false, TypeConfigurationError.SizeWrongAnswer);
        return;
      }
      configurationSize = Binary.GetUInt32(package, 1);
      Finished(true, TypeConfigurationError.NoError);
    }

    public bool Stop(Adapter_Base adapter, DlgConfigurationResult dlgConfigurationResult)
    {
      if (mode != TypeMode.Nothing || adapter == null || !adapter.isOnline.Wert)
      {
        return false;
      }

      mode = TypeMode.Stop;

      this.adapter = adapter;
      this.dlgConfigurationResult = dlgConfigurationResult;

      byte[] package = new byte[adapter.PackageSize - 1];

      package[0] = 5;

      return adapter.ConfigurationSend(package, StopResult, null);
    }

    public void StopResult(byte[] package, object parTag)
    {
      mode = TypeMode.Nothing;
      
      // The reply must echo command 5.
      if (package[0] != 5)
      { // Falsche Antwort
        Finished(false, TypeConfigurationError.StopWrongAnswer);
        return;
      }

      Finished(true, TypeConfigurationError.NoError);
    }

    public bool ReadAndStart(Adapter_Base adapter, DlgConfigurationResult dlgConfigurationResult)
    {
      if (mode != TypeMode.Nothing || adapter == null || !adapter.isOnline.Wert)
      {
        return false;
      }

      mode = TypeMode.Stop;

      this.adapter = adapter;
      this.dlgConfigurationResult = dlgConfigurationResult;

      byte[] package = new byte[adapter.PackageSize - 1];

      package[0] = 6;

      return adapter.ConfigurationSend(package, ReadAndStartResult, null);
    }

    public void ReadAndStartResult(byte[] package, object parTag)
    {
      mode = TypeMode.Nothing;

      // The reply must echo command 6.
      if (package[0] != 6)
      { // Falsche Antwort
        Finished(false, TypeConfigurationError.ReadAndStartWrongAnswer);
        return;
      }

      Finished(true, TypeConfigurationError.NoError);
    }
  }
}
