/*
 * Loads a new background image for a floor. PrepareExecute asks for an image file and copies it
 * into the temporary image folder. Execute then installs the copy on the floor, clears its bounds
 * and makes it visible. Unexecute restores the earlier file name, visibility and bounds that
 * Execute saved.
 */
using System;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Resources.Commands;
using System.IO;
using DaliControl.Core.Util;

namespace DaliControl.Core.Groups.Commands
{
    public class SetBackgroundImageCommand : BaseCommand
    {
        /// <summary>
        /// Holds the full chosen path only until the copy is made. After PrepareExecute succeeds it
        /// is the bare temp name, for example img_, a GUID and .png for a chosen plan.png.
        /// </summary>
        private String filename = null;

        private string previousFilename;

        private DaliControl.Core.Floors.IFloor floor;

        private bool previousBackgroundImageVisible;

        private GeometryLib.RectangleD previousBackgroundImageBounds;

        public DaliControl.Core.Floors.IFloor Floor
        {
            get { return floor; }
            set { floor = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            previousFilename = floor.BackgroundImageFilename;
            floor.BackgroundImageFilename = filename;
            previousBackgroundImageBounds = floor.BackgroundImageBounds;
            previousBackgroundImageVisible = floor.BackgroundImageVisible;
            // Empty bounds are written for the new image, so the placement of the previous image
            // is dropped until undo.
            floor.BackgroundImageBounds = GeometryLib.RectangleD.Empty;
            floor.BackgroundImageVisible = true;

        }

        public override void Unexecute(ICommandEnvironment env)
        {
            floor.BackgroundImageFilename = previousFilename;
            floor.BackgroundImageVisible = previousBackgroundImageVisible;
            floor.BackgroundImageBounds = previousBackgroundImageBounds;
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            bool ret = env.RequestFilename(true,
                CommonCommandResources.OpenFile, out filename, env.ImageFilesFilter, "backgroundimage");
            if (ret)
            {
                string tempName = "img_" + System.Guid.NewGuid().ToString() + Path.GetExtension(filename);
                // File.Copy throws if the source is missing or the copy fails, and the exception
                // leaves PrepareExecute before filename is replaced.
                File.Copy(filename, System.IO.Path.Combine(Info.ImageTempPath, tempName));
                filename = tempName;
            }
            return ret;
        }
        
        public override bool CanExecute(ICommandEnvironment env)
        {
            return Floor != null;
        }

        public override string Description
        {
            get { return CommonCommandResources.SetBackgroundImageCommand_Description; }
        }
    }
}
