/*
 * A helper line drawn on the plan.
 */
namespace DaliControl.Core.HelperLines
{
    public interface IHelperLine : IPlanElement
    {
    }
}
