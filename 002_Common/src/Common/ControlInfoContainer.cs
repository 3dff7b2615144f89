/*
 * Groups control entries as children; ToString reports their number, or a fixed text while no
 * child container exists.
 */
namespace Common {
  public class ControlInfoContainer : Element {
    public ControlInfoContainer() {
      xmlName = "ControlInfoContainer";
      name = "Controls";
    }

    public override string ToString() {
      if (container != null) {
        return "Number of controls: " + container.Count.ToString();
      }
      return "No control existing";
    }
  }
}
