// Job P20 in the program's window on the RalleLio simulator: a sensor event that the user raises in
// the simulator window reaches the program's "Sensor events" panel and selects the coupler that sent it.
using System;
using System.Reflection;
using DaliControl.Controls.Identify;
using DaliControl.Core.Devices;
using RalleLio.Devices;
using RenteLor;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;
using Control = System.Windows.Forms.Control;

namespace DaliControl.Tests.RalleLio
{
    [Collection("CoreProject")]
    public class ProgramWindowTests
    {
        private static void Click(Control panel, string button)
        {
            On(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(panel, button), new object[] { EventArgs.Empty }));
        }

        private static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 200; i++)
            {
                if (On(done))
                {
                    return true;
                }
                System.Threading.Thread.Sleep(50);
            }
            return false;
        }

        [Fact]
        public void ASensorEventRaisedInTheSimulatorWindowSelectsItsCouplerInTheSensorEventsPanel()
        {
            New();
            ISyrovioControllerDevice controller = On(() =>
            {
                bool notAllFound;
                return DaliControl.Tests.Core.IdentificationTests.ReadInTheSimulatedInstallation(out notAllFound);
            });
            var panel = Field<ReceiveSensorEventIdentification>(Form.IdentifyControl, "receiveSensorEventIdentification");
            var session = panel.ReceiveEventInstance;
            Click(panel, "_btnStart");
            try
            {
                Assert.True(WaitFor(() => session.IsReceiving && !session.ThreadRunning));
                SimulatorTests.RaiseInSimulator(controller, "C0002", SimulatorSensorEvent.Movement);
                Assert.True(WaitFor(() => session.SelectedDevice != null));
                Assert.Equal("C0002", ((DaliDevice)session.SelectedDevice).SolrodorId);
            }
            finally
            {
                Click(panel, "_btnStop");
                WaitFor(() => !session.IsStarted && !Form.IsIdentifyLocked);
            }
        }
    }
}
