/*
 * The project as the commands see it: its file name, its Modified flag, and clearing, loading and
 * saving it.
 */
using System;
using DaliControl.Core.Project;

namespace DaliControl.Core.CommandInfrastructure
{
    public interface ICommandSystemProject
    {
        event EventHandler FilenameChanged;
        event EventHandler ModifiedChanged;
        event EventHandler LoadedOrCleared;
        string Filename { get; set; }
        bool Modified { get; set; }
        void Clear(ProjectType type);
        void Clear(string buildingId, string floorId, ProjectType type);
        void Load(string filename);
        void Save(string filename);
    }
}
