/*
 * Command that asks the environment to show the DP firmware version. It reports itself executable
 * only when a primary device offering an ISyrovioFirmwareUpdate interface can be obtained. It has
 * no row in the user-level table, so it falls back to Standard for both running and visibility.
 */
using System;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Util;
using RenteLor;

namespace DaliControl.Core.Commands
{
    [Save]
    [Immediate(true)]
    public class DisplayFirmwareVersionOfDPCommand : BaseCommand
    {
        #region BaseCommand Members

        public override void Execute(ICommandEnvironment env)
        {
            env.DisplayFirmwareVersionOfDP();
        }
#pragma warning disable 1591
        /// <summary>
        /// Any exception while obtaining the interface is logged and yields false instead of
        /// propagating. The using block disposes the interface right after the null check, so this
        /// probe holds nothing open.
        /// </summary>
        public override bool CanExecute(ICommandEnvironment env)
        {
            bool ret = false;
            try
            {
                using (ISyrovioFirmwareUpdate syrovioFirmwareUpdate = DeviceReader.Instance.GetPrimaryDevice_ISyrovioFirmwareUpdate())
                {
                    if (syrovioFirmwareUpdate != null)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, ex, "exception caught");
            }
            return ret;
        }
#pragma warning restore 1591
        #endregion

    }
}
