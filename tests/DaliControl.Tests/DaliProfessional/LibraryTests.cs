using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DaliCommunication;
using DaliCommunication.Adapter.USB;
using DaliInputDevice;
using DaliUnit.Professional;
using Common;
using Common.Controls;
using Professional;
using RenteLor;
using Xunit;

namespace DaliControl.Tests.DaliProfessional
{
    /// <summary>
    /// Job L7: 002's library level (frames, sequences, addressing, gear and input-device search and scan,
    /// relays, trace decoding) on a line of
    /// the adapter stand-in.
    /// </summary>
    [Collection("CoreProject")]
    public class LibraryTests
    {
        [Fact]
        public void AddressingFramesAndSequencesOnOneLine()
        {
            SyrovioConnectedControllerDevices entry = new SyrovioConnectedControllerDevices();
            ISyrovioControllerDevice[] devices;
            entry.GetConnectedControllerDevices(out devices);
            devices[0].Open();
            try
            {
                DaliPort line = (DaliPort)((SyrovioControllerDevice)devices[0]).DaliUnit.daliPortContainer.container[3];
                ControlGear gear = SimulatedDevices.Devices[0].Bus.Lines[3].Gear[0];
                gear.ShortAddress = 255;

                // addressing: random address, binary search, short address 0
                List<TypeAddressingResult> results = new List<TypeAddressingResult>();
                ManualResetEvent done = new ManualResetEvent(false);
                Assert.True(new Addressing2_Ballast(line).Start((port, result, sa, random) =>
                {
                    lock (results) results.Add(result);
                    if (result == TypeAddressingResult.Finish) done.Set();
                }));
                Assert.True(done.WaitOne(20000));
                Assert.Equal(0, gear.ShortAddress);
                Assert.Contains(results, r => r == TypeAddressingResult.SetAddress || r == TypeAddressingResult.FoundAddress);

                // one frame: arc power 100 to short address 0, then query the level
                gear.Level = 0;
                DaliEvent arcPower = new DaliEvent(0, 0, TypeDaliEventType.TwoByte, 0x00, 100);
                arcPower.FlagPort = 3;
                line.SendDaliEventSync(arcPower, (e, d) => { });
                DaliEvent query = new DaliEvent(0, 0, TypeDaliEventType.TwoByte, 0x01, 160);
                query.FlagPort = 3;
                DaliEvent reply = null;
                line.SendDaliEventSync(query, (e, d) => reply = e);
                Assert.Equal(TypeDaliEventType.Reply, reply.type);
                Assert.Equal(100, reply.b0);

                // a sequence: DTR0 = 200, store as max level, query max level, query a missing gear
                DaliSequence sequence = new DaliSequence(TypePriority.Command);
                sequence.AddTwoByteCommand(0xA3, 200);
                sequence.AddTwoByteCommand(0x01, 42);
                sequence.AddTwoByteCommand(0x01, 42);
                sequence.AddTwoByteCommand(0x01, 161);
                sequence.AddTwoByteCommand(0x7F, 161);
                Assert.Equal(TypeSequenceResult.Ok, line.SendSequenceSync(sequence));
                Assert.Equal(Common.TypeReply.Value, sequence.GetReplyType(3));
                Assert.Equal(200, sequence.GetReplyValue(3));
                Assert.Equal(Common.TypeReply.Timeout, sequence.GetReplyType(4));
            }
            finally
            {
                devices[0].Dispose();
                entry.Dispose();
            }
        }

        /// <summary>Starts a search or scan and waits for its result.</summary>
        static bool Finished(Func<ScanResultEventHandler, bool> start)
        {
            bool result = false;
            ManualResetEvent done = new ManualResetEvent(false);
            Assert.True(start(ok => { result = ok; done.Set(); }));
            Assert.True(done.WaitOne(30000));
            return result;
        }

        [Fact]
        public void GearIsSearchedAndScannedAndInputDevicesAreSearched()
        {
            DaliLine lineA = SimulatedDevices.Devices[0].Bus.Lines[0];
            byte couplerAddress = lineA.Couplers[0].ShortAddress;
            for (byte i = 0; i < 3; i++)
                lineA.Gear[i].ShortAddress = i;
            lineA.Gear[1].MaxLevel = 200;
            lineA.Couplers[0].ShortAddress = 5;
            try
            {
                ControllerDeviceTests.WithDevice(device =>
                {
                    DaliUnit_Professional_4P_4R unit = (DaliUnit_Professional_4P_4R)((SyrovioControllerDevice)device).DaliUnit;
                    DataItemDiscriptorList items = new DataItemDiscriptorList();
                    items.AddItem("levelMax");
                    items.AddItem("deviceType");
                    // an empty container searches the line first, then reads the items of each gear
                    Assert.True(Finished(done => unit.controlGearContainer.Scan(1, items, done)));
                    Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(a => unit.controlGearContainer.GetDevice(0, (byte)a) != null));
                    Assert.Equal(200, unit.controlGearContainer.GetDevice(0, 1).levelMax.Wert);
                    Assert.Equal(6, unit.controlGearContainer.GetDevice(0, 2).deviceType.Wert);

                    Assert.True(Finished(done => unit.inputDeviceContainer.Search(1, done)));
                    Assert.NotNull(unit.inputDeviceContainer.GetDevice(0, 5));
                    Assert.Null(unit.inputDeviceContainer.GetDevice(0, 63));
                });
            }
            finally
            {
                lineA.Gear[1].MaxLevel = 254;
                lineA.Couplers[0].ShortAddress = couplerAddress;
            }
        }

        [Fact]
        public void ScanOfALineReportsItsEndOnce()
        {
            ControlGear gear = SimulatedDevices.Devices[0].Bus.Lines[3].Gear[0];
            byte shortAddress = gear.ShortAddress;
            gear.ShortAddress = 0;
            try
            {
                ControllerDeviceTests.WithDevice(device =>
                {
                    DaliUnit_Professional_4P_4R unit = (DaliUnit_Professional_4P_4R)((SyrovioControllerDevice)device).DaliUnit;
                    DataItemDiscriptorList items = new DataItemDiscriptorList();
                    items.AddItem("levelMax");
                    int reports = 0;
                    ManualResetEvent done = new ManualResetEvent(false);
                    Assert.True(unit.controlGearContainer.Scan(8, items, ok => { Interlocked.Increment(ref reports); done.Set(); }));
                    Assert.True(done.WaitOne(30000));
                    Thread.Sleep(500);
                    Assert.Equal(1, reports);
                });
            }
            finally
            {
                gear.ShortAddress = shortAddress;
            }
        }

        [Fact]
        public void CancelledSearchOnAllLinesReportsOnce()
        {
            ControllerDeviceTests.WithDevice(device =>
            {
                InputChannelContainer channels = ((DaliUnit_Professional_4P_4R)((SyrovioControllerDevice)device).DaliUnit).inputChannelContainer;
                List<bool> reports = new List<bool>();
                Assert.True(channels.Search(0xF, ok => { lock (reports) reports.Add(ok); }));
                channels.Progress.CancelAction();
                Thread.Sleep(2000);
                lock (reports)
                    Assert.Equal(new[] { false }, reports);
            });
        }

        [Fact]
        public void AnswerBlockCompletesTheSequenceOnlyWithTheLastReply()
        {
            List<TypeSequenceResult> results = new List<TypeSequenceResult>();
            DaliSequence sequence = new DaliSequence((port, result, s) => results.Add(result));
            for (byte level = 160; level < 163; level++)
                sequence.AddTwoByteCommand(0x01, level);
            // as the adapter sends them: type, port, count, first index, 0, 0, then type and value per reply
            byte block = (byte)TypeDaliSequenceStepType.AnswerBlock, value = (byte)Common.TypeReply.Value;
            Assert.False(sequence.SetAnswer(new DaliSequenceStep(new byte[] { block, 0, 2, 0, 0, 0, value, 100, value, 254 }, 0)));
            Assert.Empty(results);
            Assert.True(sequence.SetAnswer(new DaliSequenceStep(new byte[] { block, 0, 1, 2, 0, 0, value, 1 }, 0)));
            Assert.Equal(TypeSequenceResult.Ok, Assert.Single(results));
            Assert.Equal(1, sequence.GetReplyValue(2));
        }

        [Fact]
        public void RelaysAreSwitchedByTextCommands()
        {
            ControllerDeviceTests.WithDevice(device =>
            {
                RelaisContainer relays = ((DaliUnit_Professional_4P_4R)((SyrovioControllerDevice)device).DaliUnit).relaisContainer;
                bool[] states = SimulatedDevices.Devices[0].Relays;
                relays.Close(1);
                for (int i = 0; i < 50 && relays.GetElement(1).ToString() != "On"; i++)
                    Thread.Sleep(100);
                Assert.Equal("On", relays.GetElement(1).ToString());
                Assert.True(states[1]);
                relays.Open(1);
                for (int i = 0; i < 50 && relays.GetElement(1).ToString() != "Off"; i++)
                    Thread.Sleep(100);
                Assert.Equal("Off", relays.GetElement(1).ToString());
                Assert.False(states[1]);
            });
        }

        [Fact]
        public void TraceDecodesQueriesRepliesAndCouplerSignals()
        {
            Common.DaliSystemFunction.Init();
            DaliItemGenerator generator = new DaliItemGenerator();

            DaliEvent query = new DaliEvent(1000, 0, TypeDaliEventType.TwoByte, (5 << 1) | 1, 160);
            DaliItem item = generator.MakeDaliItem(query);
            Assert.Equal(TypeCmdNr.Cmd_QueryActualLevel, item.cmdNr);
            Assert.Equal(5, item.cmdAdressValue);

            DaliEvent signal = new DaliEvent(1010, 0, TypeDaliEventType.ThreeByte, 3 << 1, 2);
            signal.b2 = 17;
            DaliItem coupler = generator.MakeDaliItem(signal);
            Assert.Equal(TypeCmdNr.Cmd_CouplerSignal, coupler.cmdNr);
            Assert.Equal(3, coupler.cmdAdressValue);
            Assert.Equal(2, coupler.channel);
            Assert.Equal(17, coupler.cmdValue);
        }

        [Fact]
        public void SixteenBitReplyWithoutHighByteKeepsOnlyTheLowByte()
        {
            // stored as InputChannel stores a reply pair: the high byte query timed out, the low byte answered
            ValidUInt16 value = new ValidUInt16();
            value.ValidWert = 0x1234;
            value.ClearSetReplayHigh(TypeReply.Timeout, 0, false);
            value.SetReplayLow(TypeReply.Value, 0x56);
            Assert.Equal(0x56, value.Wert);
        }

        [Fact]
        public void SignalModeReplyForAllChannelsIsStoredAsSignalMode()
        {
            InputDevice device = new InputDevice(null);
            InputChannelContainer channels = device.inputChannelContainer;
            channels.Master_SignalMode_ClearSetReplayWithChangeLog(0, TypeReply.Value, 255);
            Assert.True(channels.signalMode.Valid && channels.signalMode.Wert);
            Assert.True(((InputChannel)channels.GetElement(0)).signalMode.Wert);
            Assert.False(channels.displayValue.Valid);
        }

        [Fact]
        public void ThirtyTwoBitReplyAfterClearIsTheReplyValue()
        {
            ValidInt32 value = new ValidInt32();
            value.Clear();
            value.SetReplay(TypeReply.Value, 0x12);
            Assert.Equal(0x12, value.Wert);
        }

        [Fact]
        public void TextTablesAreFilledAgainOnTheSameManager()
        {
            Common.ResourceManager manager = new Common.ResourceManager("none", typeof(Common.ResourceManager).Assembly);
            manager.texts.Remove("deu");
            Library_Generated.Factory(manager);
            Assert.Equal("\u00DCber", manager.texts["deu"]["About"]);
        }

        [Fact]
        public void BoxDataListFindsAValueBehindAnEntryWithoutData()
        {
            BoxDataList list = new BoxDataList();
            list.Add("None", null);
            list.Add("One", 1);
            Assert.Equal("One", list.GetName(1));
            Assert.Same(list.lst[1], list.Get((object)"1"));
        }
    }
}
