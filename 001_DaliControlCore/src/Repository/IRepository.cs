/*
 * Typed store of entities with change tracking. It can list dirty, added and removed entities and
 * look entities up by id, by predicate or by index.
 */
using System.Collections.Generic;
using DaliControl.Core.Common;
using DaliControl.Core.Interfaces;

namespace DaliControl.Core.Repository
{
  public interface IRepository<T> : ICollection<T>, IDirtable where T : class, IEntity
  {
    /// <summary>
    /// Sets up the repository before the other members are used.
    /// </summary>
    void Initialize();

    IEnumerable<T> GetDirtyEntities();
    IEnumerable<T> GetAddedEntities();
    IEnumerable<T> GetRemovedEntities();

    T FindById(int id);
    /// <summary>
    /// Returns a matching entity for the predicate.
    /// </summary>
    T FindBy(System.Predicate<T> predicate);

    T this[int index] { get; set; }
  }
}
