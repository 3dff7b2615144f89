/*
 * The project as a type of its own (Project implements it).
 */
namespace DaliControl.Core.Project
{
    public interface IProject
    {
    }
}
