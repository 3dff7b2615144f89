/*
 * Tints each light fixture between white and yellow by how strongly the function in
 * FunctionBeingVisualized drives its light points. For each point it takes the first group above
 * the point's associated device that has groups, looks up that group's scene attribute on the
 * function, and reads its value as a percentage. The completion event is raised once, and only
 * when at least one fixture's color changed.
 */
using DaliControl.Core.Repository;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Functions;
using System;
using DaliControl.Core.Attributes;
using System.Linq;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.DynamicParameterItems
{

    public static class LightFixtureVisualizationUpdater
    {
        public static event EventHandler LightFixtureVisualizationUpdateCompleted;

        public static void Update()
        {
            bool someFixtureHasChanged = false;

            foreach (var fixture in RepositoryService.GetLightFixtureRepository())
            {
                bool changed = Update(fixture);
                someFixtureHasChanged |= changed;
            }

            // One event covers the whole pass, and none is raised when no color changed; the
            // sender is null because the class is static.
            if (someFixtureHasChanged && LightFixtureVisualizationUpdateCompleted != null)
                LightFixtureVisualizationUpdateCompleted(null, EventArgs.Empty);
        }

        /// <summary>
        /// Averages over all light points, counting points without a device, group or attribute as
        /// 0. For example, points at 100 and 50 plus one without a value give (1.0 + 0.5 + 0) / 3 =
        /// 0.5 as the weight passed to Color.Lerp.
        /// </summary>
        private static bool Update(ILightFixture lightFixture)
        {
            double fixtureIntensity = 0;
            if (FunctionBeingVisualized != null)
            {
                foreach (var lightpoint in lightFixture.LightPoints)
                {
                    if (lightpoint.AssociatedEvg != null)
                    {
                        var group = lightpoint.AssociatedEvg.GetVirtualDeviceGroup(TraverseGroupTreeDirection.OnlyUp).FirstOrDefault(a => (a.Groups != null) && (a.Groups.Count != 0));
                        if (group != null)
                        {
                            var attributeName = SolrodorSceneParameterItem.MakeAttributeName(group);
                            var attributes = FunctionBeingVisualized.GetAttributes();
                            var attribute = attributes.GetAttributeByParameterTemplate(attributeName);
                            if (attribute != null)
                            {
                                // Convert.ToInt32 turns the attribute value into an int, and
                                // dividing by 100.0 maps a percentage to a fraction, so 75 becomes
                                // 0.75.
                                var lightPointIntensity = Convert.ToInt32(FunctionBeingVisualized.GetAttributeValue(attribute)) / 100.0;
                                fixtureIntensity += lightPointIntensity;
                            }
                        }
                    }
                }
            }

            if (lightFixture.LightPoints.Count != 0)
                fixtureIntensity /= lightFixture.LightPoints.Count;
            
            var white = new Color(255, 255, 255);
            var yellow = new Color(255, 255, 0);

            var result = Color.Lerp(white, yellow, fixtureIntensity);

            // Returns true only when the color actually changed, which decides whether the
            // completion event is raised.
            if(lightFixture.VisualizationColor!=result)
            {
                lightFixture.VisualizationColor = result;
                return true;
            }

            return false;
        }

        /// <summary>
        /// While this is null, every fixture gets intensity 0.
        /// </summary>
        public static IFunction FunctionBeingVisualized { get; set; }
    }
}
