/*
 * Plain data record with two action positions and a loop count.
 */
namespace Professional
{
  public class actionLoopInfo
  {
    public int actionFrom;
    public int action2JumpTo;
    public int loopCount;
  }
}
