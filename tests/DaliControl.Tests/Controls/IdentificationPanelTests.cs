// Job P20 in the program's window: the receive-events panel holds the identify lock only while its
// session runs, on the RalleLio simulator's installation read in as Read in & identify reads it.
using System;
using System.Reflection;
using Control = System.Windows.Forms.Control;
using DaliControl.Controls.Identify;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;

namespace DaliControl.Tests.Controls
{
    [Collection("CoreProject")]
    public class IdentificationPanelTests
    {
        /// <summary>
        /// Calls the protected Control.OnClick through reflection on the window's thread. This
        /// raises the private button's Click event the way a user's click would, without needing
        /// focus or a visible pointer.
        /// </summary>
        private static void Click(Control panel, string button)
        {
            On(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(panel, button), new object[] { EventArgs.Empty }));
        }

        /// <summary>
        /// Polls the condition on the window's thread every 50 ms, at most 200 times (about 10 s).
        /// It returns quietly on timeout, so the assertion that follows is what reports a hang.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 200 && !On(done); i++)
            {
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void StoppingTheSensorEventsReleasesTheIdentifyLock()
        {
            New();
            On(() =>
            {
                bool notAllFound;
                // The not-all-found flag is ignored: this test only needs the installation read
                // into the project.
                DaliControl.Tests.Core.IdentificationTests.ReadInTheSimulatedInstallation(out notAllFound);
            });
            var panel = Field<ReceiveSensorEventIdentification>(Form.IdentifyControl, "receiveSensorEventIdentification");
            // The session object is taken before Start. Its flags are later read through WaitFor,
            // which evaluates them on the window's thread.
            var session = panel.ReceiveEventInstance;

            Click(panel, "_btnStart");
            // Waits until the session is receiving and ThreadRunning has turned false, so the lock
            // is checked only after starting has settled.
            WaitFor(() => session.IsReceiving && !session.ThreadRunning);
            Assert.True(On(() => Form.IsIdentifyLocked));
            Click(panel, "_btnStop");
            // The wait includes the lock itself. A release that happens after the stop flags clear
            // is still seen before the final assertion.
            WaitFor(() => !session.IsStarted && !session.ThreadRunning && !Form.IsIdentifyLocked);

            Assert.False(On(() => Form.IsIdentifyLocked));
        }

        // A sensor event that the user raises in the simulator window selects its coupler here and
        // switches its LED off.
        [Fact]
        public void ASensorEventRaisedInTheSimulatorWindowSelectsItsCouplerAndSwitchesItsLedOff()
        {
            New();
            var controller = On(() =>
            {
                bool notAllFound;
                return DaliControl.Tests.Core.IdentificationTests.ReadInTheSimulatedInstallation(out notAllFound);
            });
            var panel = Field<ReceiveSensorEventIdentification>(Form.IdentifyControl, "receiveSensorEventIdentification");
            var session = panel.ReceiveEventInstance;
            Click(panel, "_btnStart");
            // The finally block always stops the session. The window and its identify lock are
            // shared by every later test on the same static form, so a failed assertion must not
            // leave the lock held.
            try
            {
                WaitFor(() => session.IsReceiving && !session.ThreadRunning);
                // The LED of C0002 is switched on first. Finding it off later therefore shows that
                // the raised event switched it off.
                controller.Identify.SetSensorLed(new RenteLor.SyrovioSensorStatus("C0002", true, RenteLor.SolrodorSensorError.NoError));
                DaliControl.Tests.RalleLio.SimulatorTests.RaiseInSimulator(controller, "C0002", global::RalleLio.Devices.SimulatorSensorEvent.Movement);
                // The simulator event arrives asynchronously, so the selection is polled rather
                // than read at once.
                WaitFor(() => session.SelectedDevice != null);
                Assert.Equal("C0002", On(() => ((DaliControl.Core.Devices.DaliDevice)session.SelectedDevice).SolrodorId));
                var led = new RenteLor.SyrovioSensorStatus("C0002", true, RenteLor.SolrodorSensorError.NoError);
                // A new status object is passed in and its LED flag is read back afterwards, so
                // ReadSensorLed has to write the current state into it.
                controller.Identify.ReadSensorLed(led);
                Assert.False(led.LED);
            }
            finally
            {
                Click(panel, "_btnStop");
                WaitFor(() => !session.IsStarted && !session.ThreadRunning && !Form.IsIdentifyLocked);
            }
        }
    }
}
