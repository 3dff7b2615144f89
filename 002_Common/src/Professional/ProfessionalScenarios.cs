/*
 * Stores scene levels per room and packs scenes into the gateway's limited scene slots.
 * sceneInRoom keeps one level per ballast name and reads and writes it in two XML forms: a Scene
 * element whose Ballast children refer to units by id, and an older form with Levels and Level
 * children keyed by name. For slot packing, daliSceneManager.AddScene puts each main scene into
 * the first usedScene whose per-port ballast masks do not overlap it, creating a new one when none
 * fits, and Calculate afterwards counts scene resources per port and hands out gateway scene
 * numbers. Call AddScene for every scene before Calculate, since numbers follow list order.
 */
using System;
using System.Collections.Generic;
using Common;
using System.Globalization;
using System.Xml;

namespace Professional
{
    // Each scene gets one or more room shares that define
    // This class is a a single 

    public class sceneInRoom
    {
        // Scene name, is part of sz [8]
        public string name = "";
        // Scene id, is part of sz [7]
        public string id = "";
        // id of the room for which the scene is to apply
        public string room = "";

        // Dictionary to store the level for the ballasts for this room
        // When storing the current lighting conditions these need to be extracted
        public Dictionary<string, Double> levels = new Dictionary<string, Double>();

        /// <summary>
        /// A new scene gets an id through CreateUniqueId with prefix SC; both read methods replace
        /// it with the stored Id when present.
        /// </summary>
        public sceneInRoom()
        {
            Global.data.CreateUniqueId(ref id, "SC");
        }

        //! Request value for the unit
        //! if no defined value is stored in the list -1.0 is retured
        //! \param standard call by reference
        public double GetValue(string parUnit)
        {
            // -1.0 marks a ballast with no stored level; levels set by the read methods are
            // clamped to 0..100, so they never equal it.
            double res = -1.0;
            if (levels.ContainsKey(parUnit))
            {
                res = levels[parUnit];
            }
            return res;
        }

        // write operations
        public void WriteXmlNew(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
        {
            CultureInfo CultureEng = new CultureInfo("en-us");

            // Unlike WriteXml, this method opens and closes its own Scene element, and Room is
            // only written for the Syrovio config type.
            writer.WriteStartElement("Scene");
            writer.WriteAttributeString("Id", id);
            writer.WriteAttributeString("Name", name);

            //Nur Controller
            if (parConfigType == Configuration.ConfigType.Syrovio)
            {
                writer.WriteAttributeString("Room", room);
            }


            // Ballasts / Ballastgruppen pro Szene abspeichern
            foreach (KeyValuePair<string, double> pair in levels)
            {
                writer.WriteStartElement("Ballast");


                 unit uBallast = null;
                 // Each level key is a ballast name; it is looked up with UnitGet so the file
                 // stores the unit id, and ReadXmlNew resolves that id back to the unit's current
                 // name, which follows renames. If no unit is found the name itself is written as
                 // IdRef.
                 uBallast = parConfig.UnitGet(pair.Key); 
                
                if(uBallast != null)
                {
                    //Die IdRef muss in der Xml Datei auch auf die Ballast-ID gesetzt werden,
                    //weil später die Scene geladen und so gleich das Ballast gefunden
                    //wird --> evtl. sogar Umbenennung berücksichtigt wird...
                    writer.WriteAttributeString("IdRef", uBallast.id);

                }//Wurde der Ballast nicht gefunden, was eigendlich nicht sein darf, nimm den Name(Key) als Id
                else
                {
                    writer.WriteAttributeString("IdRef", pair.Key);
                }


                //Nur Controller
                if (parConfigType == Configuration.ConfigType.Syrovio)
                {
                    // Gruppen/Ballastbezeichnung "0x02=1" oder "Strassenbeleuchtung"
                     writer.WriteAttributeString("Name", pair.Key);
                }

                // Level
                writer.WriteAttributeString("Level", pair.Value.ToString( "G", CultureEng));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

        }

        //Write XML Funktion für ältere Versionen
        // write operations
        public void WriteXml(XmlTextWriterEx writer)
        {

            CultureInfo CultureEng = new CultureInfo("en-us");

            // Attributes go onto the element the caller has opened; levels are written by ballast
            // name under a Levels wrapper.
            writer.WriteAttributeString("Name", name);
            writer.WriteAttributeString("Id", id);
            writer.WriteAttributeString("Room", room);


            writer.WriteStartElement("Levels");
            foreach (KeyValuePair<string, double> pair in levels)
            {
                writer.WriteStartElement("Level");
                writer.WriteAttributeString("Name", pair.Key);
                writer.WriteAttributeString("Value", pair.Value.ToString( "G", CultureEng));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

        }

        // För nya File strukturen, so habe ich diese Funktion eingefügt.

        public bool ReadXmlNew(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
        {

            bool res = true;

            bool found = false;

            string tmp = "";
            double val;

           unit u = null;

            // reader has already read start for device (scene)
            reader.ReadAttrString("Id", ref id, id);
            reader.ReadAttrString("Name", ref name, name);

            // Load Levels
            levels.Clear();

            // Room is read only for the Syrovio config type; other types keep the current room,
            // or fall back to Common.Const.Obvilin_DefaultRoom_Id when it is null or empty.
            if (parConfigType == Configuration.ConfigType.Syrovio)
            {
                reader.ReadAttrString("Room", ref room, room);
            }
            else
            {
                //keine Werte im neuen Format vorhanden, dann auf die Default-Einstellung setzen
                if (room == null || room.Length == 0)
                {
                    room = Common.Const.Obvilin_DefaultRoom_Id;
                }
            }



           //--------------------------------------------------


            found = reader.IsEmptyElement;
            // Ballast elements are handled until the Scene end tag; any other child element is
            // ignored.
            while (!found && reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            string st = reader.Name;
                            switch (st)
                            {
                                case "Ballast":
                                     // Per-element defaults: a missing Level stays 255 and is
                                     // clamped to 100 below, so an omitted level yields 100.
                                     val = 255.0;
                                     u = null;

                                    //Wiche Ausgangsgruppe soll angesteuert werden (Name aus der Konfig)
                                    string ballastName = "";

                                    //IdRef einlesen
                                     reader.ReadAttrString("IdRef", ref tmp, tmp);

                                    // Hole die aktuell gültige Ballastbezeichnung aus der Liste oder null wenn nicht vorhanden
                                     u = parConfig.UnitGetById(tmp);

                                    //Name der Ballastlast setzen
                                    if ( u != null)
                                    {
                                        // A resolved unit supplies its current name; an unresolved
                                        // one gets a name only for the Syrovio config type, where
                                        // the stored Name is used, and entries left without a name
                                        // are dropped.
                                        ballastName = u.name;
                                    }
                                    else if (parConfigType == Configuration.ConfigType.Syrovio)
                                    {
                                        //Der Ballast wurde nicht gefunden und
                                        //es ist ein Controller, hole in diesem Fall den Namen aus dem XML-File
                                        reader.ReadAttrString("Name", ref ballastName, ballastName);
                                    }

                                    //Level lesen
                                    reader.ReadAttrDouble("Level", ref val, val);
                                    // Only positive values ​​are permitted, the value must be between 0% and 100%
                                    val = Math.Min(100, val);
                                    // Clamping example: -3 becomes 0 and 140 becomes 100.
                                    val = Math.Max(0, val);

                                    if (ballastName != "")
                                    {
                                        // A repeated name overwrites the earlier level, so the
                                        // last Ballast element for a ballast wins.
                                        if (levels.ContainsKey(ballastName))
                                        {
                                            levels[ballastName] = val;
                                        }
                                        else
                                        {
                                            levels.Add(ballastName, val);
                                        }
                                    }


                                    break;
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == "Scene")
                                found = true;
                        }
                        break;
                }
            }


            // Always true; problems while reading are not reported through the result.
            return res;
        }



        // read operations 
        // For ältere Files strukturen, so habe ich diese Funktion eingefügt.
        public bool ReadXml(XmlTextReaderEx reader)
        {
            // reader has already read start for device (scene)
            bool res = true;

            bool found = false;
            string tmp = "";
            double val;

            reader.ReadAttrString("Name", ref name, name);
            reader.ReadAttrString("Id", ref id, id);
            reader.ReadAttrString("Room", ref room, room);


            // Reading stops at the SceneInRoom end tag, and levels are cleared only when a Levels
            // element appears, so a scene read without one keeps its previous levels.
            found = reader.IsEmptyElement;
            while (!found && reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            string st = reader.Name;
                            switch (st)
                            {
                                case "Levels":
                                    levels.Clear();
                                    break;
                                case "Level":
                                    // Same rules as ReadXmlNew: a missing Value yields 100 after
                                    // clamping, names are used directly as keys, an empty name is
                                    // skipped and a repeated name overwrites.
                                    val = 255.0;
                                    tmp = "";
                                    reader.ReadAttrString("Name", ref tmp, tmp);
                                    reader.ReadAttrDouble("Value", ref val, val);
                                    // Only positive values ​​are permitted, the value must be between 0% and 100%
                                    val = Math.Min(100, val);
                                    val = Math.Max(0, val);
                                    if (tmp != "")
                                    {
                                        if (levels.ContainsKey(tmp))
                                        {
                                            levels[tmp] = val;
                                        }
                                        else
                                        {
                                            levels.Add(tmp, val);
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == "SceneInRoom")
                                found = true;
                        }
                        break;
                }
            }


            return res;
        }
    }


    // Class to store configuration details for each light port
    public class usedSceneSingle
    {
        // List of scene(s)
        private List<ulong> usedBallastsMaskList = new List<ulong>();

        // Masterscene id for this scene
        private string usedBySceneId = "";

        //! Constructor of class
        public usedSceneSingle()
        {
            // One mask per port, all starting at 0; the list length must stay Const.Port_Amount
            // because usedScene indexes it by port.
            for (int i = 0; i < Const.Port_Amount; i++)
            {
                usedBallastsMaskList.Add(0);
            }
        }

        //! access to usedBySceneId
        public string UsedBySceneId
        {
            get { return usedBySceneId; }
            set { usedBySceneId = value; }
        }

        //! access to usedBallastsMaskList
        public List<ulong> UsedBallastsMaskList
        {
            get { return usedBallastsMaskList; }
        }

    }

    // Master shares the gateway supports a limited number of scenes
    // This class acts as a memory for already-tested scenes whether they fit in the Gateway
    // There are also tested 64 scenes if the gateway supports only 16
    public class usedScene
    {

        /// <summary>
        /// Bitwise OR of the masks of every main scene in sceneList, one entry per port; a set bit
        /// is already claimed by one of the member scenes.
        /// </summary>
        private List<ulong> totalUsedBallastsMaskList = new List<ulong>();
        /// <summary>
        /// One entry per main scene sharing this gateway scene; when added through
        /// daliSceneManager.AddScene their masks never overlap on any port, because
        /// CanInsertNewScene is checked first.
        /// </summary>
        private List<usedSceneSingle> sceneList = new List<usedSceneSingle>();


        //! Locked saved flag
        public bool saveScene = false;

        //! copy of list with all used ballasts and usage mask
        public List<usedSceneSingle> SceneList
        {
            // Returns the live list rather than a copy, so changes made through it bypass the mask
            // bookkeeping in AddBallasts.
            get { return sceneList; }
        }

        //! copy of list with all used ballasts and usage mask
        public List<ulong> TotalUsedBallastsMaskList
        {
            get { return totalUsedBallastsMaskList; }
        }


        //! constructor of usedballasts
        public usedScene()
        {
            //slots for ports
            for (int i = 0; i < Const.Port_Amount; i++)
            {
                // One total mask per port, all zero at the start.
                totalUsedBallastsMaskList.Add(0);
            }
        }

        //! stores the scene number written to the gateway device
        public int daliSceneNumber = -1;

        //! check available scene number
        //! \param parUsedBallasts all ballasts to be stored
        //! \param parSceneId main scene global id
        public bool ContainsScene(usedballasts parUsedBallasts, string parSceneId)
        {
            // A scene counts as contained only when both the id and every port mask match; the
            // same id with different masks returns false and would be added again as a separate
            // entry.
            bool res = false;
            int i;
            //Search the list of existing and already stored Scenen, until the correct scene was found        
            foreach (usedSceneSingle single in sceneList)
            {
                //Is the searched scene within the current list
                if (single.UsedBySceneId == parSceneId)
                {
                    // res is set before the ports are compared and cleared on the first mismatch;
                    // the outer loop then keeps looking for another entry with the same id.
                    res = true;
                    //Compare all ports to find out how the lamps are distributed 
                    for (i = 0; i < Const.Port_Amount; i++)
                    {
                        //Check if the current port match the desired one
                        if (single.UsedBallastsMaskList[i] != parUsedBallasts.GetUsedBallastsPort(i).UsedBallastsMask)
                        {
                            res = false;
                            // because of the error we have to break this while loop.
                            break;
                        }
                    }
                    // we could finish this loop because we have found the correct entry.
                    if (res)
                    {
                        break;
                    }
                }
            }
            return res;
        }

        //! checks if the configuration can be inserted into a new or existing scene
        //! \param parUsedBallasts all ballasts to be stored
        //! \param parSceneId main scene global id
        public bool CanInsertNewScene(usedballasts parUsedBallasts, string parSceneId)
        {
            int i;
            bool res = true;
            // An already contained scene always fits. Otherwise each port's new mask must not
            // share a bit with the total: with a total of 0b0011, a mask of 0b0100 fits, but
            // 0b0110 shares bit 0b0010 and is rejected.
            if (!ContainsScene(parUsedBallasts, parSceneId))
            {
                for (i = 0; i < Const.Port_Amount; i++)
                {
                    if ((parUsedBallasts.GetUsedBallastsPort(i).UsedBallastsMask != 0)
                        && ((TotalUsedBallastsMaskList[i] & parUsedBallasts.GetUsedBallastsPort(i).UsedBallastsMask) != 0))
                    {
                        res = false;
                        break;
                    }
                }
            }
            return res;
        }

        //! check available slot for scene to be written
        //! \param parUsedBallasts all ballasts to be stored
        //! \param parSceneId main scene global id
        public void AddBallasts(usedballasts parUsedBallasts, string parSceneId)
        {
            int i;
            // Nothing happens for a scene already contained, so repeated calls leave the masks
            // unchanged. The new masks start at 0, so the OR copies the port masks and merges them
            // into the totals.
            if (!ContainsScene(parUsedBallasts, parSceneId))
            {
                usedSceneSingle newScene = new usedSceneSingle();
                newScene.UsedBySceneId = parSceneId;
                this.sceneList.Add(newScene);

                for (i = 0; i < Const.Port_Amount; i++)
                {

                    newScene.UsedBallastsMaskList[i] = newScene.UsedBallastsMaskList[i] | parUsedBallasts.GetUsedBallastsPort(i).UsedBallastsMask;
                    totalUsedBallastsMaskList[i] = totalUsedBallastsMaskList[i] | parUsedBallasts.GetUsedBallastsPort(i).UsedBallastsMask;
                }
            }
        }

        //! clears the content of list
        public void Clear()
        {
            int i;
            for (i = 0; i < Const.Port_Amount; i++)
            {
                // Clear returns every total mask to 0, daliSceneNumber to -1 and saveScene to
                // false, so a cleared entry behaves like a new one while keeping Port_Amount
                // entries.
                totalUsedBallastsMaskList[i] = 0;
            }
            this.sceneList.Clear();
            daliSceneNumber = -1;
            saveScene = false;
        }
    }

    // The class daliSceheManager manages all scenes
    public class daliSceneManager
    {
        /// <summary>
        /// Each entry is one gateway scene; list order decides which entries get a scene number in
        /// Calculate.
        /// </summary>
        public List<usedScene> usedBallastsSceneList = new List<usedScene>();

        //! (re) calculates all masks including scene grouping
        public void Calculate(Configuration parConfig)
        {
            // currently used scene number
            int n = Const.Scene_Min;
            int i;

            foreach (usedScene scene in usedBallastsSceneList)
            {
                for (i = 0; i < Const.Port_Amount; i++)
                {
                    // Every port that any member scene uses counts one Scene resource on that port
                    // in parConfig.DaliRes, even when the entry later gets no scene number.
                    if (scene.TotalUsedBallastsMaskList[i] != 0)
                    {
                        parConfig.DaliRes.lstRes[i].AddValue(1, daliResourceState.ValueType.Scene);
                    }
                }

                // now we limit the amount of DALI scenes only.
                // the Gateway has simply not enough space to store
                // more global scenes in the limited space.
                if (n <= Const.Scene_Max)
                {
                    // Numbers run upward from Scene_Min in list order; once Scene_Max is passed,
                    // later entries get no new number and keep their value, -1 for a new or
                    // cleared usedScene.
                    scene.daliSceneNumber = n;
                    n++;
                }
            }


        }

        //! removes all scenes
        public void Clear()
        {
            // Drops all gateway scenes; the next AddScene calls start packing from an empty list.
            usedBallastsSceneList.Clear();
        }

        //! adds all used ballasts of current scene
        public usedScene AddScene(usedballasts parUsedBallasts, string parSceneId)
        {
            // First fit: the scene joins the earliest usedScene that accepts it, including one
            // that already contains it, so entries fill in creation order.
            usedScene res = null;
            foreach (usedScene used in usedBallastsSceneList)
            {
                if (used.CanInsertNewScene(parUsedBallasts, parSceneId))
                {
                    res = used;
                    break;
                }
            }
            //if no slot is found, create a new one
            if (res == null)
            {
                res = new usedScene();
                usedBallastsSceneList.Add(res);
            }

            // res is never null here; AddBallasts records the masks, or does nothing when the
            // scene is already contained.
            if (res != null)
            {
                res.AddBallasts(parUsedBallasts, parSceneId);
            }

            return res;
        }
    }
}
