/*
 * Pairs a registered user element with the message filter chosen for it. The one-argument
 * constructor sets the filter to TypeMessageFilter.All.
 */
namespace Common {
  public class UserItem {
    /// <summary>
    /// Container der registrierten User
    /// </summary>
    public Element user;
    /// <summary>
    /// Container der gewünschten Nachrichten-Filter
    /// </summary>
    public TypeMessageFilter messageFilter;


    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="user">Container des registrierten Users</param>
    /// <param name="messageFilter">Container der gewünschten Nachrichten-Filter</param>
    public UserItem(Element user,TypeMessageFilter messageFilter) {
      this.user = user;
      this.messageFilter = messageFilter;
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="user">Container des registrierten Users</param>
    public UserItem(Element user) {
      // Both fields stay public and can be reassigned later, and neither constructor checks user
      // for null.
      this.user = user;
      this.messageFilter = TypeMessageFilter.All;
    }
  }
}
