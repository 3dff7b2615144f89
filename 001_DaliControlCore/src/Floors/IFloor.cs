/*
 * Floor of a building: it links back to its owning building and returns its plan elements and
 * devices filtered by visibility. It also holds a background image with placement bounds and a
 * show flag.
 */
using System.Collections.Generic;
using DaliControl.Core.Buildings;
using DaliControl.Core.Common;
using DaliControl.Core.Interfaces;
using DaliControl.Core.VirtualDevices;
using GeometryLib;

namespace DaliControl.Core.Floors
{
    public interface IFloor : ICommon, IEntity, IDirtable, IId, IUsedNames
    {
        /// <summary>
        /// The visibility argument picks which elements are returned, so two calls with different
        /// values can give different sets.
        /// </summary>
        IEnumerable<IPlanElement> GetPlanElements(PlanElementVisibility pev);
        IEnumerable<IVirtualDevice> GetDevices(PlanElementVisibility pev);
        IBuilding Building { get; set; }
        string BackgroundImageFilename { get; set; }
        RectangleD BackgroundImageBounds { get; set; }
        bool BackgroundImageVisible { get; set; }
    }
}
