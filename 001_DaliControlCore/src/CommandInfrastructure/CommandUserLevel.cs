/*
 * User levels, lowest first: a command is visible to a level at or above its visibility level.
 */
namespace DaliControl.Core.CommandInfrastructure
{
    public enum CommandUserLevel
    {
        NotLoggedIn,
        Standard,
        FacilityManager,
        Service,
        Developer
    }
}
