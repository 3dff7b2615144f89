using DaliControl.Core.Repository;

namespace DaliControl.Core.LightFixtures {
    /// <summary>
    /// This class is a repository for ILightFixture elements contained in a core/runtime repository
    /// </summary>
    class LightFixtureRepository : Repository<ILightFixture> {

    }
}
