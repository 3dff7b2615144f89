/*
 * Has no fields or methods; constructing one has no effect.
 */
namespace Common {
  public class DataItemDescriptorCenter {

    public DataItemDescriptorCenter() {
    }
  }
}
