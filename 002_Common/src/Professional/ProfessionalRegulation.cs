/*
 * Holds the daylight-regulation settings of one project and moves them to and from a
 * RegulationSettings XML element. WriteXml packs the tolerance percentage and the two light flags
 * into one integer, and the sensor result and arc power into another; ReadXml unpacks them with
 * the same masks, so both methods must change together. ReadXml resolves the saved ballast and
 * sensor ids through the Configuration, so the configuration's units should be in place before it
 * runs, and it rebuilds LightSensorList from the chosen sensor. isValid then checks the loaded
 * settings against an actionMapping and reports exactly one entry in the error list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common;
using System.Globalization;
using RenteLor;
using System.Windows.Forms;

namespace Professional
{
    //! current DALI system
    public class professionalRegulation
    {
        /// <summary>
        /// Filled only by ReadXml, which clears it and adds the active sensor when one is resolved,
        /// so after a load it holds zero or one unit.
        /// </summary>
        List<unit> lightSensorList = new List<unit>();

        public List<unit> LightSensorList
        {
            get { return lightSensorList; }
        }

        /// <summary>
        /// Percent value; ReadXml clamps whatever it reads into 0 to 100, so 120 becomes 100, but
        /// the setter does not clamp.
        /// </summary>
        double regulationSetPoint = 30;
        public double RegulationSetPoint
        {
            get { return regulationSetPoint; }
            set { regulationSetPoint = value; }
        }

        /// <summary>
        /// Only RegulationByReferenceBallast can pass isValid; any other value ends in the default
        /// branch and is reported NotValid.
        /// </summary>
        action.ActionId regulation = action.ActionId.RegulationByReferenceBallast;
        public action.ActionId Regulation
        {
            get { return regulation; }
            set { regulation = value; }
        }

        //! Referenceballast
        private unit referenceBallast = null;
        public unit ReferenceBallast
        {
            get { return referenceBallast; }
            set { referenceBallast = value; }
        }

        //! active light sensor
        private unit sensor = null;
        public unit Sensor
        {
            get { return sensor; }
            set { sensor = value; }
        }

        //! Starthelligkeit
        private double regulationStart = 0.0;
        /// <summary>
        /// Start brightness in percent; ReadXml clamps it to 0..100 while the setter accepts any
        /// value.
        /// </summary>
        public double RegulationStart
        {
            get { return regulationStart; }
            set { regulationStart = value; }
        }

        //! bit flag if light is switched off
        public static int maskRegulationLightSwitchOff = 0x0100;

        //! bit flag if the light is not switched on
        public static int maskRegulationLightDoNotSwitchOn = 0x0200;

        //! bit mask for the tolerance in percent
        public static int maskRegulationTolerance = 0xFF;

        //! current switched off state
        private bool regulationLightSwitchOff = false;
        public bool RegulationLightSwitchOff
        {
            get { return regulationLightSwitchOff; }
            set { regulationLightSwitchOff = value; }
        }

        //! current special case: light was off and should not be switched on
        private bool regulationLightDoNotSwitchOn = false;
        public bool RegulationLightDoNotSwitchOn
        {
            get { return regulationLightDoNotSwitchOn; }
            set { regulationLightDoNotSwitchOn = value; }
        }

        /// <summary>
        /// Stored in the low 8 bits of the RegulationTolerance attribute; only the bits under
        /// maskRegulationTolerance survive writing, so 300 would be saved as 44.
        /// </summary>
        private int regulationTolerance = 25;
        public int RegulationTolerance
        {
            get { return regulationTolerance; }
            set { regulationTolerance = value; }
        }

        /// <summary>
        /// Applied with &amp; on both write and read, so only the low 16 bits of
        /// RegulationGeometryFactor are kept; 70000 would round-trip as 4464.
        /// </summary>
        public static int maskRegulationGeometryFactor = 0xFFFF;
        private int regulationGeometryFactor = 64;
        public int RegulationGeometryFactor
        {
            get { return regulationGeometryFactor; }
            set { regulationGeometryFactor = value; }
        }

        //! sensor measure value while regulation ballast reference ballast in [W]
        private ushort regulationSensorResult = 0;
        /// <summary>
        /// Packed into the lower 16 bits of RegulationParam1; both this and
        /// RegulationArcPower255Prozent must be nonzero for either to be saved.
        /// </summary>
        public ushort RegulationSensorResult
        {
            get { return regulationSensorResult; }
            set { regulationSensorResult = value; }
        }

        //! arc power at refrence ballast [W] of 100% ballast power
        private ushort regulationArcPower255Prozent = 0;
        /// <summary>
        /// Packed into the upper 16 bits of RegulationParam1, above RegulationSensorResult.
        /// </summary>
        public ushort RegulationArcPower255Prozent
        {
            get { return regulationArcPower255Prozent; }
            set { regulationArcPower255Prozent = value; }
        }

        //! Constructor
        public professionalRegulation()
        {
        }

        //! writes the regulation settings
        public void WriteXml(XmlTextWriterEx writer)
        {
            int iVal = 0;
            // Numbers are formatted with en-us so the decimal separator in the file does not
            // depend on the machine's culture.
            CultureInfo CultureEng = new CultureInfo("en-us");

            // -----------------------------------------------------------------------
            writer.WriteStartElement("RegulationSettings");

            // Flags deklarieren, wenn diese 1 sind, gilt ist aktiv, sonst nicht aktiv !

            #region Regulation by Reference Ballast

            // 1 = RegulationByReferenceBallast
            // 0 = RegulationNotUsed
            writer.WriteAttributeString("Regulation", regulation.ToString());

            // Id of the reference ballast
            writer.WriteAttributeString("ReferenceBallast", ReferenceBallast != null ? ReferenceBallast.id : "");

            // Id of control light sensor
            writer.WriteAttributeString("Sensor", Sensor != null ? Sensor.id : "");

            // Light on when onlychanged by this value [0% = Off .......100% = full on]
            writer.WriteAttributeString("RegulationStart", RegulationStart.ToString("G", CultureEng));

            // Sharing Flags with Tolerance
            iVal = 0;

            // Speichert die Flags in die Tolleranz ab.
            // lese Flags
            // maskRegulationLightSwitchOff;         1 0000 0000
            // maskRegulationLightDoNotSwitchOn;    10 0000 0000
            // maskRegulationTolerance;                1111 1111
            // kombiniere Flags
            iVal = RegulationTolerance & maskRegulationTolerance;
            // Worked example: tolerance 25 with RegulationLightSwitchOff set and
            // RegulationLightDoNotSwitchOn clear gives 25 | 0x100 = 281, the value written to
            // RegulationTolerance.
            iVal |= RegulationLightSwitchOff ? maskRegulationLightSwitchOff : 0;
            iVal |= RegulationLightDoNotSwitchOn ? maskRegulationLightDoNotSwitchOn : 0;

            // Save 8 bit from 0%  to 100%
            // Tolerance in which the new value is ignored,  e.g. 5 → new value = new value ±5,
            // outside it is inserted [0% no tolerance..              25 % ..                     100% amount always up to full power]
            writer.WriteAttributeString("RegulationTolerance", iVal.ToString());

            // Correction for daylight in the outer room [0%-no lighting though the window from nature,           100% everything is light through the window from outside]
            iVal = 0;
            iVal = RegulationGeometryFactor & maskRegulationGeometryFactor;
            writer.WriteAttributeString("RegulationDaylightCorrection", iVal.ToString());

            // nbr of samples with value within tolerance to switch off light
            // obsolete this is always be -1!
            iVal = -1;
            // Always written as -1, and ReadXml never reads this attribute back.
            writer.WriteAttributeString("RegulationToleranceCount", iVal.ToString());

            // Hard coded reference method by reference ballast when 255 is set to control ballast
            // Value to fine tune reference power combined with param2
            // 255 is 100 % light, arc power 124W.

            // set neative value if param1 is not used
            iVal = -1;
            // Param1 is packed only when both halves are nonzero; otherwise -1 is written.
            // Example: sensor result 300 and arc power 124 give 300 + (124 << 16) = 8126764.
            if ((RegulationArcPower255Prozent != 0) && (RegulationSensorResult != 0))
            {
                iVal = RegulationSensorResult;
                iVal += (RegulationArcPower255Prozent << 16);
            }
            writer.WriteAttributeString("RegulationParam1", iVal.ToString());

            // set neative value if param2 is not used
            // obsolete this is always be -1!
            iVal = -1;
            // Always -1 and not read back by ReadXml.
            writer.WriteAttributeString("RegulationParam2", iVal.ToString());

            #endregion

            // Regulation Set Point
            writer.WriteAttributeString("RegulationSetPoint", RegulationSetPoint.ToString("G", CultureEng));
            writer.WriteEndElement();
        }

        //! reads the regulation settings
        public void ReadXml(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            string tmpString = "";

            int iVal = 0;

            // -----------------------
            //clear list before load.
            lightSensorList.Clear();

            // read enumerable regulation type
            regulation = (action.ActionId)reader.ReadAttrEnum("Regulation", typeof(action.ActionId), (int)regulation);

            // Read the ID of the reference ballast
            tmpString = "";
            // tmpString is reset before each read so a missing attribute yields an empty id rather
            // than the previous one; the unit itself comes from Configuration.UnitGetById.
            reader.ReadAttrString("ReferenceBallast", ref tmpString, tmpString);
            ReferenceBallast = parConfig.UnitGetById(tmpString);

            // Read the ID of the sensor
            tmpString = "";
            reader.ReadAttrString("Sensor", ref tmpString, tmpString);
            Sensor = parConfig.UnitGetById(tmpString);

            // load the list with sensors.
            if (sensor != null)
            {
                // Only the resolved sensor is listed; when UnitGetById yields null the list stays
                // empty.
                lightSensorList.Add(sensor);
            }

            // read Start Brightness
            // Only positive values ​​are permitted, the value must be between 0% and 100%
            regulationStart = Math.Min(100, reader.ReadAttrDouble("RegulationStart", regulationStart));
            // Min then Max keeps the value in 0..100: 150 becomes 100 and -5 becomes 0.
            regulationStart = Math.Max(0, regulationStart);

            // read regulation set point
            RegulationSetPoint = Math.Min(100, reader.ReadAttrDouble("RegulationSetPoint", RegulationSetPoint));
            RegulationSetPoint = Math.Max(0, RegulationSetPoint);

            // Reading flags out of the tolerance
            // lese Flags
            // maskRegulationLightSwitchOff;         1 0000 0000
            // maskRegulationLightDoNotSwitchOn;    10 0000 0000
            // maskRegulationTolerance;                1111 1111
            iVal = 0;
            // The current tolerance and flags are packed the same way as in WriteXml to serve as
            // the default, so a missing RegulationTolerance attribute leaves all three values
            // unchanged.
            iVal = RegulationTolerance & maskRegulationTolerance;
            iVal |= RegulationLightSwitchOff ? maskRegulationLightSwitchOff : 0;
            iVal |= RegulationLightDoNotSwitchOn ? maskRegulationLightDoNotSwitchOn : 0;

            // read XMl-Section and store to default --> iVal
            iVal = reader.ReadAttrInt("RegulationTolerance", iVal);

            // divide the flags and the tolerance
            RegulationTolerance = iVal & maskRegulationTolerance;
            // Unpacking the example 281: 281 & 0xFF = 25 for the tolerance, 281 & 0x100 is set so
            // RegulationLightSwitchOff is true, and 281 & 0x200 is zero so
            // RegulationLightDoNotSwitchOn is false.
            RegulationLightSwitchOff = ((iVal & maskRegulationLightSwitchOff) == maskRegulationLightSwitchOff);
            RegulationLightDoNotSwitchOn = ((iVal & maskRegulationLightDoNotSwitchOn) == maskRegulationLightDoNotSwitchOn);

            // read RegulationGeometryFactor daylight compensation corrected with the target value
            iVal = 0;
            iVal = RegulationGeometryFactor & maskRegulationGeometryFactor;
            // read Reg Geo Fak from Xml
            iVal = reader.ReadAttrInt("RegulationDaylightCorrection", iVal);
            // set data for internal usage.
            RegulationGeometryFactor = iVal & maskRegulationGeometryFactor;

            // read param1 for special mode
            iVal = reader.ReadAttrInt("RegulationParam1", 0);
            // A zero or -1 Param1, or a missing one, leaves both fields unchanged. For 8126764 the
            // low 16 bits give 300 and the high 16 bits give 124; the & with 0xFFFF0000 is done in
            // long arithmetic, so a packed value whose top bit makes iVal negative still yields its
            // upper 16 bits.
            if (0 != iVal && -1 != iVal)
            {
                RegulationSensorResult = (ushort)(iVal & 0xFFFF);
                RegulationArcPower255Prozent = (ushort)((iVal & 0xFFFF0000) >> 16);
            }
        }

        /// <summary>
        /// Checks the regulation against parActionMapping and parCfg and returns Valid, NotValid or
        /// NotAssigned. errorList is cleared first and always receives exactly one
        /// SyrovioProjectError whose Txt is the resource string for the chosen key, so callers
        /// read the outcome from that single entry. Without a mapping the result is NotAssigned; a
        /// mapping that is not regulated also gives NotAssigned; in reference-ballast mode the
        /// sensor, then the reference ballast, then its use in the function are checked in that
        /// order and the first failure decides the key.
        /// </summary>
        public action.ActionState isValid(List<SyrovioProjectError> errorList, Configuration parCfg, actionMapping parActionMapping)
        {
            string st = "RegulationNotUsed";
            SyrovioProjectError error = new SyrovioProjectError();
            // Stays NotAssigned unless one of the branches below sets it.
            action.ActionState res = action.ActionState.NotAssigned;

            // clear the error list
            errorList.Clear(); // delete all elements in the list

            // check referenced configuration
            if (null != parActionMapping)
            {
                if (false == parActionMapping.isRegulated(parCfg))
                {
                    st = "RegulationNotUsed";
                    error.Error = SolrodorProjectError.NoError;
                    res = action.ActionState.NotAssigned;
                }
                else
                {
                    // depending on field valid values ​​or
                    switch (regulation)
                    {
                        // Check if current light sensor assigned
                        case action.ActionId.RegulationByReferenceBallast:
                            {
                                //! check if there is any light sensor available:
                                if (Sensor == null)
                                {
                                    st = "LightSensorNotSelected";
                                    error.Error = SolrodorProjectError.LightSensorNotSelected;
                                    res = action.ActionState.NotValid;
                                }
                                else
                                //  check if any ballast there is
                                if (this.ReferenceBallast == null)
                                {
                                    res = action.ActionState.NotValid;
                                    st = "ReferenceBallastNotSelected";
                                    error.Error = SolrodorProjectError.ReferenceBallastNotSelected;
                                }
                                else
                                if (null != parActionMapping && null != parCfg)
                                {
                                    // The reference ballast must be one of the units the mapping
                                    // uses in parCfg, otherwise the regulation is NotValid.
                                    if (false == parActionMapping.isUnitUsed(parCfg, this.ReferenceBallast))
                                    {
                                        // current configured group is not part of the function.
                                        res = action.ActionState.NotValid;
                                        st = "ReferenceBallastNotInFunction";
                                        error.Error = SolrodorProjectError.ReferenceBallastNotSelected;
                                    }
                                    else
                                    {
                                        res = action.ActionState.Valid;
                                    }
                                }

                            }
                            break;

                        // other regulation is not working correctly get error message.
                        default:
                            {
                                st = "RegulationNotConfigured";
                                error.Error = SolrodorProjectError.ReferenceBallastNotSelected;
                                res = action.ActionState.NotValid;
                            }
                            break;
                    }
                }
            }

            // Valid replaces whatever key was set before and reports the single entry with Error
            // NotUsed and the RegulationValid text.
            if (res == action.ActionState.Valid)
            {
                // we have an single error here.
                st = "RegulationValid";
                error.Error = SolrodorProjectError.NoError;
            }

            // return error structure
            error.Txt = Resource.GetString(st);
            errorList.Add(error);

            // return the current state
            return res;
        }
    }
}
