/*
 * Builds the text of an event-list program, plus the matching per-port XML and
 * device-configuration objects, from a room configuration. Generate resets all state, emits fixed
 * monitoring lists, then the lists for each action mapping through AddAction and its helpers, then
 * per-port ballast and coupler data, stop templates, regulation lists and, last, an AutoStart list
 * placed at the front. Every emitter builds its lines with CreateCmdString at the shared indent
 * level. Event-list IDs come from the shared cntEventList counter, which AddEventListEnd advances,
 * so the order in which lists are emitted fixes their IDs.
 */
using DaliCommunication;
using DaliInputDevice;
using Bralatix;
using Common;
using System.Collections.Generic;
using RenteLor;
using DaliControlGear;
using System;

namespace Professional
{
    // ***************  f??r die Generierung ben??tigte Strukturen *************************
    public class configGenerator
    {
        #region ==== LOKALE VARIABLEN ====
        /// <summary>
        /// Generate clears this and appends lists in the order they are emitted. Stop templates and
        /// the AutoStart list are inserted at index 0 instead, so they come before everything else.
        /// </summary>
        public string oelPrg_ = "";                          // generierter OEL-Code

        public string oelPrg
        {
            get { return oelPrg_; }
            set { oelPrg_ = value; }
        }

        /// <summary>
        /// Receives one &lt;Port&gt; element per port, holding &lt;Ballast&gt; and &lt;Coupler&gt;
        /// lines. Generate resets it and fills it only after all action lists are emitted, so
        /// coupler entries see the event-list IDs recorded up to that point.
        /// </summary>
        public string addData = "";                         // wird f??r die Generierung der Coupler ben??tigt
        /// <summary>
        /// Checked by AddTrace. While false, AddTrace returns an empty string and cntTrace does not
        /// move.
        /// </summary>
        private bool addTrace;                              // wenn true, dann werden Trace-Eintr??ge erzeugt

        /// <summary>
        /// AddEventListStart prints the current value as the list's ID and AddEventListEnd advances
        /// it, so between those two calls it equals the ID of the list being written. Generate
        /// starts it at 1 and sets it to 0 just before the AutoStart list.
        /// </summary>
        private int cntEventList;                           // die aktuelle Eventlist-Nr, wird f??r jede Eventlist um eins hochgez??hlt
        /// <summary>
        /// Each CheckLightOnOff call takes the next value as a suffix, so every generated check
        /// gets its own $local_CheckLight_N variable. Generate resets it to 0.
        /// </summary>
        private int cntCheckLightOnOff;                     // die aktuelle CheckLightOnOff-Nr, wird f??r jede CheckLightOnOff() um eins hochgez??hlt

        /// <summary>
        /// Advanced by AddTrace and wrapped from 256 back to 0, so it stays in 0..255.
        /// </summary>
        private int cntTrace;                               // z??hlt die mit AddTrace erzeugten Elemente

        /// <summary>
        /// Nesting depth used by most emitters; CreateCmdString writes two spaces per level.
        /// AddEventListStart raises it, AddEventListEnd lowers it, and indentDec never lets it go
        /// below 0.
        /// </summary>
        private int indent;

        /// <summary>
        /// Regulation lists collected while actions are emitted, merged by regulation type and
        /// entry name in AddRegulationFct, and written out by Generate after the port data.
        /// </summary>
        private List<configGeneratorRegulation> regulationLst = new List<configGeneratorRegulation>();

        /// <summary>
        /// Persistent variables keyed by lower-cased variable name. The first regulated mapping
        /// that supplies a name wins, and Generate copies all values into the OelData container at
        /// the end.
        /// </summary>
        private Dictionary<string, PersistentVariablesConfig> persiList = new Dictionary<string, PersistentVariablesConfig>();
       
        /// <summary>
        /// Delay written between the blink steps and the measuring steps of AddStoreSetPointValue.
        /// </summary>
        private int StoreSetPointBlinkDelay = 1000;
        /// <summary>
        /// Delay between the blink steps written when a scene is stored.
        /// </summary>
        private int StoreSceneBlinkDelay = 1000;

        /// <summary>
        /// Fade values for the action item being emitted. AddAction seeds them from the unit-list
        /// defaults, and SetFadingTimes overrides them per item before its command text is built.
        /// </summary>
        private int currentFadeIn;
        private int currentFadeOut;
        /// <summary>
        /// Number of on-actions of the current action for the current event, taken from
        /// countOnActions. When it is above 1, the PIR emitters wrap their light-on command in an
        /// if( StartBySignal ) branch.
        /// </summary>
        private int lightOnCnt;

        #endregion


        /// <summary>
        /// Trace output starts disabled; all other state is set up by Generate.
        /// </summary>
        public configGenerator()
        {
            addTrace = false;
        }

        private void AddTemplates()
        {
        }

        #region ==== AUTOSTART ====

        /// <summary>
        /// Builds the AutoStart list and inserts it at the very front of oelPrg, after every other
        /// list has been written. Generate sets cntEventList to 0 beforehand, so this list is
        /// printed with ID 0. Its body first initialises the variable arrays and scans the
        /// ballasts, then restarts the monitoring and regulation lists the configuration selects.
        /// </summary>
        private void AddAutostart( Configuration parConfig, DaliUnit_Base daliUnit )
        {
            string tmpCmd;
            string cmdString = "";

            // Filled by AddVariablesInit with the names of regulation lists, one per regulated
            // ballast group, so they can be restarted here.
            List<string> eventLstsToStart = new List<string>();

            //  ***********    AutoStart  ***************
            tmpCmd  = GetEventListName( "AutoStart");
            cmdString   += AddEventListStart( tmpCmd);
 
            cmdString   += AddVariablesInit( parConfig, daliUnit, eventLstsToStart);
            cmdString   += AddScanBallastData();

            // Generate always emits the LampFailureCheck list; this flag only decides whether
            // AutoStart starts it.
            if( parConfig.CheckLampFailure)
            {
                cmdString   += CreateCommentString( "Start lamp failure check", indent);
                tmpCmd      = GetEventListName( "LampFailureCheck");
                cmdString   += CreateCmdString( "ReStart( "+ tmpCmd +" )", indent, 1);
            }

            // Generate also always emits BallastLevelCheck; this flag only decides whether
            // AutoStart starts it.
            if( parConfig.CheckBallastLevel)
            {
                cmdString   += CreateCommentString( "Check continously the level of the ballasts to correct the internal calculation", indent);
                tmpCmd      = GetEventListName( "BallastLevelCheck");
                cmdString   += CreateCmdString( "ReStart( "+ tmpCmd +" )", indent, 1);
            }

            // The comment line is written only when at least one regulation list has to be
            // started.
            if( eventLstsToStart.Count != 0)
            {
                cmdString   += CreateCommentString( "Start regulation event lists", indent);
            }
            foreach( string evLst in eventLstsToStart)
            {
                cmdString   += CreateCmdString( "ReStart( "+ evLst +" )", indent, 1);
            }

            // The relay bindings are made under the same condition under which Generate emits the
            // relay lists from AddObviLinLampFailureHandlingFct.
            if( parConfig.CfgType == Configuration.ConfigType.CommonTool)
            {
                cmdString   += AddObviLinLampFailureHandlingAutoStart(daliUnit);
            }


            cmdString   += AddEventListEnd( "");        // Autostart

            // Inserting instead of appending puts AutoStart ahead of the stop templates that
            // Generate has already inserted at index 0.
            oelPrg = oelPrg.Insert( 0, cmdString);
        }


        /// <summary>
        /// For each relay, switches it off and binds two handle IDs to the on-list and off-list
        /// made by AddObviLinLampFailureHandlingFct. Relay n uses the letter n-1 places after 'A'
        /// and handle IDs 16+n and 32+n. Relay 2, for example, binds ev_LampFailureOn_B to 0x0012
        /// and ev_LampFailureOff_B to 0x0022. The names skip GetEventListName, so they carry no
        /// ev__ prefix and must be spelled exactly as in AddObviLinLampFailureHandlingFct.
        /// </summary>
        private string AddObviLinLampFailureHandlingAutoStart(DaliUnit_Base daliUnit)
        {
            int cntRelay = 0;
            string cmd = "";

            // One variable serves every binding, because AddHandleEventList loads it and hands it
            // on straight away.
            string varName  = "$local_temp_ev_id"; // Temp variable, Mapping Relay - EventList
            string evNameOn = "ev_LampFailureOn";
            string evNameOff= "ev_LampFailureOff";

            cmd += System.Environment.NewLine;
            cmd += CreateCommentString("Add Lamp Failure Check (switch relays)", indent);

            // Runs for relays 1..RelaySize inclusive. With RelaySize 0, only the blank line and
            // the comment are returned.
            for (cntRelay = 1; cntRelay < daliUnit.RelaySize + 1; cntRelay++)
            {

                cmd += CreateCmdString("RelayOff( " + (cntRelay).ToString() + " )", indent, 1);

                cmd += AddHandleEventList(varName, evNameOn + "_" + (char)((int)'A' + (cntRelay - 1)), 16 + cntRelay);
                cmd += AddHandleEventList(varName, evNameOff + "_" + (char)((int)'A' + (cntRelay - 1)), 32 + cntRelay);
            }

            return cmd;
        }

        /// <summary>
        /// Emits two lines. SetEventListId loads the ID of the named list into the variable, then
        /// SetHandleEventList registers that variable under the handle, written as four hex digits
        /// (17 becomes 0x0011).
        /// </summary>
        private string AddHandleEventList(string parVarName, string parFctName, int parHandleId)
        {
            string cmd = "";

            cmd += CreateCmdString("SetEventListId( " + parVarName + ", " + parFctName + " )", indent, 1);
            cmd += CreateCmdString("SetHandleEventList( 0x" + parHandleId.ToString("X4") + ", " + parVarName + " )", indent, 1);

            return cmd;
        }


        #endregion

        #region ==== LampFailureHandling ObviLin ====

        /// <summary>
        /// Emits, for each relay, one list that switches it on and one that switches it off, named
        /// with the relay letter as in the AutoStart bindings. Each list closed here takes a new
        /// ID, so 2 × RelaySize IDs are used up before any action list.
        /// </summary>
        private string AddObviLinLampFailureHandlingFct(DaliUnit_Base daliUnit)
        {
            string cmd = "";
            int cntRelay = 0;

            string evNameOn = "ev_LampFailureOn";
            string evNameOff = "ev_LampFailureOff";

            for (cntRelay = 1; cntRelay < daliUnit.RelaySize + 1; cntRelay++)
            {

                cmd += AddObviLinLampFailureHandlingFctSingle( evNameOn + "_" + (char)((int)'A' + (cntRelay - 1)), cntRelay, true);
                cmd += AddObviLinLampFailureHandlingFctSingle( evNameOff + "_" + (char)((int)'A' + (cntRelay - 1)), cntRelay, false);
            }

            return cmd;
        }


        /// <summary>
        /// Emits one list holding a single RelayOn or RelayOff line for parRelaynr; parRelayState
        /// chooses which.
        /// </summary>
        private string AddObviLinLampFailureHandlingFctSingle(string parFctName, int parRelaynr, bool parRelayState)
        {
            string cmd = "";
            string tmpCmd = "";

            cmd += AddEventListStart(parFctName);

            tmpCmd = parRelayState ? "RelayOn( " : "RelayOff( ";

            cmd += CreateCmdString(tmpCmd + (parRelaynr).ToString() + " )", indent, 1);

            cmd += AddEventListEnd( "");        // parFctName

            return cmd;
        }


        #endregion

        #region ==== LampFailureCheck ====


        /// <summary>
        /// Emits an endless list that sends the same two bytes, 255 and 146, to every port at the
        /// query priority, waits 300000 and repeats. Its name comes from the same GetEventListName(
        /// "LampFailureCheck" ) call that AddAutostart uses for its ReStart, so the two names
        /// always match.
        /// </summary>
        private string AddCheckLampFailueFct()
        {
            string cmdString = "";
            string tmpCmd = "";

            tmpCmd = GetEventListName( "LampFailureCheck");

            cmdString += AddEventListStart(tmpCmd);

            tmpCmd = "LoopCheck:";
            // Labels are written at indent 0, at the left margin; the Jump at the end of the list
            // returns here.
            cmdString += CreateCmdString(tmpCmd, 0, 1);

            for (int i = 0; i < Const.Port_Amount; i++)
            {
                cmdString += CreateCmdString(string.Format("Send2Byte( {0:D}, {1:D}, {2:D}, {3:D} )", i, 255, 146, Const.Priority_QueryAndFirstConfiguration), indent, 1);
            }

            cmdString += CreateCmdString("Delay( 300000 )", indent, 1);

            tmpCmd = "Jump( LoopCheck )";
            cmdString += CreateCmdString(tmpCmd, indent, 1);

            cmdString += AddEventListEnd( "");        // LampFailureCheck

            return cmdString;
        }
        #endregion

        #region ==== CHECK BALLAST LEVEL ====

        /// <summary>
        /// Emits the BallastLevelCheck list. It walks $local_highbyteBL through 1, 3, 5 … 127 (64
        /// values), and for each value sends the same two-byte command to every port and waits
        /// 10000. The values follow the 1 + (Address &lt;&lt; 1) form used in
        /// AddStoreSetPointValue, so one pass covers addresses 0 to 63. With parContinous the list
        /// jumps back to LoopStart and never ends; without it, the list makes one pass and
        /// finishes.
        /// </summary>
        private string AddCheckBallastLevelFct( Configuration parConfig, bool parContinous)
        {
            string cmdString = "";
            string tmpCmd = "";

            tmpCmd = GetEventListName( "BallastLevelCheck");

            cmdString += AddEventListStart(tmpCmd);

            cmdString   += CreateCommentString( "Scanning of the ballast light level", indent);

            tmpCmd = "LoopStart:";
            cmdString += CreateCmdString(tmpCmd, 0, 1);

            // The reset sits after LoopStart, so each continuous pass starts again from the first
            // address.
            tmpCmd = "$local_highbyteBL = 1";
            cmdString += CreateCmdString(tmpCmd, indent, 1);

            tmpCmd = "LoopBallast:";
            cmdString += CreateCmdString(tmpCmd, 0, 1);

            for (int i = 0; i < Const.Port_Amount; i++)
            {
                tmpCmd = string.Format("Send2Byte( {0}, $local_highbyteBL, 160, 4 )", i.ToString());
                cmdString += CreateCmdString(tmpCmd, indent, 1);
            }
            cmdString += CreateCmdString("Delay( 10000 )", indent, 1);

            tmpCmd = "$local_highbyteBL += 2";
            cmdString += CreateCmdString(tmpCmd, indent, 1);

            // After 127 the variable becomes 129, the test fails and the walk ends.
            tmpCmd = "if( $local_highbyteBL < 128 )";
            cmdString += CreateCmdString(tmpCmd, indent, 1);
            indentInc();
            tmpCmd = "Jump( LoopBallast )";
            cmdString += CreateCmdString(tmpCmd, indent, 1);
            indentDec();
            tmpCmd = "endif";
            cmdString += CreateCmdString(tmpCmd, indent, 1);

            if( parContinous)
            {
                tmpCmd = "Jump( LoopStart )";
                cmdString += CreateCmdString(tmpCmd, indent, 1);
            }
            cmdString += AddEventListEnd( "");        // BallastLevelCheck

            return cmdString;
        }
        #endregion

        #region ==== INITIALIZE VARIABLES ====
        /// <summary>
        /// Runs AddVariablesArray for the ballast lists first, then for the set points, and copies
        /// the list names each pass reports into parEventLstsToStart. AddVariablesArray clears the
        /// local list at the start of every call, so each name is copied once; only the
        /// ballast-list pass reports names.
        /// </summary>
        private string AddVariablesInit( Configuration parConfig, DaliUnit_Base daliUnit, List<string> parEventLstsToStart)
        {
            string cmdString = "";

            List<string> eventLstsToStart   = new List<string>();
      
            cmdString   += AddVariablesArray( parConfig, usedballasts.VarType.BallastList, daliUnit, eventLstsToStart);
            foreach( string evLst in eventLstsToStart)
            {
                parEventLstsToStart.Add( evLst);
            }
            cmdString   += AddVariablesArray( parConfig, usedballasts.VarType.SetPoint, daliUnit, eventLstsToStart);
            foreach( string evLst in eventLstsToStart)
            {
                parEventLstsToStart.Add( evLst);
            }
               
            return cmdString;
        }


        private string AddRelaysOn()
        {
            string cmdString = "";
            string tmpCmd;

            cmdString   += CreateCommentString( "Close all relays", indent);
            for( int i = 1; i <= 4; i++)
            {
                tmpCmd  = string.Format( "RelayOn( {0} )", i.ToString());
                cmdString   += CreateCmdString( tmpCmd, indent, 1);
            }

            return cmdString;
        }

        /// <summary>
        /// Emits inline code for the AutoStart body, not a separate list. For $local_highbyte = 1,
        /// 3, … 127 it sends two commands (160 and 165, both with 4) to every port, with no delay
        /// between steps. This is the same address walk as in AddCheckBallastLevelFct, made once.
        /// </summary>
        private string AddScanBallastData()
        {
            string cmdString = "";
            string tmpCmd;
 
            cmdString += CreateCommentString( "Scanning of the ballast data (actual light level, fade time)", indent);

                tmpCmd = "$local_highbyte = 1";
                cmdString += CreateCmdString(tmpCmd, indent, 1);

                tmpCmd = "Loop:";
                cmdString += CreateCmdString(tmpCmd, 0, 1);

                for (int i = 0; i < Const.Port_Amount; i++)
                {
                    tmpCmd = string.Format("Send2Byte( {0}, $local_highbyte, 160, 4 )", (i).ToString());
                    cmdString += CreateCmdString(tmpCmd, indent, 1);
                }

                for (int i = 0; i < Const.Port_Amount; i++)
                {
                    tmpCmd = string.Format("Send2Byte( {0}, $local_highbyte, 165, 4 )", (i).ToString());
                    cmdString += CreateCmdString(tmpCmd, indent, 1);
                }

                tmpCmd = "$local_highbyte += 2";
                cmdString += CreateCmdString(tmpCmd, indent, 1);

                tmpCmd = "if( $local_highbyte < 128 )";
                cmdString += CreateCmdString(tmpCmd, indent, 1);
                indentInc();
                tmpCmd = "Jump( Loop )";
                cmdString += CreateCmdString(tmpCmd, indent, 1);
                indentDec();
                tmpCmd = "endif";
                cmdString += CreateCmdString(tmpCmd, indent, 1);
            

            return cmdString;
        }

        /// <summary>
        /// Emits the assignments that fill the per-group variable arrays for one variable type. It
        /// reports regulation lists to start through parEventLstsToStart, which it clears first.
        /// BallastList writes one block per used-ballast group; SetPoint writes the set-point links
        /// and also fills persiList. Any other type gives an empty string.
        /// </summary>
        private string AddVariablesArray(Configuration parConfig, usedballasts.VarType parVarType, DaliUnit_Base daliUnit, List<string> parEventLstsToStart)
        {
            string cmdString    = "";
            string tmpCmd       = "";
            string ubVarName    = "";
            string regVarName   = "";
            string pirVarName   = "";
            string buttonVarName = "";
            string evName       = "";
            int tmpInt;
            // Target of a read from each set-point element in the SetPoint pass; nothing here uses
            // the value afterwards.
            string dummyName = "$local_dummy";
 
            parEventLstsToStart.Clear();

            switch( parVarType)
            {
                case usedballasts.VarType.BallastList:
                    
                   int i, cntDaliEl, cntUb;
                    List<int> OELAdrLst = new List<int>();
                    List<int> tmpOELAdrLst = new List<int>();

                    cntUb = 0;

                    cmdString += CreateCommentString("Initialization of the variables", indent);

                    // Each group's array is laid out as: [0] header, [1..n] the distinct ballast
                    // addresses, then a slot holding the address of the regulation array if
                    // regulation is set, then one for the PIR array if the group has a PIR. With 3
                    // addresses, regulation and a PIR, that gives [0] = 0x3003, [1]..[3]
                    // addresses, [4] the regulation link and [5] the PIR link.
                    foreach( usedballasts ub in parConfig.DaliRes.lstUsedBallasts)
                    {
                        tmpOELAdrLst.Clear();
                        ubVarName       = ub.GetVarName( usedballasts.VarType.BallastList);
                        regVarName      = ub.GetVarName( usedballasts.VarType.Regulation);
                        pirVarName      = ub.GetVarName( usedballasts.VarType.Pir);
                        buttonVarName   = ub.GetVarName( usedballasts.VarType.Button);

                        // Collects distinct, valid addresses across all ports of the unit. An
                        // address listed twice is counted once, and Const.ValueInvalid entries are
                        // dropped. Without a DALI group the list stays empty and the header count
                        // is 0.
                        if( ub.DaliGroup != null)
                        {
                            for( i = 0; i < daliUnit.daliPortContainer.Count; i++)
                            {
                                foreach( int a in ub.DaliGroup.UsedBallastsInfoList[i].oelAdr)
                                {
                                    if( a != Const.ValueInvalid)
                                    {
                                        if( !tmpOELAdrLst.Contains(a))
                                        {
                                            tmpOELAdrLst.Add( a);
                                        }
                                    }
                                }
                            }
                        }
                        // cntUb counts slots within this group's own array, so it restarts at 0
                        // for every group.
                        cntUb   = 0;
                        tmpInt  = tmpOELAdrLst.Count;

                        // The low bits of the header hold the address count. 0x1000 is set when
                        // the group has regulation settings and 0x2000 when it has a PIR, so two
                        // addresses with regulation and no PIR give 0x1002.
                        if( ub.regSettings != null)
                        {
                            tmpInt |= 0x1000;
                        }
                        if( ub.pir)
                        {
                            tmpInt |= 0x2000;
                        }
                        tmpCmd  = ubVarName +"["+ cntUb.ToString() +"] = 0x"+ tmpInt.ToString( "X4");
                        cmdString = cmdString   += CreateCmdString(tmpCmd, indent, 1);
                        cntUb++;

                        for( cntDaliEl = 0; cntDaliEl < tmpOELAdrLst.Count; cntDaliEl++)
                        {
                            tmpCmd  = ubVarName +"["+ cntUb.ToString() +"] = 0x"+ tmpOELAdrLst[cntDaliEl].ToString( "X4");
                            cmdString =             cmdString   += CreateCmdString(tmpCmd, indent, 1);
                            cntUb++;
                        }
                        // The regulation block links the next slot to the regulation array and
                        // fills that array's slots 0, 1 and 5 to 9. Slot 2 is written by
                        // CopySensorReply in the regulation loop, and slots 3 and 4 by the
                        // SetPoint pass.
                        if( ub.regSettings != null)
                        {
                            tmpCmd  = string.Format( "SetVariableAddress( {0}, {1} )" , ubVarName +"["+ cntUb.ToString() +"]" , regVarName +"[0]");
                            cmdString = cmdString   += CreateCmdString(tmpCmd, indent, 1);

                            cmdString   += CreateCommentString( "Regulation off", indent);
                            tmpCmd  = ub.GetVarName(usedballasts.VarType.Regulation) + "[0] = 0x0000";
                            cmdString = cmdString   += CreateCmdString( tmpCmd, indent, 1);
                            tmpCmd  = ub.GetVarName(usedballasts.VarType.Regulation) + "[1] = 0x0000";
                            cmdString = cmdString   += CreateCmdString( tmpCmd, indent, 1);
                  
                            // This name must equal the one AddRegulation gives the regulation list
                            // (same GetEventListName call, same replacements). Otherwise the
                            // AutoStart ReStart and the SetEventListId below would refer to no
                            // list.
                            evName  = GetEventListName( ub.name + "_"+ ub.regSettings.Regulation.ToString());
                            // Leerzeichen ersetzen
                            evName  = evName.Replace(" ","");
                            // Minuszeichen ersetzen
                            evName  = evName.Replace("-", "x");
                            // Name for event list to start in autostart
                            parEventLstsToStart.Add( evName);

                            cmdString   += CreateCommentString( "Regulation event list", indent);
                            tmpCmd      = string.Format( "SetEventListId( {0}, {1} )", ub.GetVarName( usedballasts.VarType.Regulation)+"[5]", evName);
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);

                            cmdString   += CreateCommentString( "Start level", indent);
                            tmpCmd  = ub.GetVarName(usedballasts.VarType.Regulation) +"[6] = 0x"+ ((int)ub.regSettings.RegulationStart).ToString("X4");
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);

                            cmdString   += CreateCommentString( "Geometry factor", indent);
                            tmpCmd  = ub.GetVarName(usedballasts.VarType.Regulation) +"[7] = 0x"+ ub.regSettings.RegulationGeometryFactor.ToString("X4");
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);

                            tmpInt      = 0;
                            // Slot 8 packs the masked tolerance with the two switch flags. With
                            // both flags false it holds only the masked tolerance.
                            tmpInt      = ( ub.regSettings.RegulationTolerance & professionalRegulation.maskRegulationTolerance);
                            tmpInt      |= ub.regSettings.RegulationLightSwitchOff ?  professionalRegulation.maskRegulationLightSwitchOff : 0;
                            tmpInt      |= ub.regSettings.RegulationLightDoNotSwitchOn ? professionalRegulation.maskRegulationLightDoNotSwitchOn : 0;
                            cmdString   += CreateCommentString( "Regulation parameters", indent);
                            tmpCmd      = ub.GetVarName(usedballasts.VarType.Regulation) +"[8] = 0x"+ tmpInt.ToString("X4");
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);

                            cmdString   += CreateCommentString( "Set debugging flag", indent);
                            tmpCmd  = ub.GetVarName(usedballasts.VarType.Regulation) +"[9] = 0x"+ "0000";
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);
                            cntUb++;
                        }

                        // The PIR block writes a link slot, sets [0] to 2, puts the PIR list's ID
                        // in [1] and clears [4]. At run time the fade lines from AddAction write
                        // [2] and [3], and the PIR light-on emitters write [4].
                        if( ub.pir)
                        {
                            cmdString   += CreateCommentString( "Set pir data", indent);
                            tmpCmd      = string.Format( "SetVariableAddress( {0}, {1} )" , ubVarName +"["+ cntUb.ToString() +"]" , pirVarName +"[0]");
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);
                            cntUb++;

                            tmpCmd = pirVarName + "[0] = 2";
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);

                            evName      = ub.GetEvName( usedballasts.VarType.Pir);
                            tmpCmd  = string.Format( "SetEventListId( {0}, {1} )", ub.GetVarName( usedballasts.VarType.Pir)+"[1]", evName);
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);

                            tmpCmd = pirVarName + "[4] = 0";
                            cmdString   = cmdString   += CreateCmdString( tmpCmd, indent, 1);
                        }

                        // Every group's button array points its slot 3 at the ballast-array
                        // header. This line is written whether or not a regulation or PIR block
                        // exists.
                        tmpCmd  = string.Format( "SetVariableAddress( {0}, {1} )" , buttonVarName +"[3]" , ubVarName +"[0]");
                        cmdString = cmdString   += CreateCmdString(tmpCmd, indent, 1);

                        // Writes an empty line that separates the groups in the generated text.
                        cmdString = cmdString   += CreateCmdString( "", indent, 1);
                    }

                    break;

                // Only enabled couplers with a used-ballast group in a regulated mapping
                // contribute. Lines go into tmpCmdLst and duplicates are dropped, so a group
                // reached through several couplers or mappings is linked once, in first-seen
                // order.
                case usedballasts.VarType.SetPoint:
                    List<string> tmpCmdLst = new List<string>();
                    Bralatix.PersistentVariablesConfig persiEntry = null;
                    string tmpVarNameToListLower = "";

                    foreach( actionMapping am in parConfig.AmList)
                    {
                        foreach( unitInRoomCoupler uic in am.Couplers)
                        {
                            if( uic.coupler != null && (uic.coupler.GetState( daliUnit) == unit.unitState.Enabled) && uic.coupler.isCoupler() && uic.coupler.ub != null &&
                                am.isRegulated( parConfig))
                            {
                                if( am.RegulationSettings.Sensor != null && am.RegulationSettings.RegulationSensorResult != 0 && am.RegulationSettings.RegulationArcPower255Prozent != 0)
                                {
                                    // ist der Eintrag 0 dann muss der Eintrag (aus Firmware) im XML File enhalten bleiben

                                    tmpVarNameToListLower    = uic.coupler.ub.GetVarName( usedballasts.VarType.SetPoint)+"[0]";
                                    tmpVarNameToListLower    = tmpVarNameToListLower.ToLower();    // in Professal muss aller klein geschrieben werden ($local)
                                    // The lower-cased name is the key, so the first mapping that
                                    // reaches a set-point element fixes its stored value and later
                                    // ones are ignored. Element [0] takes the sensor result and
                                    // element [1] the arc-power value.
                                    if( !persiList.ContainsKey( tmpVarNameToListLower))
                                    {
                                        persiEntry              = new PersistentVariablesConfig();
                                        persiEntry.address.ValidWert    = 0;
                                        persiEntry.titel.ValidText      = tmpVarNameToListLower;
                                        persiEntry.wert.ValidWert       = am.RegulationSettings.RegulationSensorResult;
                                        persiList.Add( persiEntry.titel.Text, persiEntry);
                                    }
                                    tmpVarNameToListLower    = uic.coupler.ub.GetVarName( usedballasts.VarType.SetPoint)+"[1]";
                                    tmpVarNameToListLower    = tmpVarNameToListLower.ToLower();    // in Professal muss aller klein geschrieben werden ($local)
                                    if( !persiList.ContainsKey( tmpVarNameToListLower))
                                    {
                                        persiEntry              = new PersistentVariablesConfig();
                                        persiEntry.address.ValidWert    = 0;
                                        persiEntry.titel.ValidText      = tmpVarNameToListLower;
                                        persiEntry.wert.ValidWert       = am.RegulationSettings.RegulationArcPower255Prozent;
                                        persiList.Add( persiEntry.titel.Text, persiEntry);
                                    }
                                }
                                
                                // tmpCmdLst.Contains compares whole lines, so identical lines from
                                // different couplers collapse into one.
                                tmpCmd   = dummyName +" = "+ uic.coupler.ub.GetVarName( usedballasts.VarType.SetPoint) +"[1]";
                                if( !tmpCmdLst.Contains( tmpCmd))
                                {
                                    tmpCmdLst.Add( tmpCmd);
                                }
                                // Links regulation slot 3 to set-point element [0].
                                tmpCmd   = string.Format( "SetVariableAddress( {0}, {1} )" , uic.coupler.ub.GetVarName( usedballasts.VarType.Regulation) +"[3]" , uic.coupler.ub.GetVarName( usedballasts.VarType.SetPoint) +"[0]");
                                if( !tmpCmdLst.Contains( tmpCmd))
                                {
                                    tmpCmdLst.Add( tmpCmd);
                                }

                                // Slot 4 receives the reference ballast as one packed number: the
                                // address masked by Const.Oel_Adr_Mask, with the port shifted up
                                // by Const.Oel_Port_Shift. AddEventListOelSingle packs the dimming
                                // reference ballast the same way.
                                if( am.RegulationSettings.ReferenceBallast != null)
                                {
                                    tmpInt = am.RegulationSettings.ReferenceBallast.Address & Const.Oel_Adr_Mask;
                                    tmpInt |= (am.RegulationSettings.ReferenceBallast.Port << Const.Oel_Port_Shift);
                                    tmpCmd  = uic.coupler.ub.GetVarName( usedballasts.VarType.Regulation) +"[4] = "+ tmpInt.ToString();
                                    if( !tmpCmdLst.Contains( tmpCmd))
                                    {
                                        tmpCmdLst.Add( tmpCmd);
                                    }
                                }
                            }
                        }
                    }
                    foreach( string tmp in tmpCmdLst)
                    {
                        cmdString += CreateCmdString( tmp , indent, 1);
                    }
                    
                    break;
            }

            return cmdString;
        }

        #endregion

        #region ==== REGULATION ====

        /// <summary>
        /// Registers a regulation list for Generate to emit later and marks the affected ballasts.
        /// The coupler name is looked up as a unit; if no unit is found, or parCfe is null, nothing
        /// changes. For a real regulation type, every ballast in that unit's group, on all ports,
        /// gets a stop record for parCfe.name with flag true, added only once. A stored entry
        /// matches on regulation type and entry name; a match gains the coupler name if it is not
        /// listed yet, and otherwise a new entry is created.
        /// </summary>
        private void AddRegulationFct(Configuration parConfig, string parGroup, action.ActionId parRegulation, configGeneratorEntry parCfe, string parRegulationCoupler)
        {
            bool newOne = false;
            bool found;
            int i;
            unit lampSensor = null;

            lampSensor = parConfig.UnitGet(parRegulationCoupler);

            if( lampSensor != null && parCfe != null)
            {
                if( (parRegulation != action.ActionId.None) && (lampSensor.ub != null))
                {
                    for( i = 0; i < Const.Port_Amount; i++)
                    {
                        foreach( unit un in lampSensor.ub.Ubp[i].UsedBallastsList)
                        {
                            found = false;
                            foreach( unitEventListStopFct el in un.RegulationFct)
                            {
                                if( el.fctName == parCfe.name)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if( !found)
                            {
                                un.RegulationFct.Add( new unitEventListStopFct( parCfe.name, true));
                            }
                        }
                    }
                }

                // newOne ends up true whenever a matching entry exists, whether or not the coupler
                // was added. Only when no entry matched does the code below create one.
                foreach( configGeneratorRegulation configReg in regulationLst)
                {
                    if( (configReg.regulation == parRegulation) && (configReg.cfe.name == parCfe.name) )
                    {
                        newOne = false;
                        foreach( string unitName in configReg.regulationCouplerLst)
                        {
                            if (unitName == parRegulationCoupler)
                            {
                                newOne = true;
                                break;
                            }

                        }
                        if (!newOne)
                        {
                            configReg.regulationCouplerLst.Add(parRegulationCoupler);
                        }

                        newOne = true;
                        break;
                    }
                }
                if (!newOne)
                {
                    configGeneratorRegulation configReg = new configGeneratorRegulation();
                    configReg.group        = parGroup;
                    configReg.regulation    = parRegulation;
                    configReg.cfe           = parCfe;
                    configReg.regulationCouplerLst.Add(parRegulationCoupler);
                    regulationLst.Add(configReg);
                }
            }
        }

        #endregion


        #region ==== Indenting/Tabs ====


        private void indentInc()
        {
            indent++;
        }

        private void indentDec()
        {
            if (indent > 0)
            {
                indent--;
            }
        }

        #endregion

        #region ==== OEL GENERATION ====
        /// <summary>
        /// Targets Global.data.unitConnected; otherwise identical to the four-argument overload.
        /// </summary>
        public void Generate(List<SyrovioProjectError> generateErrorList, Configuration parConfig, OelData parOelData)
        {
            Generate(generateErrorList, parConfig, Global.data.unitConnected, parOelData);
        }

        /// <summary>
        /// Runs the whole generation and leaves the results in oelPrg, addData, parOelData and the
        /// units' event-list and configuration fields. Errors of type DaliResouceError are dropped;
        /// all other errors from the resource check and from AddAction are appended to
        /// generateErrorList. Any exception is passed to Common.errorOut.Report and swallowed, so
        /// after a failure the outputs may be only partly filled.
        /// </summary>
        public void Generate(List<SyrovioProjectError> generateErrorList, Configuration parConfig, DaliUnit_Base daliUnit, OelData parOelData)
        {
            try
            {
                string portStr;
                int i, tmpInt, entryCnt;
                byte port;
                byte sceneLevel;
                string cmdTmp;
                sceneInRoom sir = null;
        
                // Clearing first keeps repeated calls from adding device data twice.
                // CalcDaliResource has to run before anything reads DaliRes, which almost every
                // later step does.
                parOelData.Clear();

                parConfig.CalcDaliResource(daliUnit);

                List<string> tmpCmdLst = new List<string>();
                List<SyrovioProjectError> errorLst        = new List<SyrovioProjectError>();
                ulong mask = 0x0;

                // All generator state is reset here, so a second Generate on the same instance
                // starts from scratch.
                oelPrg          = "";
                cntEventList    = 0;
                cntCheckLightOnOff = 0;
                addData         = "";
                indent          = 0;
                cntTrace        = 0;
                regulationLst.Clear();
                persiList.Clear();

                AddTemplates();

                // Generated lists are numbered from 1; ID 0 is kept for the AutoStart list, which
                // is written last.
                cntEventList       = 1;

                errorLst.Clear();

                parConfig.CheckDaliResourceError( errorLst);
                if( errorLst.Count > 0)
                {
                    foreach( SyrovioProjectError pErr in errorLst)
                    {
                        if( pErr.Error != SolrodorProjectError.CompilationError)
                        {
                            generateErrorList.Add( pErr);
                        }
                    }
                }

                // The fixed lists come first and so take the lowest IDs: LampFailureCheck gets 1,
                // BallastLevelCheck 2, then the relay lists if there are any.
                oelPrg += AddCheckLampFailueFct();

                // add Start Lampfailure check
                oelPrg += AddCheckBallastLevelFct( parConfig, parConfig.CheckBallastLevelContinous);


                if( parConfig.CfgType == Configuration.ConfigType.CommonTool)
                {
                    oelPrg += AddObviLinLampFailureHandlingFct( daliUnit);
                }


                // AddAction appends each mapping's lists and records their IDs on the coupler
                // units, which the port loop below reads back.
                foreach (actionMapping pAm in parConfig.AmList)
                {

                    errorLst.Clear();

                    AddAction( parConfig, pAm, 0, daliUnit, errorLst);

                    if( errorLst.Count > 0)
                    {
                        foreach( SyrovioProjectError pErr in errorLst)
                        {
                            if( pErr.Error != SolrodorProjectError.CompilationError)
                            {
                                generateErrorList.Add( pErr);
                            }
                        }
                    }
                }

                string tmpStr               = "";

                DaliControlGear.ControlGearConfig102 cgBal     = null;
                DaliControlGear.ControlGearConfig208 cgBalD4i  = null;

                // Writes one <Port> element per port of the connected unit, from Const.Port_A up
                // to the container count. Ballasts that are enabled or disabled on the port
                // produce device settings and <Ballast> lines; couplers other than light sensors
                // produce <Coupler> lines.
                for( port = (byte)Const.Port_A; port < daliUnit.daliPortContainer.Count; port++)
                {
                    portStr = string.Format("<Port Id = \"{0}\">", port);
                    addData += CreateCmdString(portStr, 0 ,1);

                    foreach( unit un in parConfig.UnitList.Units)
                    {
                        if( un.Port == port)
                        {
                            tmpCmdLst.Clear();

                            switch( un.type)
                            {
                                case DataType.Ballast:
                                    if( (un.GetState( daliUnit) == unit.unitState.Enabled) || (un.GetState( daliUnit) == unit.unitState.Disabled))
                                    {
                                        // The group mask is split into two bytes: group 0x0305
                                        // gives group0_7 = 0x05 and group8_15 = 0x03.
                                        cgBal   = new DaliControlGear.ControlGearConfig102();
 
                                        cgBal.titel.ValidText  = un.name;
                                        cgBal.port.ValidWert   = (byte)un.Port;
                                        cgBal.shortAddress.ValidWert = (byte)un.Address;
                                        cgBal.group0_7.ValidWert = (byte)(un.group & 0x00ff);
                                        cgBal.group8_15.ValidWert = (byte)((un.group & 0xff00) >> 8);
                                        cgBal.fadeTime.ValidWert = (byte)parConfig.UnitList.FadeInTime;
                                        cgBal.fadeRate.ValidWert = (byte)parConfig.UnitList.FadeRate;

                                        cgBal.levelPhysMin.ValidWert     = (byte)un.physMinlevel;
                                        cgBal.levelMin.ValidWert         = (byte)un.minLevel;
                                        cgBal.levelMax.ValidWert         = (byte)un.maxLevel;
                                        cgBal.levelPowerOn.ValidWert     = (byte)un.powerOnLevel;
                                        cgBal.levelSysFailure.ValidWert  = (byte)un.systemFailureLevel;

                                        // Device type 7 ballasts get the extra
                                        // ControlGearConfig208 block, holding the switch
                                        // thresholds and the error hold-off time, attached to the
                                        // main config.
                                        if( un.deviceType == 7)
                                        {
                                            cgBalD4i    = new DaliControlGear.ControlGearConfig208();

                                            cgBalD4i.downSwitchOffThreshold.ValidWert    = (byte)un.downSwitchOffThreshold;
                                            cgBalD4i.downSwitchOnThreshold.ValidWert     = (byte)un.downSwitchOnThreshold;
                                            cgBalD4i.upSwitchOffThreshold.ValidWert      = (byte)un.upSwitchOffThreshold;
                                            cgBalD4i.upSwitchOnThreshold.ValidWert       = (byte)un.upSwitchOnThreshold;
                                            cgBalD4i.errorHoldOffTime.ValidWert          = (byte)un.errorHoldOffTime;
                                            cgBal.Add( cgBalD4i);
                                        }

                                        // Each used scene with a valid DALI scene number is
                                        // checked. The ballast takes part when its address bit is
                                        // set in the scene's mask for that port; address 5 tests
                                        // bit 0x20. The scene's level for this ballast name goes
                                        // through Percent2Value and is written both into the
                                        // device config slot and as a Scene_N attribute.
                                        foreach( usedScene un1 in parConfig.DaliRes.SceneManager.usedBallastsSceneList)
                                        {
                                            if (un1.daliSceneNumber != Const.ValueInvalid)
                                            {
                                                foreach( usedSceneSingle uss in un1.SceneList)
                                                {
                                                    mask = (ulong)0x01 << un.Address;
                                                    if( (mask & uss.UsedBallastsMaskList[un.Port]) == mask)
                                                    {
                                                        sir = parConfig.SceneGetById( uss.UsedBySceneId);
                                                        if( sir != null && sir.levels.ContainsKey( un.name))
                                                        {
                                                            sceneLevel = (byte)Global.data.Percent2Value( sir.levels[un.name], un);
                                                            cgBal.scenes[un1.daliSceneNumber].ValidWert  = sceneLevel;

                                                            tmpCmdLst.Add( "Scene_"+ un1.daliSceneNumber.ToString() +"=\"" + sceneLevel.ToString() +"\"");
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The config is added after its scene slots are filled.
                                        parOelData.controlGearConfigContainer.Add( cgBal);

                                        tmpCmdLst.Add("LevelFailure=\""+ un.systemFailureLevel.ToString()+"\"");
                                        tmpCmdLst.Add("LevelPowerOn=\""+ un.powerOnLevel.ToString()+"\"");
                                        tmpCmdLst.Add("LevelMin=\""+ un.minLevel.ToString()+"\"");
                                        tmpCmdLst.Add("LevelMax=\""+ un.maxLevel.ToString()+"\"");
                                        tmpCmdLst.Add("LevelPhysMin=\""+ un.physMinlevel.ToString() + "\"");

                                        tmpCmdLst.Add("FadeTime=\"" + parConfig.UnitList.FadeInTime.ToString() + "\"");
                                        tmpCmdLst.Add("FadeRate=\"" + parConfig.UnitList.FadeRate.ToString() + "\"");

                                        // A negative relay number is written as 0.
                                        tmpInt = ( un.relay < 0 ? 0 : un.relay);
                                        tmpCmdLst.Add("Relay=\"" + tmpInt.ToString() + "\"");

                                        // Group_L and Group_H are left out when their byte is 0.
                                        tmpInt = (un.group & 0x00ff);
                                        if( tmpInt != 0)
                                        {
                                            tmpCmdLst.Add("Group_L=\"" + tmpInt.ToString() + "\"");
                                        }
                                        tmpInt = (un.group & 0xff00) >> 8;
                                        if( tmpInt != 0)
                                        {
                                            tmpCmdLst.Add("Group_H=\"" + tmpInt.ToString() + "\"");
                                        }

                                        // Spreads the attributes over several <Ballast> elements
                                        // with the same Id, so that none holds more than
                                        // Const.XML_MaxEntryCnt entries; the Id counts as one of
                                        // them. With a limit of 5 and 10 attributes, three
                                        // elements are written, holding 4, 4 and 2 attributes.
                                        cmdTmp = "";
                                        do
                                        {
                                            entryCnt  = 0;
                                            cmdTmp  = "<";
                                            cmdTmp  += "Ballast Id=\""+ un.AddressName() + "\"";
                                            cmdTmp  += " ";
                                            entryCnt++;
                                            while( (tmpCmdLst.Count != 0) && ( entryCnt < Const.XML_MaxEntryCnt))
                                            {
                                                cmdTmp      += tmpCmdLst[0];
                                                cmdTmp      += " ";
                                                tmpCmdLst.RemoveAt( 0);
                                                entryCnt++;
                                            }
                                            cmdTmp      += ">";
                                            addData     += CreateCmdString( cmdTmp, 1, 1);
                                        } while( tmpCmdLst.Count != 0);
                                    }
                                    break;
                                default:
                                    // Light sensors get no coupler entry, and neither does a
                                    // coupler with no recorded list.
                                    if( un.isCoupler() && !un.isLightSensor())
                                    {
                                        // With exactly one list, the coupler points straight at
                                        // it.
                                        if( un.UsedOelEventLists.Count == 1)
                                        {
                                            addData += CreateCouplerEntry( parConfig, parOelData, un, un.UsedOelEventLists[0]);
                                        }
                                        else if( un.UsedOelEventLists.Count > 1)
                                        {
                                            // es gibt mehr als eine Event List (Coupler mehrfach verwendet)
                                            // daher muss erst ein Entry f??r diese Event Lists erzeugt werden damit die Eventlists auch gestartet werden

                                            cmdTmp = "";

                                            // The Multi_<port>_<address>_<channel> name goes
                                            // through GetEventListName, so the list is called
                                            // ev__Multi_…. Its only job is to restart, by number,
                                            // every list recorded for this coupler.
                                            tmpStr = "Multi_";
                                            tmpStr += un.PortName();
                                            tmpStr += "_";
                                            tmpStr += un.AddressName();
                                            tmpStr += "_";
                                            tmpStr += un.channel.ToString();

                                            tmpStr = GetEventListName( tmpStr);

                                            cmdTmp      += AddEventListStart( tmpStr);

                                            foreach( int lstId in un.UsedOelEventLists)
                                            {
                                                cmdTmp  += CreateCmdString( "ReStartNr( "+ lstId.ToString() +" )" , indent, 1);
                                            }
                                            cmdTmp      += AddEventListEnd( "");

                                            oelPrg      += cmdTmp;
                                        
                                            // The Multi list has just been closed, so its ID is
                                            // cntEventList - 1. If it opened at 40,
                                            // AddEventListEnd moved the counter to 41 and 40 is
                                            // passed on.
                                            addData     += CreateCouplerEntry( parConfig, parOelData, un, cntEventList-1);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    addData += CreateCmdString("</Port>", 0 ,1);
                }

                // ********* write DimmToPhysMin/Off template 
                tmpCmdLst = new List<string>();
                {
                    // For each used-ballast group, every non-light-sensor coupler that regulates
                    // one of its ballasts adds its ballast-list name once. The template then
                    // switches each of those regulations off, and AddEventListRegulationStop calls
                    // the template by the same name.
                    List<usedballasts> usedBallastsOldLst = new List<usedballasts>();

                    foreach( usedballasts ub in parConfig.DaliRes.lstUsedBallasts)
                    {
                        tmpCmdLst.Clear();
                        
                        if( !usedBallastsOldLst.Contains( ub))
                        {
                            for( i = 0; i < Const.Port_Amount; i++)
                            {
                                foreach( unit un in ub.Ubp[i].UsedBallastsList)
                                {
                                    foreach( unit regCoupler in un.RegulatedBy)
                                    {
                                        if( (regCoupler != null) && (!regCoupler.isLightSensor()))
                                        {
                                            if( !tmpCmdLst.Contains( regCoupler.ub.GetVarName( usedballasts.VarType.BallastList)))
                                            {
                                                tmpCmdLst.Add( regCoupler.ub.GetVarName( usedballasts.VarType.BallastList));
                                            }
                                        }
                                    }
                                }
                            }

                            cmdTmp = "";

                            tmpStr = CreateEventListStopName( ub);

                            cmdTmp = CreateCmdString( "Template "+ tmpStr, indent, 1);

                            indentInc();
                            foreach( string s in tmpCmdLst)
                            {
                                cmdTmp  += CreateCmdString( "RegulationOff("+ s +"[] )" , indent, 1);
                            }
                            indentDec();
                            cmdTmp  += CreateCmdString( "EndTemplate()", indent, 1);
                            cmdTmp  += System.Environment.NewLine;
                            // Each template is inserted at index 0, so the templates end up in
                            // reverse group order ahead of all lists. AddAutostart later inserts
                            // in front of them.
                            oelPrg  = oelPrg.Insert( 0, cmdTmp);

                        }
                    }
                }

                unit tmpCouplerOnUnit;
                // Writes each collected regulation list, skipping entries without a name or a
                // body. Between start and end, cntEventList is the list's ID, and it is recorded
                // on the coupler named in couplerEntry.
                foreach( configGeneratorRegulation regEntry in regulationLst)
                {
                        if( (regEntry.cfe != null) && (regEntry.cfe.name != null) && (regEntry.cfe.name.Length != 0) && (regEntry.cfe.evnt.Length != 0))
                        {
                            oelPrg += AddEventListStart( regEntry.cfe.name);
 
                            oelPrg += regEntry.cfe.evnt;

                            if( regEntry.cfe.couplerEntry.Length != 0)
                            {
                                tmpCouplerOnUnit    = parConfig.UnitGet( regEntry.cfe.couplerEntry);

                                if( tmpCouplerOnUnit != null)
                                {
                                    tmpCouplerOnUnit.UsedOelEventLists.Add( cntEventList);
                                }
                            }

                            oelPrg += AddEventListEnd( regEntry.cfe.restart);
                        }
                }

                // AutoStart must have ID 0. Resetting the counter here, after every other list,
                // makes AddEventListStart print 0 for it.
                cntEventList = 0;

                AddAutostart(parConfig, daliUnit);

                // persistent Variables 
                foreach (KeyValuePair<string, PersistentVariablesConfig> kvp in persiList)
                {
                    parOelData.persistentVariablesConfigContainer.Add(kvp.Value);
                }


                // With no action mappings the program text is discarded, while addData and the
                // OelData containers filled above are kept.
                if (parConfig.AmList.Count == 0)
                {
                    oelPrg = "";
                }
            }
            catch( Exception ex)
            {
                Common.errorOut.Report( ex);
            }
        }
        #endregion


        #region ==== HELPER FUNCTIONS ====


        /// <summary>
        /// Builds the template name for a used-ballast group, with spaces, minus signs and dots
        /// removed rather than replaced. A group named "Hall 1-2.a" gives
        /// Tmpl_Hall12a__EventListStop. Generate declares templates under this name and
        /// AddEventListRegulationStop calls them by it.
        /// </summary>
        private string CreateEventListStopName( usedballasts parUb)
        {
            string evListName = "";
            string tmpStr = "";

            tmpStr  = parUb.name + "__EventListStop";
            tmpStr  = tmpStr.Replace(" ", "");
            tmpStr  = tmpStr.Replace("-", "");
            tmpStr  = tmpStr.Replace(".", "");

            evListName  = "Tmpl_" + tmpStr;

            return evListName;
        }


        /// <summary>
        /// Adds the ev__ prefix and turns spaces, minus signs and dots into underscores, so "Room
        /// 1-A" becomes ev__Room_1_A. An empty postfix gives just ev__.
        /// </summary>
        private string GetEventListName( string parPostFix)
        {
            string evName = "ev__";

            if( parPostFix.Length != 0)
            {
                evName += parPostFix;
            }

            evName = evName.Replace(" ", "_");
            evName = evName.Replace("-", "_");
            evName = evName.Replace(".", "_");

            return evName;
        }


        /// <summary>
        /// Writes an ID comment with the current cntEventList and the EventList header, then raises
        /// the indent for the body. Every call must be matched by AddEventListEnd, which lowers the
        /// indent and advances the ID. An empty name falls back to ev__.
        /// </summary>
        private string AddEventListStart( string parEventListName)
        {
            string evName;
            string cmdString = "";

            if( parEventListName.Length != 0)
            {
                evName  = parEventListName;
            }
            else
            {
                evName  = GetEventListName( "");
            }

            cmdString   += CreateCommentString( "ID: "+ cntEventList.ToString(), indent);
            cmdString   += CreateCmdString( "EventList "+ evName, indent, 1);
            indentInc();

            return cmdString;
        }


        private string AddTrace( int parVal, bool parDelay)
        {
            return AddTrace( parVal, "", parDelay);
        }


        /// <summary>
        /// Emits nothing while addTrace is false. Otherwise it writes Trace( value ) or Trace(
        /// value, variable ), advances cntTrace with wrap-around after 255, and adds Delay( 100 )
        /// when parDelay is set.
        /// </summary>
        private string AddTrace( int parVal, string parVariable, bool parDelay)
        {
            string cmdString = "";
            string tmpStr = "";

            if( addTrace)
            {
                tmpStr  = tmpStr + "Trace( " + parVal.ToString();
                if( (parVariable != null) && (parVariable.Length != 0))
                {
                    tmpStr  += ", ";
                    tmpStr  += parVariable;
                }
                tmpStr  += " )";
                cmdString += CreateCmdString( tmpStr, indent, 1);

                cntTrace++;
                if( cntTrace > 255)
                {
                    cntTrace = 0;
                }

                if( parDelay)
                {
                    cmdString += CreateCmdString( string.Format( "Delay( {0:D} )", 100), indent, 1);
                }
            }

            return cmdString;
        }


        /// <summary>
        /// Optionally restarts another list by name before closing, then writes EndList followed by
        /// an empty line and advances cntEventList. After this call, the ID of the list just closed
        /// is cntEventList - 1.
        /// </summary>
        private string AddEventListEnd( string evRestart)
        {
            string cmdString = "";

            if( evRestart.Length != 0)
            {
                cmdString   += CreateCmdString( "ReStart("+ evRestart +" )", indent, 1);
            }
            indentDec();
            cmdString   += CreateCmdString( "EndList", indent, 2);

            cntEventList++;

            return cmdString;
        }


        /// <summary>
        /// Comments in the generated code start with "; ".
        /// </summary>
        private string CreateCommentString( string parComment, int parIndent)
        {
            string cmdString = "";

            cmdString = CreateCmdString("; "+ parComment, parIndent, 1);

            return cmdString;
        }


        /// <summary>
        /// Writes two spaces per indent level, then the command, then the given number of CRLF
        /// pairs. Indent 2 with newline 1 turns "EndList" into "    EndList" plus CRLF, and an
        /// empty command gives an empty line.
        /// </summary>
        private string CreateCmdString(string cmd, int indent, int newline)
        {
            string str = "";

            for (int i = 0; i < indent; i++)
            {
                str += "  ";
            }

            str += cmd;

            for (int i = 0; i < newline; i++)
            {
                str = str += "\r\n";
            }

            return str;
        }

        /// <summary>
        /// Emits all lists for one action mapping. Of the mapping's couplers, at most two are
        /// served: the first non-PIR one that is not a brightness sensor, and the first PIR. For
        /// each, every used event with a valid action becomes a block of commands, guarded by a
        /// test on the event code except for PIR movement. The blocks form one main list per
        /// coupler, written after any side lists for scene or set-point storage, and the main
        /// list's ID is recorded on all couplers of the same kind in the mapping.
        /// </summary>
        private void AddAction(Configuration parConfig, actionMapping parAm, byte parPort, DaliUnit_Base daliUnit, List<SyrovioProjectError> errorList)
        {
            int i, j, k, evIndex;

            int currentDelaySum         = 0;
            int itemDelay               = 0;
            string evetString           = "";
            string tmpStr               = "";
            string listVarName          = "";
            string evVarName            = "";
            string evActionLoopName     = "";
            action act                  = null;

            int tmp;
            descriptionEvent de = null;

            List<configGeneratorEntry> cfeLst = new List<configGeneratorEntry>();
            List<configGeneratorEntry> cfeLstContent = new List<configGeneratorEntry>();

            List<actionLoopInfo> actionLoadInfoLst = new List<actionLoopInfo>();
            List<SyrovioProjectError> errLst = new List<SyrovioProjectError>();

            configGeneratorEntry tmpCfgGenEntry = new configGeneratorEntry();
            configGeneratorEntry tmpConfigGenEntry = new configGeneratorEntry();

            bool currentLongTimeRunningFound = false;
            bool unitBehindRegCouplerFound = false;
            bool found;

            List<unit> mainCoupler = new List<unit>();
            List<unit> pirCoupler = new List<unit>();

            mainCoupler.Clear();
            pirCoupler.Clear();

            List<unit> usedCoupler = new List<unit>();
            List<usedballasts> usedBallastsList = new List<usedballasts>();
 
            currentFadeIn   = parConfig.UnitList.FadeInTime;
            currentFadeOut  = parConfig.UnitList.FadeOutTime;

            // A coupler counts only if it is enabled, is a coupler, has a used-ballast group, and
            // the mapping is in use.
            foreach( unitInRoomCoupler uic in parAm.Couplers)
            {

                if( uic.coupler != null && (uic.coupler.GetState( daliUnit) == unit.unitState.Enabled) && uic.coupler.isCoupler() && uic.coupler.ub != null && parAm.isUsed( parConfig))
                {
                    if( uic.coupler.isPir())
                    {
                        pirCoupler.Add( uic.coupler);
                    }
                    else
                    { 
                        mainCoupler.Add( uic.coupler);
                    }
                }
            }
            // usedCoupler and usedBallastsList run in parallel: index j gives a coupler and its
            // group.
            if( mainCoupler.Count != 0)
            {
                foreach(unit un  in mainCoupler)
                {
                    if( un.type != DataType.BrightnessSensor)
                    {
                        usedCoupler.Add( un);
                        usedBallastsList.Add( un.ub);
                        break;
                    }
                }
            }
            if( pirCoupler.Count != 0)
            {
                usedCoupler.Add( pirCoupler[0]);
                usedBallastsList.Add( pirCoupler[0].ub);
            }

            for( j = 0; j < usedCoupler.Count; j++)
            {
                currentLongTimeRunningFound   = false;

                cfeLst.Clear();
                cfeLstContent.Clear();
                actionLoadInfoLst.Clear();

                if(  parAm.isUsed( parConfig))
                {
 
                    List<CouplerEvent> co = parAm.GetUsedEvents( parConfig);

                    // listVarName is slot 1 of the button array, which ReadSignalEvent fills and
                    // each event block tests. The loop-counter prefix carries the list ID current
                    // at this point.
                    listVarName = usedBallastsList[j].GetVarName( usedballasts.VarType.Button) +"[1]";
                    evVarName = "$global_Event_"+ cntEventList.ToString();
                    evActionLoopName = "$local_ActionLoop_"+ cntEventList.ToString() +"_";

                    indentInc();

                    bool regulated = parAm.isRegulated( parConfig);

                    foreach( unitInRoomAction pUir2a in parAm.Actions)
                    {
                        if( co.Contains( pUir2a.coupEvent))
                        {
                            currentDelaySum     = 0;
                            i = parConfig.ActionIndexGet( pUir2a.actionName);
                            evIndex = Global.data.DescriptionEventIndexGet( pUir2a.coupEvent);

                            // Actions or events that cannot be resolved are skipped without an
                            // error.
                            if( (i != -1) && ( evIndex != -1))
                            {
                                found   = false;
                                act     = parConfig.ActionList[i];
                                de      = Global.data.Descr.Events[evIndex];

                                // PIR couplers accept only Movement, other couplers only the press
                                // and on/off events. Any other event is skipped, and because
                                // isValid is then not called, errLst stays empty and no error is
                                // reported.
                                if( usedCoupler[j].isPir())
                                {
                                    if( de.coupEvent == CouplerEvent.Movement)
                                    found   = true;
                                }
                                else
                                {
                                    if( (de.coupEvent == CouplerEvent.ShortPress) || (de.coupEvent == CouplerEvent.DoublePress) || (de.coupEvent == CouplerEvent.LeftLongPress) ||
                                        (de.coupEvent == CouplerEvent.RightLongPress) || (de.coupEvent == CouplerEvent.Off) || (de.coupEvent == CouplerEvent.On) ||
                                        (de.coupEvent == CouplerEvent.LongPress))
                                    {
                                        found = true;
                                    }
                                }

                                errLst.Clear();
                                if (found && (act.isValid( errLst, pUir2a.coupEvent, ref unitBehindRegCouplerFound, parConfig, parAm) == action.ActionState.Valid))
                                {
                                    tmpCfgGenEntry          = new configGeneratorEntry();
                                    tmpConfigGenEntry       = new configGeneratorEntry();
                                    lightOnCnt              = act.countOnActions(pUir2a.coupEvent);

                                    evetString              = "";

                                    // Events with a non-zero code are later wrapped in an if
                                    // block, so their body is emitted one level deeper.
                                    if( de.evntValue != 0)
                                    {
                                        indentInc();
                                    }

                                    // First pass over the items: each valid GotoAction records its
                                    // own index, its target and its repeat count (0 for endless).
                                    actionLoadInfoLst.Clear();
                                    for( k = 0; k < act.items.Count; k++)
                                    {
                                        if( act.items[k].isValid())
                                        {
                                            if( act.items[k].ItemAction == action.ActionId.GotoAction)
                                            {
                                                actionLoopInfo ali      = new actionLoopInfo();
                                                ali.action2JumpTo       = act.items[k].ActionNr;
                                                ali.actionFrom          = k;
                                                ali.loopCount           = (act.items[k].ActionEndless) ? 0 : act.items[k].ActionLoop;
                                                actionLoadInfoLst.Add( ali);
                                            }
                                        }
                                    }

                                    bool pirActivateFound   = false;
                                    // Cumulative delay at which a PIR sequence calls PirActivate;
                                    // a delay that crosses this point is split in two.
                                    int lastPirLightOn = 30000;

                                    // A single long-time-running action in any event of this
                                    // coupler is enough to mark the whole main list.
                                    currentLongTimeRunningFound |= act.isLongTimeRunning( de.coupEvent);
                                    for( k = 0; k < act.items.Count; k++)
                                    {
                                        tmpStr = "";
                                        if( act.items[k].isValid())
                                        {
                                            itemDelay   = act.items[k].DelayBeforeAction;

                                            // Loop counters of GotoActions that target this item
                                            // are reset just before the target label. They start
                                            // at 0 when the sequence arrives from above but keep
                                            // counting on each jump back. If item 2 jumps to item
                                            // 0 with loop count 3, the counter reaches 1 and 2
                                            // (jump taken) and then 3 (falls through), so items 0
                                            // to 2 run three times.
                                            foreach( actionLoopInfo ali in actionLoadInfoLst)
                                            {
                                                if( ali.action2JumpTo == k)
                                                {
                                                    if( ali.loopCount != 0)
                                                    {
                                                        evetString      += CreateCmdString( evActionLoopName + ali.actionFrom.ToString() +" = 0", indent, 1);
                                                    }
                                                }
                                            }

                                            foreach( actionLoopInfo ali in actionLoadInfoLst)
                                            {
                                                if( ali.action2JumpTo == k)
                                                {
                                                    evetString      += CreateCmdString( "LoopAction"+ k.ToString() +":" , indent ,1);
                                                    break;
                                                }
                                            }

                                            // Once evetString holds any text, every later item
                                            // writes a Delay line, with 0 if the item has no
                                            // delay.
                                            if( (itemDelay != 0) || (evetString.Length != 0))
                                            {
                                                // With delays of 20000 and then 15000, the second
                                                // item sees a sum of 20000. Since 35000 reaches
                                                // 30000, the code writes Delay( 10000 ), then
                                                // PirActivate, then Delay( 5000 ).
                                                if( usedCoupler[j].isPir() && !pirActivateFound)
                                                {
                                                    tmp     = currentDelaySum + itemDelay;
                                                    if( tmp >= lastPirLightOn)
                                                    {
                                                        evetString      += CreateCmdString( string.Format( "Delay( {0:D} )", (lastPirLightOn - currentDelaySum)), indent, 1);
                                                        evetString      += CreateCmdString( string.Format( "PirActivate( {0}[] )", usedBallastsList[j].GetVarName( usedballasts.VarType.BallastList)), indent, 1);

                                                        itemDelay      -= lastPirLightOn - currentDelaySum;
                                                        currentDelaySum     = lastPirLightOn;

                                                        pirActivateFound    = true;
                                                    }
                                                }

                                                evetString  += CreateCmdString( string.Format( "Delay( {0:D} )", itemDelay), indent, 1);

                                                currentDelaySum     += itemDelay;
                                            }

                                            // The fade values must be set before the emitters
                                            // below read them.
                                            SetFadingTimes( parConfig, act, k, usedCoupler[j].isPir());


                                            // PIR arrays keep the fade-in in slot 2 for on-items
                                            // and the fade-out in slot 3 for Off items.
                                            if( usedCoupler[j].isPir())
                                            {
                                                if( act.items[k].isOn())
                                                {
                                                    evetString    += CreateCmdString( usedBallastsList[j].GetVarName( usedballasts.VarType.Pir) + "[2] = "+ currentFadeIn.ToString(), indent, 1);
                                                }
                                                else if( act.items[k].ItemAction == action.ActionId.Off)
                                                {
                                                    evetString    += CreateCmdString(  usedBallastsList[j].GetVarName( usedballasts.VarType.Pir) + "[3] = "+ currentFadeOut.ToString(), indent, 1);
                                                }
                                            }

                                            evetString      += AddEventListAddressAll( parConfig, usedCoupler[j], usedBallastsList[j], act, parAm, k, evVarName, ref tmpConfigGenEntry, de, daliUnit);
                                            evetString      += tmpStr;

                                            // Only side entries with both a name and a body become
                                            // separate lists. AddEventListAddressAll fills the
                                            // body only for StoreScene and StoreSetPointValue.
                                            if( (tmpConfigGenEntry.name.Length > 0) && (tmpConfigGenEntry.evnt.Length > 0))
                                            {
                                                cfeLstContent.Add( tmpConfigGenEntry);
                                            }

                                            // A PIR sequence that loops calls PirActivate before
                                            // its first jump if it has not done so yet. A counted
                                            // loop jumps back while its counter is below
                                            // ActionLoop; an endless loop jumps unconditionally.
                                            if( act.items[k].ItemAction == action.ActionId.GotoAction)
                                            {
                                                if( usedCoupler[j].isPir() && !pirActivateFound)
                                                {
                                                    evetString      += CreateCmdString( string.Format( "PirActivate( {0}[] )", usedBallastsList[j].GetVarName( usedballasts.VarType.BallastList)), indent, 1);
                                                    pirActivateFound    = true;
                                                }

                                                if( !act.items[k].ActionEndless)
                                                {
                                                    evetString          += CreateCmdString( evActionLoopName + k.ToString() +" += 1", indent, 1);
                                                    evetString          += CreateCmdString( "if ("+ evActionLoopName + k.ToString() +" < "+ act.items[k].ActionLoop +")", indent, 1);
                                                    indentInc();
                                                }
                                                evetString  += CreateCmdString( "Jump( LoopAction"+ act.items[k].ActionNr +" )", indent, 1);
                                                if( !act.items[k].ActionEndless)
                                                {
                                                    indentDec();
                                                    evetString  += CreateCmdString( "endif", indent, 1);
                                                }
                                            }

                                        }
                                    }

                                    if( de.evntValue != 0)
                                    {
                                        indentDec();
                                    }

                                    // Assembles the event block. For non-zero codes other than
                                    // Movement it writes an empty line, a comment with the event
                                    // name, and if( slot1 == 0xNN ). On and Off events also set
                                    // slot 1 to 1 inside the block.
                                    if( evetString.Length != 0)
                                    {
                                        if( de.evntValue != 0)
                                        {
                                            // A PIR sequence that never reached the 30000 mark
                                            // waits out the rest and activates at the end.
                                            if( usedCoupler[j].isPir() && !pirActivateFound)
                                            {
                                                evetString      += CreateCmdString( string.Format( "Delay( {0:D} )", (lastPirLightOn - currentDelaySum)), indent, 1);
                                                evetString      += CreateCmdString( string.Format( "PirActivate( {0}[] )", usedBallastsList[j].GetVarName( usedballasts.VarType.BallastList)), indent, 1);
                                            }

                                            if( de.coupEvent != CouplerEvent.Movement)
                                            {
                                                // ????Zeilenumbruch nach "CouplerEvent", aber nicht bei Movement-Events
                                                tmpCfgGenEntry.evnt += CreateCmdString( "", indent, 1);
                                                tmpCfgGenEntry.evnt += CreateCmdString( "; "+ de.coupEvent.ToString() , indent, 1);

                                                tmpCfgGenEntry.evnt += CreateCmdString( "if( "+ listVarName +" == 0x"+ de.evntValue.ToString("X") +" )", indent, 1);
                                                indentInc();
                                            }
 
                                            if( (de.coupEvent == CouplerEvent.Off) || (de.coupEvent == CouplerEvent.On))
                                            {
                                                tmpCfgGenEntry.evnt += CreateCmdString( listVarName +" = 1", indent, 1);
                                            }
                                        }
                                        tmpCfgGenEntry.evnt += evetString;
                                        if( de.evntValue != 0 && de.coupEvent != CouplerEvent.Movement)
                                        {
                                            indentDec();
                                            tmpCfgGenEntry.evnt += CreateCmdString( "EndIf", indent, 1);
                                        }

                                        // Name for Event List
                                        tmpCfgGenEntry.name = GetEventListName( usedCoupler[j].name + "__"+ de.coupEvent.ToString());
                                        // Leerzeichen ersetzen
                                        tmpCfgGenEntry.name = tmpCfgGenEntry.name.Replace(" ","");
                                        // Minuszeichen ersetzen
                                        tmpCfgGenEntry.name = tmpCfgGenEntry.name.Replace("-", "");

                                        // Only this entry's body is used later; all blocks are
                                        // merged into the main list below.
                                        cfeLst.Add( tmpCfgGenEntry);
                                    }

                                    // The PIR lock time is currentDelaySum / 1000 / 10, rounded by
                                    // Math.Round's default round-half-to-even, then clamped to
                                    // Const.LockTimeMin..LockTimeMax. A sum of 45000 gives 4.5,
                                    // which rounds to 4; 55000 gives 5.5, which rounds to 6.
                                    // CreateCouplerEntry shifts it left by one into the
                                    // configuration id.
                                    if( usedCoupler[j].isPir())
                                    {
                                        double tmpd = 0;
                                        tmpd    = ((double)currentDelaySum) / 1000;
                                        tmpd    /= 10;

                                        usedCoupler[j].lockTime = (int)Math.Round( tmpd, 0);
                                        if( usedCoupler[j].lockTime > Const.LockTimeMax)
                                        {
                                            usedCoupler[j].lockTime = Const.LockTimeMax;
                                        }
                                        if( usedCoupler[j].lockTime < Const.LockTimeMin)
                                        {
                                            usedCoupler[j].lockTime = Const.LockTimeMin;
                                        }
                                    }
                                }
                                else
                                {
                                    // Validation errors other than DaliResouceError are copied,
                                    // tagged with the mapping id when they carry none.
                                    foreach( SyrovioProjectError err in errLst)
                                    {
                                        if( err.Error != SolrodorProjectError.CompilationError)
                                        {
                                            if( err.ObjectId.Length == 0)
                                            {
                                                err.ObjectId = parAm.id;
                                            }
                                            errorList.Add( new SyrovioProjectError( err));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    indentDec();

                    AddRegulationFct( parConfig, "", action.ActionId.None, null, usedCoupler[j].name);
                }
                indentDec();

                // The main list is named after the mapping id, or for a PIR after its group's PIR
                // event name, which AddVariablesArray uses in SetEventListId. It opens with
                // ReadSignalEvent and is followed by all valid event blocks.
                if( cfeLst.Count != 0)
                {
                    tmpCfgGenEntry = new configGeneratorEntry();

                    tmpCfgGenEntry.name = GetEventListName( parAm.id.ToString() + "_Main");

                    if( usedCoupler[j].isPir())
                    {
                        tmpCfgGenEntry.name   = usedBallastsList[j].GetEvName( usedballasts.VarType.Pir);
                    }

                    // Leerzeichen ersetzen
                    tmpCfgGenEntry.name = tmpCfgGenEntry.name.Replace(" ", "");
                    // Minuszeichen ersetzen
                    tmpCfgGenEntry.name = tmpCfgGenEntry.name.Replace("-", "");


                    // Every ballast in the group gets a stop record for this list's name with flag
                    // false, added only once.
                    if (currentLongTimeRunningFound)
                    {
                        for (i = 0; i < Const.Port_Amount; i++)
                        {
                            foreach (unit un in usedBallastsList[j].Ubp[i].UsedBallastsList)
                            {
                                found = false;
                                foreach (unitEventListStopFct el in un.RegulationFct)
                                {
                                    if (el.fctName == tmpCfgGenEntry.name)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    un.RegulationFct.Add(new unitEventListStopFct(tmpCfgGenEntry.name, false));
                                }
                            }
                        }
                    }

                    tmpCfgGenEntry.couplerEntry  = usedCoupler[j].name;

                    indentInc();
                    // Other coupler types, including PIR sensors, get no ReadSignalEvent line.
                    switch( usedCoupler[j].type)
                    {
                        case DataType.Slider:
                            tmpCfgGenEntry.evnt += CreateCmdString( "ReadSignalEvent( " + listVarName + " )", indent, 1);
                            break;
                        case DataType.Encoder:
                            tmpCfgGenEntry.evnt += CreateCmdString( "ReadSignalEvent( " + listVarName + " )", indent, 1);
                            break;
                        case DataType.PushButton:
                        case DataType.Switch:
                            tmpCfgGenEntry.evnt += CreateCmdString( "ReadSignalEvent( " + listVarName + " )", indent, 1);
                            break;
                    }
                    indentDec();
                    foreach( configGeneratorEntry cfg in cfeLst)
                    {
                        if( cfg.isValid())
                        {
                            tmpCfgGenEntry.evnt += cfg.evnt;
                        }
                    }
                    cfeLstContent.Add( tmpCfgGenEntry);
                }
 
                // Side lists are written first and the main list last. Only the entry with
                // couplerEntry set (the main list) records its ID, and it does so on every coupler
                // of the same kind in the mapping, not only the one served.
                if( cfeLstContent.Count != 0)
                {
                    foreach( configGeneratorEntry cfg in cfeLstContent)
                    {
                        oelPrg += AddEventListStart( cfg.name);

                        oelPrg += cfg.evnt;

                        if( cfg.couplerEntry.Length > 0)
                        {
                            if( !usedCoupler[j].isPir())
                            {
                                foreach( unit un in mainCoupler)
                                {
                                    un.UsedOelEventLists.Add( cntEventList);
                                }
                            }
                            else
                            {
                                foreach( unit un in pirCoupler)
                                {
                                    un.UsedOelEventLists.Add( cntEventList);
                                }
                            }
                        }

                        oelPrg += AddEventListEnd( cfg.restart);
                    }
                }
            }
        }


        /// <summary>
        /// An item value of -1 means the unit-list default. The fade-out default differs for PIR
        /// couplers (FadeOutTimePir), while the fade-in default is the same for both.
        /// </summary>
        private void SetFadingTimes( Configuration parConfig, action parAction, int parItemIndex, bool parIsPir)
        {
            currentFadeIn   = ((parAction.items[parItemIndex].FadeInTime != -1) ? parAction.items[parItemIndex].FadeInTime : parConfig.UnitList.FadeInTime);

            if( !parIsPir)
            {
                currentFadeOut  = ((parAction.items[parItemIndex].FadeOutTime != -1) ? parAction.items[parItemIndex].FadeOutTime : parConfig.UnitList.FadeOutTime);
            }
            else
            {
                currentFadeOut  = ((parAction.items[parItemIndex].FadeOutTime != -1) ? parAction.items[parItemIndex].FadeOutTime : parConfig.UnitList.FadeOutTimePir);
            }
        }


        /// <summary>
        /// For the listed action types, emits a call to the group's stop template when any ballast
        /// in the group is regulated or has a long-time-running action. Other types, and groups
        /// without such ballasts, get nothing. AddEventListAddressAll calls this only for item 0 of
        /// non-PIR actions.
        /// </summary>
        private string AddEventListRegulationStop( Configuration parConfig, unit parUnit, usedballasts parUb, bool parAddRegulationStop, action.ActionId parId)
        {
            string evListStr = "";
            string tmpStr;
            bool needed = false;
            int j;

            if( parAddRegulationStop)
            {
                switch( parId)
                {
                    case action.ActionId.DimmDown:
                    case action.ActionId.DimmDownStep:
                    case action.ActionId.DimmDownStepSingle:
                    case action.ActionId.DimmUp:
                    case action.ActionId.DimmUpDown:
                    case action.ActionId.DimmUpStep:
                    case action.ActionId.DimmUpStepSingle:
                    case action.ActionId.Off:
                    case action.ActionId.On:
                    case action.ActionId.StepDown:
                    case action.ActionId.StepUp:
                    case action.ActionId.Toggle:
                        for( j = 0; j < Const.Port_Amount; j++)
                        {
                            foreach( unit un in parUb.Ubp[j].UsedBallastsList)
                            {
                                    if( (un.RegulatedBy.Count != 0) || (un.LongTimeRunningBy.Count != 0))
                                    {
                                        needed = true;
                                        break;
                                    }
                            }
                        }
                        break;
                }
                if( needed)
                {
                    tmpStr      = CreateEventListStopName( parUnit.ub);

                    evListStr   += CreateCmdString( tmpStr +"()", indent, 1);
                }
            }
            return evListStr;
        }


        /// <summary>
        /// Emits the commands for one action item, chosen by parActionId, which may be the item's
        /// own action or its sub-type. Non-PIR couplers drive the ballast array directly; PIR
        /// couplers mostly store a target in PIR slot 4 and call the PIR commands. Regulation and
        /// set-point storage are handed to their own builders, whose result replaces anything built
        /// so far. Ids not listed give an empty string.
        /// </summary>
        private string AddEventListOelSingle(Configuration parConfig, action.ActionId parActionId, unit parUnit, usedballasts parUb, action parAction, actionMapping parActionMapping, int parItemIndex, string parVarEvent, ref configGeneratorEntry parCfe, descriptionEvent parDe, DaliUnit_Base daliUnit)
        {
            string cmdString = "";
            string tmpStr;
            bool useVarForRegulationOnOff = false;

            int i;
            int tmpInt;
            // Takes the lowest minimum and the highest maximum over all ballasts in the group.
            // Ballasts with minimums 10 and 20 and maximums 200 and 254 give 10 and 254. An empty
            // group leaves 254 and 0.
            int minPhysLevel                    = 254;
            int maxPhysLevel                    = 0;

            // Suche nach min/max Wert
            if( parUb != null)
            {
                for( i = 0; i < Const.Port_Amount; i++)
                {
                    foreach( unit un in parUb.Ubp[i].UsedBallastsList)
                    {
                        minPhysLevel    = Math.Min( minPhysLevel, un.minLevel);
                        maxPhysLevel    = Math.Max( maxPhysLevel, un.maxLevel);
                    }
                }
            }
            switch( parActionId)
            {
                // Scenes need a DALI group; without one nothing is written.
                case action.ActionId.GotoScene:
                    if( parUb.DaliGroup != null)
                    {
                        if( !parUnit.isPir())
                        {
                            tmpStr  = string.Format( "RecallScene( {0}, {1:D}, {2:D} )", parUb.GetVarName( usedballasts.VarType.BallastList) +"[]", parAction.items[parItemIndex].daliScene.daliSceneNumber, currentFadeIn);
                            cmdString += CreateCmdString(tmpStr, indent, 1);
                        }
                        else
                        {
                            cmdString += CreateCmdString(parUb.GetVarName(usedballasts.VarType.Pir) + "[4] = " + parAction.items[parItemIndex].daliScene.daliSceneNumber.ToString(), indent, 1); 

                            // With more than one on-action, a start caused by the signal uses the
                            // forced variant and any other start uses the normal one.
                            if( lightOnCnt > 1)
                            {
                                cmdString += CreateCmdString( "if( StartBySignal )", indent, 1);
                                indentInc();
                                cmdString += CreateCmdString( string.Format( "PirForceRecallScene( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                                indentDec();
                                cmdString += CreateCmdString( "else", indent, 1);
                                indentInc();
                                cmdString += CreateCmdString( string.Format( "PirRecallScene( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                                indentDec();
                                cmdString += CreateCmdString( "endif", indent, 1);
                            }
                            else
                            {
                                cmdString += CreateCmdString( string.Format( "PirRecallScene( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                            }
                        }
                    }
                    break;
                case action.ActionId.GotoMaxLevel:
                    cmdString   += AddSend2Byte( parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.recallMaxLevel, (byte)Const.Priority_ManualLightlevel);
                    break;
                case action.ActionId.GotoMinLevel:
                    cmdString   += AddSend2Byte( parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.recallMinLevel, (byte)Const.Priority_ManualLightlevel);
                    break;
                case action.ActionId.Regulation:
                    cmdString   = AddRegulation( parConfig, parUnit, parUb, parAction, parActionMapping, parItemIndex, ref parCfe, parDe);
                    break;
                case action.ActionId.StoreSetPointValue:
                    cmdString   = AddStoreSetPointValue( parUb);
                    break;
                case action.ActionId.GotoLastLevel:
                    if( !parUnit.isPir())
                    {
                        cmdString   += CreateCmdString( string.Format( "RecallLastLevel( {0}[], {1:D} )", parUb.GetVarName(usedballasts.VarType.BallastList), currentFadeIn), indent, 1);
                    }
                    else
                    {
                        cmdString += CreateCmdString(parUb.GetVarName(usedballasts.VarType.Pir) + "[4] = 0", indent, 1);

                        if( lightOnCnt > 1)
                        {
                            cmdString += CreateCmdString( "if( StartBySignal )", indent, 1);
                            indentInc();
                            cmdString += CreateCmdString( string.Format( "PirForceLightOn( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                            indentDec();
                            cmdString += CreateCmdString( "else", indent, 1);
                            indentInc();
                            cmdString += CreateCmdString( string.Format( "PirLightOn( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                            indentDec();
                            cmdString += CreateCmdString( "endif", indent, 1);
                        }
                        else
                        {
                            cmdString += CreateCmdString( string.Format( "PirLightOn( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                        }
                    }
                    break;
                case action.ActionId.Relay:
                    cmdString   += AddRelay( parAction, parItemIndex);
                    break;
                case action.ActionId.GotoLightLevel:
                    // The percent value is converted against the group's min/max range computed
                    // above.
                    tmpInt  = Global.data.Percent2Value( parAction.items[parItemIndex].LightLevel, minPhysLevel, maxPhysLevel);
                    if( !parUnit.isPir())
                    {
                        cmdString   += CreateCmdString( string.Format( "ArcPower( {0}[], {1:D}, {2:D} )", parUb.GetVarName( usedballasts.VarType.BallastList), tmpInt, currentFadeIn), indent, 1);
                    }
                    else
                    {
                        cmdString += CreateCmdString(parUb.GetVarName(usedballasts.VarType.Pir) + "[4] = " + tmpInt.ToString(), indent, 1);

                        if( lightOnCnt > 1)
                        {
                            cmdString += CreateCmdString( "if( StartBySignal )", indent, 1);
                            indentInc();
                            cmdString += CreateCmdString( string.Format( "PirForceLightOn( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                            indentDec();
                            cmdString += CreateCmdString( "else", indent, 1);
                            indentInc();
                            cmdString += CreateCmdString( string.Format( "PirLightOn( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                            indentDec();
                            cmdString += CreateCmdString( "endif", indent, 1);
                        }
                        else
                        {
                            cmdString += CreateCmdString( string.Format( "PirLightOn( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                        }
                    }
                    break;
                case action.ActionId.Off:
                    if( !parUnit.isPir())
                    {
                        cmdString += CreateCmdString( string.Format( "LightOff( {0}[], {1:D} )", parUb.GetVarName( usedballasts.VarType.BallastList), currentFadeOut), indent, 1);
                        // Groups with a PIR are also told to wait for activation after switching
                        // off.
                        if( parUb.pir)
                        {
                            cmdString += CreateCmdString( string.Format( "PirWaitForActivation( {0}[] )", parUb.GetVarName( usedballasts.VarType.BallastList)), indent, 1);
                        }
                    }
                    else
                    {
                        cmdString += CreateCmdString( string.Format( "PirLightOff( {0}[] )", parUb.GetVarName( usedballasts.VarType.BallastList)), indent, 1);
                    }
                    break;
                case action.ActionId.StepUp:
                    cmdString   += AddSend2Byte( parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.stepUp, (byte)Const.Priority_ManualLightlevel);
                    break;
                case action.ActionId.StepDown:
                    cmdString   += AddSend2Byte( parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.stepDown, (byte)Const.Priority_ManualLightlevel);
                    break;
                case action.ActionId.DimmUpStep:
                case action.ActionId.DimmUpStepSingle:
                    cmdString   += AddSend2Byte( parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.upStep, (byte)Const.Priority_ManualLightlevel);
                    break;
                case action.ActionId.DimmDownStep:
                case action.ActionId.DimmDownStepSingle:
                    cmdString   += AddSend2Byte( parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.downStep, (byte)Const.Priority_ManualLightlevel);
                    break;
                case action.ActionId.DimmDown:
                case action.ActionId.DimmUp:
                case action.ActionId.DimmUpDown:
                    {
                        int refAdr  = 0;
                        parUb.GetVarName(usedballasts.VarType.BallastList);
                        string dimmingVarName = parUb.GetVarName( usedballasts.VarType.Button);

                        // A reference ballast is stored, packed, in button slot 4 and switches
                        // AddDimming to the ByReference commands.
                        if (parAction.items[parItemIndex].ReferenceBallast != null)
                        {
                            refAdr = parAction.items[parItemIndex].ReferenceBallast.Address & Const.Oel_Adr_Mask;
                            refAdr |= (parAction.items[parItemIndex].ReferenceBallast.Port << Const.Oel_Port_Shift);

                            tmpStr = dimmingVarName +"[4] = "+ refAdr.ToString();
                            cmdString = cmdString += CreateCmdString(tmpStr, indent, 1);

                            useVarForRegulationOnOff = true;
                        }

                        cmdString += AddDimming( parAction, dimmingVarName, parItemIndex, useVarForRegulationOnOff);
                    }
                    break;
                // Stores the current level as the scene, blinks twice, then recalls the scene with
                // the current fade-in.
                case action.ActionId.StoreScene:
                    tmpStr  = "";

                    if( parUb.DaliGroup != null)
                    {
                        tmpStr  = string.Format( "StoreActualLevelAsScene( {0}, {1:D}, {2:D} )", parUb.GetVarName( usedballasts.VarType.BallastList) +"[]", parAction.items[parItemIndex].daliScene.daliSceneNumber, Const.Priority_AutomaticLightlevel);
                        cmdString += CreateCmdString( tmpStr, indent, 1);
                        cmdString += AddBlinkLikeTouchDim( parUb, StoreSceneBlinkDelay);
                        tmpStr  = string.Format( "RecallScene( {0}, {1:D}, {2:D} )", parUb.GetVarName( usedballasts.VarType.BallastList) +"[]", parAction.items[parItemIndex].daliScene.daliSceneNumber, currentFadeIn);
                        cmdString += CreateCmdString( tmpStr, indent, 1);
                    }

                    break;
            }
            return cmdString;
        }


        /// <summary>
        /// Emits one action item, prefixed with a comment naming the item's action when anything
        /// was produced. It prepares a side entry named from port, address, channel, event, item
        /// index and action. Only StoreScene and StoreSetPointValue fill that entry's body, and the
        /// item then becomes a single ReStart of the side list. parCfe is replaced by this entry in
        /// every case, so an entry that AddRegulation filled through parCfe remains only in
        /// regulationLst.
        /// </summary>
        private string AddEventListAddressAll(Configuration parConfig, unit parUnit, usedballasts parUb, action parAction, actionMapping parActionMapping, int parItemIndex, string parVarEvent, ref configGeneratorEntry parCfe, descriptionEvent parDe, DaliUnit_Base daliUnit)
        {
            string cmdString = "";
            string tmpCmd = "";
            configGeneratorEntry cfe    = new configGeneratorEntry();
            cfe.Reset();
            cfe.name                    = GetEventListName( "P"+ parUnit.PortName() +"_A"+ parUnit.AddressName() +"_C"+ parUnit.channel.ToString() +"_"+ parDe.coupEvent.ToString() +"_"+ parItemIndex.ToString()+"_"+ parAction.items[parItemIndex].ItemAction);

            tmpCmd = CreateCommentString(parAction.items[parItemIndex].ItemAction.ToString(),indent);

            // The regulation stop is considered only at the first item, ahead of its commands.
            if( (parItemIndex == 0) && !parUnit.isPir())
            {
                cmdString += AddEventListRegulationStop( parConfig, parUnit, parUb, true, parAction.items[parItemIndex].ItemAction);
            }

            switch( parAction.items[parItemIndex].ItemAction)
            {
                case action.ActionId.On:
                    // On emits the item's sub-type, such as a scene or a level, as the action.
                    cmdString   += AddEventListOelSingle( parConfig, parAction.items[parItemIndex].ItemActionType, parUnit, parUb, parAction, parActionMapping, parItemIndex, parVarEvent, ref parCfe, parDe, daliUnit);
                    parCfe = cfe;
                    break;
                case action.ActionId.Toggle:

                    cmdString += AddToggle( parConfig, parUnit, parUb, parAction, parActionMapping, parItemIndex, parVarEvent, ref parCfe, parDe, daliUnit);
                    parCfe = cfe;
                    break;
                case action.ActionId.StoreSetPointValue:
                case action.ActionId.StoreScene:
                    cmdString   += AddEventListOelSingle( parConfig, parAction.items[parItemIndex].ItemAction, parUnit, parUb, parAction, parActionMapping, parItemIndex, parVarEvent, ref parCfe, parDe, daliUnit);
                    parCfe = cfe;
                    cfe.evnt = cmdString;
                    // In the main list this item becomes only the restart; the side list runs the
                    // stored sequence.
                    cmdString = CreateCmdString( "ReStart( "+ cfe.name +" )", indent, 1);
                    break;
                default:
                    cmdString   += AddEventListOelSingle( parConfig, parAction.items[parItemIndex].ItemAction, parUnit, parUb, parAction, parActionMapping, parItemIndex, parVarEvent, ref parCfe, parDe, daliUnit);
                    parCfe = cfe;
                    break;
            }

            if( cmdString.Length != 0)
            {
                cmdString = cmdString.Insert(0, tmpCmd);
            }
            return cmdString;
        }

        /// <summary>
        /// Creates the input-device settings and the coupler record for one unit and returns its
        /// &lt;Coupler&gt; XML line; a unit with address 0xff gives nothing. The channel is 1
        /// unless the DALI version is above 1. The device's own eventListId is set only when
        /// exactly one list is recorded, while the coupler record and the XML use the eventListId
        /// passed in.
        /// </summary>
        private string CreateCouplerEntry( Configuration parConfig, OelData parOelData, unit parUnit, int eventListId)
        {
            string str = "";
            string str2 = "";

            if( parUnit != null && parUnit.Address != 0xff)
            {
                InputDeviceChannelConfig daliCoupler    = new InputDeviceChannelConfig();
                daliCoupler.titel.ValidText              = parUnit.name;
                daliCoupler.port.ValidWert               = (byte)parUnit.Port;
                daliCoupler.shortAddress.ValidWert       = (byte)parUnit.Address;
                daliCoupler.channel.ValidWert            = (byte)1;
                if( parUnit.daliVersion > 1)
                {
                    daliCoupler.channel.ValidWert    = (byte)parUnit.channel;
                }
                daliCoupler.version.ValidWert            = (byte)parUnit.daliVersion;

                if( parUnit.UsedOelEventLists.Count == 1)
                {
                    daliCoupler.eventListId.ValidWert    = (ushort)parUnit.UsedOelEventLists[0];
                }

                int configurationId = -1;

                // Push buttons use featureId & validEventsMask with bit 7 cleared, or 0x49 when
                // the mask is 0; featureId 0xC9 with mask 0xFF gives 0x49. Switches get 0x80,
                // encoders 0x49, brightness sensors and buzzers 0, and PIR sensors lockTime << 1,
                // so 4 gives 8. Other types keep -1 and leave the unit's id untouched.
                switch (parUnit.type)
                {
                    case DataType.PushButton:
                        // The signal is enabled whenever an event-list id other than -1 is given;
                        // brightness sensors are always disabled and buzzers always enabled.
                        daliCoupler.signalEnable.ValidWert   = (eventListId != -1);
                        if (parUnit.validEventsMask == 0)
                        {
                            configurationId = 0x49;
                        }
                        else
                        {
                            configurationId = parUnit.featureId & parUnit.validEventsMask;
                            configurationId &= ~0x80;
                        }
                        break;
                    case DataType.Switch:
                        configurationId = (0x01 << 7);
                        daliCoupler.signalEnable.ValidWert   = (eventListId != -1);
                        break;
                    case DataType.Encoder:
                        daliCoupler.signalEnable.ValidWert   = (eventListId != -1);
                        configurationId = 0x49;
                        break;
                    case DataType.BrightnessSensor:
                        daliCoupler.signalEnable.ValidWert   = false;
                        configurationId = 0;
                        break;
                    case DataType.PirSensor:
                        daliCoupler.signalEnable.ValidWert   = (eventListId != -1);
                        configurationId = parUnit.lockTime << 1;
                        break;
                    case DataType.Buzzer:
                        daliCoupler.signalEnable.ValidWert   = true;
                        configurationId = 0;
                        break;
                }

                if( configurationId != -1)
                {
                    parUnit.configurationId = configurationId;
                    daliCoupler.configurationId.ValidWert    = (byte)parUnit.configurationId;
                }

                if( parOelData.inputDeviceChannelConfigContainer != null)
                {
                    parOelData.inputDeviceChannelConfigContainer.Add( daliCoupler);
                }

                Oel_Coupler oelCoupler = new Oel_Coupler();
                oelCoupler.port = (byte)parUnit.Port;
                oelCoupler.shortAddress = (byte)parUnit.Address;
 
                // The XML line goes at indent 1. Id is the short address, and EventList is
                // included only when an id other than -1 is given.
                str2 = "<Coupler Id=\"";
                str2 += parUnit.Address.ToString();
                str2 += "\"";
                if( eventListId != -1)
                {
                    str2 += " EventList=\"";
                    str2 += eventListId.ToString();
                    str2 += "\"";

                    oelCoupler.eventListId = (ushort)eventListId;
                }

                parOelData.couplerContainer.AddCoupler( oelCoupler);

                str2 += " />";
                str = CreateCmdString(str2, 1, 1);
            }

            return str;
        }


        enum EventList2Add
        {
            DimmDown,
            DimmUp,
            DimmUpDown,
            Empty,
            Off,
            On,
            Restart,
            Scene,
            StepDown,
            StepUp,
            Stop,
            Toggle,
            Relay,
            StoreSetPoint,
            StopRegulation,
        }

        /// <summary>
        /// Chooses between two forms of toggle. Without regulation settings and with GotoLastLevel
        /// as sub-type, the button array's Button command does the work, with the fade-in stored in
        /// button slot 2. Otherwise a CheckLightOnOff test runs the sub-type action when the check
        /// variable equals 0, and Off in all other cases.
        /// </summary>
        private string AddToggle(Configuration parConfig, unit parUnit, usedballasts parUb, action parAction, actionMapping parActionMapping, int parItemIndex, string parVarEvent, ref configGeneratorEntry parCfe, descriptionEvent parDe, DaliUnit_Base daliUnit)
        {
            string cmdString = "";
            string tmpStr = "";
            toggleType toggleMode = toggleType.CheckLightOnOff;

            if( (parUb.regSettings == null) && (parAction.items[parItemIndex].ItemActionType == action.ActionId.GotoLastLevel))
            {
                toggleMode = toggleType.ButtonLightLevel;
            }
 
            switch( toggleMode)
            {
                case toggleType.CheckLightOnOff:
                    cmdString += CheckLightOnOff(parUb.GetVarName(usedballasts.VarType.BallastList),"0");

                    cmdString += AddEventListOelSingle(parConfig, parAction.items[parItemIndex].ItemActionType, parUnit, parUb, parAction, parActionMapping, parItemIndex, parVarEvent, ref parCfe, parDe, daliUnit);

                    // CheckLightOnOff left the indent raised for the if branch; it is lowered for
                    // else and EndIf so the block stays balanced.
                    indentDec();
                    cmdString += CreateCmdString("else", indent, 1);
                    indentInc();
                    cmdString += AddEventListOelSingle(parConfig, action.ActionId.Off, parUnit, parUb, parAction, parActionMapping, parItemIndex, parVarEvent, ref parCfe, parDe, daliUnit);
                    indentDec();
                    cmdString += CreateCmdString("EndIf", indent, 1);
                    break;

                case toggleType.ButtonLightLevel:
                    cmdString   += CreateCmdString( parUb.GetVarName(usedballasts.VarType.Button) +"[2] = "+ currentFadeIn.ToString(), indent, 1);

                    tmpStr = "Button( " + parUb.GetVarName(usedballasts.VarType.Button)+"[] )";
                    cmdString = cmdString += CreateCmdString(tmpStr, indent, 1);
                    break;
            }

            return cmdString;
        }

        /// <summary>
        /// Runs two blink cycles: max, wait, min, wait, max, wait, min, wait. The group spends 4 ×
        /// parDelay in total (4000 with the default 1000) and ends at the minimum level.
        /// </summary>
        private string AddBlinkLikeTouchDim( usedballasts parUb, int parDelay)
        {
            string cmdString = "";
            string tmpStr = "";

            cmdString += AddSend2Byte(parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.recallMaxLevel, (byte)Const.Priority_ManualLightlevel);

            tmpStr = string.Format("Delay( {0:D} )", parDelay);
            cmdString = cmdString += CreateCmdString(tmpStr, indent, 1);

            cmdString += AddSend2Byte(parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.recallMinLevel, (byte)Const.Priority_ManualLightlevel);

            tmpStr = string.Format("Delay( {0:D} )", parDelay);
            cmdString = cmdString += CreateCmdString(tmpStr, indent, 1);

            cmdString += AddSend2Byte(parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.recallMaxLevel, (byte)Const.Priority_ManualLightlevel);

            tmpStr = string.Format("Delay( {0:D} )", parDelay);
            cmdString = cmdString += CreateCmdString(tmpStr, indent, 1);

            cmdString += AddSend2Byte(parUb.GetVarName( usedballasts.VarType.BallastList), (byte)dActionCode.recallMinLevel, (byte)Const.Priority_ManualLightlevel);

            tmpStr = string.Format("Delay( {0:D} )", parDelay);
            cmdString = cmdString += CreateCmdString(tmpStr, indent, 1);

            return cmdString;
        }

        /// <summary>
        /// Emits the sequence that turns the current light into a new set point; it needs both a
        /// sensor and a reference ballast in the group's regulation settings and gives nothing
        /// otherwise. It switches regulation off, reads the reference ballast level, drives the
        /// group to the level in slot 3, and reads the sensor. It then blinks, sets all ballasts to
        /// the reference level, reads the sensor again, passes the collected values to
        /// RegulationCalculateSetPoint, and switches regulation back on. The array names carry the
        /// list ID, so each list gets its own arrays.
        /// </summary>
        private string AddStoreSetPointValue( usedballasts parUb)
        {
            string cmdString = "";
            string tmpCmd;
            int tmpInt;
            string querySensorName  = "$Local_QuerySensor_" + cntEventList.ToString();
            string regValuesName    = "$Local_RegValues_" + cntEventList.ToString();
            unit sensor             = null;
            unit refBallast         = null;

            if( parUb != null)
            {
                if( parUb.regSettings != null)
                {
                    sensor      = parUb.regSettings.Sensor;
                    refBallast  = parUb.regSettings.ReferenceBallast;
                }
                if( (sensor != null) && (refBallast != null))
                {
                    // Store Actual LightLevel as new Setpoint
                    cmdString += CreateCommentString("Init of the variables", indent);

                    tmpCmd = querySensorName + "[1] = 0";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = regValuesName + "[0] = 1";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = regValuesName + "[1] = 1";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = regValuesName + "[2] = 1";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = regValuesName + "[3] = 1";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);


                    cmdString += CreateCommentString("Switch the regulation off", indent);

                    tmpCmd = "RegulationOff( " + parUb.GetVarName(usedballasts.VarType.BallastList) + "[] )";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);


                    cmdString += CreateCommentString("Read the current level from reference ballast", indent);
                    tmpCmd = string.Format("Query( {0:D}, {1} )", refBallast.Port, regValuesName + "[1]");
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    // The address is encoded as 1 + 2·address, so address 5 gives 11; the sensor
                    // below uses the same form.
                    tmpInt = 1 + ((refBallast.Address) << 1);
                    tmpCmd = string.Format("Send2Byte( {0:D}, {1:D}, {2:D}, {3:D} )", refBallast.Port, tmpInt, 160, 4);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    addTrace = true;
                    cmdString += AddTrace( cntTrace, regValuesName + "[1]", false);

                    cmdString += CreateCommentString("Goto 1%", indent);
                    tmpCmd = regValuesName + "[3] = 85";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = string.Format("ArcPower( {0}, {1:D}, {2:D} )", parUb.GetVarName(usedballasts.VarType.BallastList) + "[]", regValuesName + "[3]", 1);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = string.Format("Delay( {0:D} )", StoreSetPointBlinkDelay);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    cmdString += CreateCommentString("Read the sensor value", indent);
                    tmpCmd = string.Format("PrepareGroupSend( {0:D}, {1:D} )", sensor.Port, 2);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = string.Format("Query( {0:D}, {1} )", sensor.Port, querySensorName + "[0]");
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpInt = 1 + ((sensor.Address) << 1);
                    tmpCmd = string.Format("Send3Byte( {0:D}, {1:D}, {2:D}, {3:D}, {4:D} )", sensor.Port, tmpInt, 193, 1, 4);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);
                    tmpCmd = string.Format("Send3Byte( {0:D}, {1:D}, {2:D}, {3:D}, {4:D} )", sensor.Port, tmpInt, 194, 1, 4);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    // The first reading, taken at the level from slot 3, goes to slot 2, and the
                    // second, taken at the reference level, goes to slot 0. Slot 1 holds the
                    // reference level and slot 3 the first drive level.
                    tmpCmd = string.Format("CopySensorReply( {0}, {1} )", regValuesName + "[2]", querySensorName + "[]");
                    cmdString += CreateCmdString(tmpCmd, indent, 1);


                    cmdString += CreateCommentString("Blink the group", indent);
                    cmdString += AddBlinkLikeTouchDim(parUb, StoreSetPointBlinkDelay);

                    cmdString += CreateCommentString("Set all ballasts to the same level than the reference ballast", indent);
                    tmpCmd = string.Format("ArcPower( {0}, {1}, {2:D} )", parUb.GetVarName(usedballasts.VarType.BallastList) + "[]", regValuesName + "[1]", 1);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = string.Format("Delay( {0:D} )", StoreSetPointBlinkDelay);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    cmdString += CreateCommentString("Read the sensor value", indent);
                    tmpCmd = string.Format("PrepareGroupSend( {0:D}, {1:D} )", sensor.Port, 2);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = string.Format("Query( {0:D}, {1} )", sensor.Port, querySensorName + "[0]");
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpInt = 1 + ((sensor.Address) << 1);
                    tmpCmd = string.Format("Send3Byte( {0:D}, {1:D}, {2:D}, {3:D}, {4:D} )", sensor.Port, tmpInt, 193, 1, 4);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);
                    tmpCmd = string.Format("Send3Byte( {0:D}, {1:D}, {2:D}, {3:D}, {4:D} )", sensor.Port, tmpInt, 194, 1, 4);
                    cmdString += CreateCmdString(tmpCmd, indent, 1);

                    tmpCmd = string.Format("CopySensorReply( {0}, {1} )", regValuesName + "[0]", querySensorName + "[]");
                    cmdString += CreateCmdString(tmpCmd, indent, 1);


                    cmdString += CreateCommentString("Set the new regulatopn parameters", indent);
                    tmpCmd = "RegulationCalculateSetPoint( " + parUb.GetVarName(usedballasts.VarType.BallastList) + "[], " + regValuesName + "[] )";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);


                    cmdString += CreateCommentString("Switch regulation on", indent);
                    tmpCmd = "RegulationAndLightOn( " + parUb.GetVarName(usedballasts.VarType.BallastList) + "[], 0, 255 )";
                    cmdString += CreateCmdString(tmpCmd, indent, 1);
                }
            }

            return cmdString;
        }


        /// <summary>
        /// Handles only RegulationByReferenceBallast; every other mode returns an empty string. The
        /// returned text starts the regulation, through PirLightOn for PIR couplers or
        /// RegulationAndLightOn with the current fade-in for others. The measuring loop goes into
        /// parCfe's body instead, and parCfe is registered with AddRegulationFct so that Generate
        /// writes it as a list of its own.
        /// </summary>
        private string AddRegulation(Configuration parConfig, unit parUnit, usedballasts parUb, action parAction, actionMapping parActionMapping, int itemIndex, ref configGeneratorEntry parCfe, descriptionEvent parDe)
        {
            string cmdString = "";
            string tmpCmd = "";
            action.ActionId regulationMode = parActionMapping.RegulationSettings.Regulation;

            switch( regulationMode)
            {
                case action.ActionId.RegulationByReferenceBallast:
                    configGeneratorEntry cfe    = parCfe;
                    cfe.name                    = GetEventListName( "P"+ parUnit.PortName() +"_A"+ parUnit.AddressName() +"_C"+ parUnit.channel.ToString() +"_"+ parDe.coupEvent.ToString() +"_"+ itemIndex.ToString() +"_"+ parActionMapping.RegulationSettings.Regulation);

                    parCfe.name = parCfe.name.Replace(" ", "");
                    // Minuszeichen ersetzen
                    parCfe.name = parCfe.name.Replace("-", "x");
                    // The final name is the group name plus the regulation mode, the same name
                    // AddVariablesArray uses for SetEventListId and AutoStart. All couplers of one
                    // group therefore share one regulation list, which AddRegulationFct merges by
                    // name.
                    parCfe.name = GetEventListName(parUb.name + "_" + parActionMapping.RegulationSettings.Regulation.ToString());
                    // Leerzeichen ersetzen
                    parCfe.name = parCfe.name.Replace(" ", "");
                    // Minuszeichen ersetzen
                    parCfe.name = parCfe.name.Replace("-", "x");


                    if (parUnit.isPir() )
                    {
                        cmdString += CreateCmdString( parUb.GetVarName(usedballasts.VarType.Pir) + "[4] = 0", indent, 1);
                        cmdString += CreateCmdString( string.Format( "PirLightOn( {0}[] )", parUb.GetVarName(usedballasts.VarType.BallastList)), indent, 1);
                    }
                    else
                    {
                        cmdString += CreateCommentString("Start regulation", indent);

                        cmdString = cmdString += CreateCmdString("RegulationAndLightOn( " + parUb.GetVarName(usedballasts.VarType.BallastList) + "[], 0, " + currentFadeIn.ToString() + " )", indent, 1);
                    }
                    cmdString = cmdString += AddRegulationByReferenceBallast(parUb, parActionMapping, ref parCfe);

                    AddRegulationFct( parConfig, "", action.ActionId.RegulationByReferenceBallast, parCfe, parUnit.name);

                    break;
            }
            return cmdString;
        }


        /// <summary>
        /// Appends to parCfe.evnt an endless loop that queries the sensor, copies the reply into
        /// regulation slot 2, and runs RegulationByReferenceBallast on the group. The loop label
        /// and the query array carry the current list ID. The returned string is always empty, and
        /// without a sensor nothing is appended.
        /// </summary>
        private string AddRegulationByReferenceBallast(usedballasts parUb, actionMapping parActionMapping, ref configGeneratorEntry parCfe)
        {
            string cmdString = "";
            string tmpCmd = "";
            int tmpInt;
            string tmpQueryName = "$Local_Query_RBRB_"+ cntEventList.ToString();
            string tmpLoopName = "LoopRBRB_"+ cntEventList.ToString();

            if( (parActionMapping.RegulationSettings.Sensor != null) && (parUb != null))
            {
                tmpCmd = tmpQueryName + "[1] = 0";
                parCfe.evnt = parCfe.evnt += CreateCmdString(tmpCmd, indent, 1);

                tmpCmd = tmpLoopName + ":";
                parCfe.evnt = parCfe.evnt += CreateCmdString(tmpCmd, 0, 1);

                tmpCmd = string.Format("PrepareGroupSend( {0:D}, {1:D} )", parActionMapping.RegulationSettings.Sensor.Port, 2);
                parCfe.evnt = parCfe.evnt += CreateCmdString(tmpCmd, indent, 1);

                tmpCmd = string.Format("Query( {0:D}, {1} )", parActionMapping.RegulationSettings.Sensor.Port, tmpQueryName + "[0]");
                parCfe.evnt = parCfe.evnt += CreateCmdString(tmpCmd, indent, 1);

                tmpInt = 1 + ((parActionMapping.RegulationSettings.Sensor.Address) << 1);
                tmpCmd = string.Format("Send3Byte( {0:D}, {1:D}, {2:D}, {3:D}, {4:D} )", parActionMapping.RegulationSettings.Sensor.Port, tmpInt, 193, 1, 4);
                parCfe.evnt += CreateCmdString(tmpCmd, indent, 1);
                tmpCmd = string.Format("Send3Byte( {0:D}, {1:D}, {2:D}, {3:D}, {4:D} )", parActionMapping.RegulationSettings.Sensor.Port, tmpInt, 194, 1, 4);
                parCfe.evnt = parCfe.evnt += CreateCmdString(tmpCmd, indent, 1);

                tmpCmd = string.Format("CopySensorReply( {0}, {1} )", parUb.GetVarName(usedballasts.VarType.Regulation) +"[2]", tmpQueryName + "[]");
                parCfe.evnt += CreateCmdString(tmpCmd, indent, 1);

                tmpCmd = string.Format("RegulationByReferenceBallast( {0} )", parUb.GetVarName( usedballasts.VarType.BallastList)+"[]");
                parCfe.evnt += CreateCmdString(tmpCmd, indent, 1);

                tmpCmd = "Jump( "+ tmpLoopName +" )";
                parCfe.evnt += CreateCmdString( tmpCmd, indent, 1);
            }

            return cmdString;
        }


        /// <summary>
        /// Writes the check into a fresh $local_CheckLight_N variable and opens if( var ==
        /// parCompare ), leaving the indent raised. The caller must write else and EndIf and lower
        /// the indent again.
        /// </summary>
        private string CheckLightOnOff( string parVarName, string parCompare)
        {
            string cmdString = "";
            string tmpStr = "";

            tmpStr = "$local_CheckLight_" + cntCheckLightOnOff.ToString();
            cntCheckLightOnOff++;

            cmdString += CreateCmdString( string.Format( "CheckLightOnOff( {0}, {1}  )", tmpStr, parVarName +"[]"), indent, 1);


            cmdString = cmdString += CreateCmdString("if( "+ tmpStr +" == "+ parCompare +" )", indent, 1);
            indentInc();

            return cmdString;
        }


        /// <summary>
        /// Writes RelayOn when the item's state is On and RelayOff for any other state.
        /// </summary>
        private string AddRelay(action parAction, int parItemIndex)
        {
            string cmdString = "";

            if (parAction.items[parItemIndex].RelayState == action.RelayState.On)
            {
                cmdString += CreateCmdString("RelayOn(" + parAction.items[parItemIndex].RelayNr.ToString() + " )", indent, 1);
            }
            else
            {
                cmdString += CreateCmdString("RelayOff(" + parAction.items[parItemIndex].RelayNr.ToString() + " )", indent, 1);
            }

            return cmdString;
        }


        /// <summary>
        /// Writes one Send2Byte line addressed to the whole ballast array (name[]).
        /// </summary>
        private string AddSend2Byte(string parVarName, byte parCmd, byte parPriority)
        {
            string cmdString = "";
            string tmpStr =     string.Format("Send2Byte( {0}[], {1:D}, {2:D} )", parVarName, parCmd, Const.Priority_ManualLightlevel);
            
            cmdString += CreateCmdString(tmpStr, indent, 1);

            return cmdString;
        }

        private string AddToggle(action parAction, int itemIndex, List<int> adrList, string parVarName, bool parReferenceBallast)
        {
            string toggleCmdStr = "";

            toggleCmdStr += CreateCmdString(parVarName + "[2] = "+ currentFadeIn.ToString(), indent, 1);

            if( !parReferenceBallast)
            {
                string buttonCmd = "Button( " + parVarName + "[] )";
                toggleCmdStr += CreateCmdString(buttonCmd, indent, 1);
            }
            else
            {
                string buttonCmd = "ButtonByReference( " + parVarName + "[] )";
                toggleCmdStr += CreateCmdString(buttonCmd, indent, 1);
            }

            return toggleCmdStr;
        }

        /// <summary>
        /// Maps DimmUpDown, DimmUp and DimmDown to the button array's Button, ButtonUp and
        /// ButtonDown commands, or to their ByReference forms when a reference ballast was stored.
        /// Any other action gives nothing here.
        /// </summary>
        private string AddDimming(action parAction, string parVarNameDimming, int itemIndex, bool parReferenceBallast)
        {
            string dimCmdStr = "";

            switch (parAction.items[itemIndex].ItemAction)
            {
                case action.ActionId.DimmUpDown:
                    if( !parReferenceBallast)
                    {
                        string upDownCmd = "Button( " + parVarNameDimming + "[] )";
                        dimCmdStr += CreateCmdString(upDownCmd, indent, 1);
                    }
                    else
                    {
                        string upDownCmd = "ButtonByReference( " + parVarNameDimming + "[] )";
                        dimCmdStr += CreateCmdString(upDownCmd, indent, 1);
                    }
                    break;
                case action.ActionId.DimmUp:
                    if( !parReferenceBallast)
                    {
                        string upCmd = "ButtonUp( " + parVarNameDimming + "[] )";
                        dimCmdStr += CreateCmdString(upCmd, indent, 1);
                    }
                    else
                    {
                        string upCmd = "ButtonUpByReference( " + parVarNameDimming + "[] )";
                        dimCmdStr += CreateCmdString(upCmd, indent, 1);
                    }
                    break;
                case action.ActionId.DimmDown:
                    if( !parReferenceBallast)
                    {
                        string downCmd = "ButtonDown( " + parVarNameDimming + "[] )";
                        dimCmdStr += CreateCmdString(downCmd, indent, 1);
                    }
                    else
                    {
                        string downCmd = "ButtonDownByReference( " + parVarNameDimming + "[] )";
                        dimCmdStr += CreateCmdString(downCmd, indent, 1);
                    }
                    break;
            }

            return dimCmdStr;
        }

        #endregion

    }
}
