/*
 * Stores buildings with the generic repository's change tracking and adds nothing to it.
 */
using DaliControl.Core.Repository;

namespace DaliControl.Core.Buildings
{
    class BuildingsRepository : Repository<IBuilding>
    {
    }
}
