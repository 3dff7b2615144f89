/*
 * Holds one building floor: its owning building and the settings of a background image (file name,
 * bounds, visibility). Each setter sets IsDirty only when the stored value actually changes, apart
 * from an empty bounds value, which is always stored and marks the floor dirty. The plan element
 * and device queries hold no data of their own and ask the building, so Building must be set
 * before they are called.
 */
namespace DaliControl.Core.Floors
{
    using System.Collections.Generic;

    using GeometryLib;
    using DaliControl.Core.Common;
    using DaliControl.Core.Buildings;
    using DaliControl.Core.VirtualDevices;
    using System;

    /// <summary>
    /// Klasse für ein Floor.
    /// </summary>    
    public class Floor :
        Common,
        IFloor
    {

        /// <summary>
        /// Das Gebäude zu diesem Raum.
        /// </summary>
        private IBuilding building;

        private string backgroundImageFilename;

        private bool backgroundImageVisible;

        /// <summary>
        /// Starts empty, the same state that BackgroundImageBounds accepts without normalising.
        /// </summary>
        private RectangleD backgroundImageBounds = RectangleD.Empty;


        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="name">Der Name.</param>
        public Floor(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Liefert das DaliSymbol-Symbol für ein Floor.
        /// </summary>
        public override string SymbolId
        {
            get
            {
                return "FLOOR";
            }
        }

        /// <summary>
        /// Liefert alle PlanElemente dieses Floors, deren PEV übereinstimmt.
        /// </summary>
        /// <param name="pev">PlanElementVisibility</param>
        /// <returns>Die PlanElemente.</returns>
        public IEnumerable<IPlanElement> GetPlanElements(PlanElementVisibility pev)
        {
            // Passes null as the room, so the building decides which of its elements belong to
            // this floor as a whole.
            return building.GetPlanElementsForFloorAndRoom(this, null, pev);
        }

        /// <summary>
        /// Liefert bzw . setzt das Gebäude.
        /// </summary>
        public IBuilding Building
        {
            get
            {
                return building;
            }

            set
            {
                // Assigning the same building again leaves IsDirty untouched.
                if (!object.ReferenceEquals(building, value))
                {
                    building = value;

                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Liefert alle Devices dieses Floors, deren PEV übereinstimmt.
        /// </summary>
        /// <param name="pev">PlanElementVisibility</param>
        /// <returns>Die Devices.</returns>
        public IEnumerable<IVirtualDevice> GetDevices(PlanElementVisibility pev)
        {
            // Casts to the concrete Building type, so a null building or another IBuilding
            // implementation throws here.
            return (((Building)building).GetDevicesForFloor(this, pev));
        }

        /// <summary>
        /// Pfadname für das Hintergrundbild.
        /// </summary>  
        public string BackgroundImageFilename
        {
            get { return backgroundImageFilename; }
            set
            {
                if (this.backgroundImageFilename != value)
                {
                    this.backgroundImageFilename = value;
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Die Grenzen des Hintergrundbildes, beim Setzen auf positive Breite und Höhe normalisiert.
        /// </summary>  
        public RectangleD BackgroundImageBounds
        {
            get { return backgroundImageBounds; }
            set
            {
                // An empty rectangle is stored as given and always marks the floor dirty, without
                // comparing it to the current value.
                if (value.IsEmpty)
                {
                    backgroundImageBounds = value;
                    IsDirty = true;
                }
                else
                {
                    // Normalises negative sizes by taking the lower and upper edge of each axis.
                    // Example: X=10 with Width=-4 gives left 6, right 10, width 4.
                    double left   = Math.Min(value.X, value.X + value.Width);
                    double top    = Math.Min(value.Y, value.Y + value.Height);
                    double right  = Math.Max(value.X, value.X + value.Width);
                    double bottom = Math.Max(value.Y, value.Y + value.Height);

                    RectangleD rect = new RectangleD(left , top, right - left, bottom - top);

                    // Only a rectangle that differs after normalisation is stored and marks the
                    // floor dirty.
                    if (backgroundImageBounds != rect)
                    {
                        backgroundImageBounds = rect;
                        IsDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Schalter zum Anzeigen/Ausblenden des Hintergrundbildes.
        /// </summary>  
        public bool BackgroundImageVisible
        {
            get { return backgroundImageVisible; }
            set
            {
                if (this.backgroundImageVisible != value)
                {
                    this.backgroundImageVisible = value;
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Liefert den Namen des Namensraums für XML: "Floorr".
        /// </summary>
        /// <value>Der Name des Namensraums.</value>
        public override string NamespaceID
        {
            get
            {
                // Returns "Floorr" exactly as spelled here, and any other code that compares this
                // namespace id must use the same string.
                return "Floorr";
            }
        }
    }
}
