/*
 * Walks a tree of Element containers with a doubly linked chain holding one node per level. The
 * node the caller holds is the root, each lower node wraps the child being visited, and
 * ActualChainItem is always the deepest node. Down advances a node's containerIndex and attaches
 * the next child below it. Up detaches the deepest node, and Reset detaches everything below the
 * root.
 */
using System;

namespace Common {
  public class ElementListChain {
    public Element element;
    public ElementListChain chainDown = null;
    public ElementListChain chainUp = null;
    /// <summary>
    /// -1 means no child visited yet; Down increments first, so its first call visits child 0.
    /// </summary>
    public int containerIndex = -1;   // gibt an mit welchen Element des Containers weitergearbeitet wird. Positive Zahl -> im Element wird in den darunter liegenden Container geschaut

    public bool flagQueryElementForList = false;    // dieser Flag kontrolliert, das bei der Liste nur der Container ausgewertet wird

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="element">normales Element ohne chain</param>
    public ElementListChain(Element element) {
      this.element = element;
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="element">normales Element ohne chain</param>
    public ElementListChain(Element element, bool flagQueryElementForList) {
      this.element = element;
      this.flagQueryElementForList = flagQueryElementForList;
    }


    /// <summary>
    /// liefert das aktuellen Element einer ElementList
    /// </summary>
    public Element ActualElement {
      get {
        return ActualChainItem.element;
      }
    }

    /// <summary>
    /// liefert den aktuellen Chainitem einer ElementList
    /// </summary>
    public ElementListChain ActualChainItem {
      get {
        ElementListChain chain = this;
        while (true) {
          if (chain.chainDown == null) {
            return chain;
          }
          chain = chain.chainDown;  // auf Element unterhalb des Containers, welches von jetzt aktuell ist, positionieren
        }
      }
    }

    /// <summary>
    /// loescht die aktuelle ElementChain und stellt den letzten mit erstem Element dar
    /// </summary>
    public void Reset() {
      // Goes down to the deepest node first and then detaches upward, so each Delete runs on a
      // node that still has a parent. Only the root's index is reset, so the next Down starts
      // again at child 0.
      ElementListChain chain = this;
      while (true) {
        if (chain.chainDown == null) {
          break;
        }
        chain = chain.chainDown;  // auf Element unterhalb des Containers positionieren
      }
      while (true) {
        if (chain.chainUp == null) {
          chain.containerIndex = -1; ;
          break;
        }
        chain = chain.chainUp;  // auf vorheriges Element
        chain.chainDown.Delete();    // belegtes Element abbauen
      }
    }


    /// <summary>
    /// prüft, ob die Chain nur aus dem Root-Element besteht
    /// </summary>
    /// <returns></returns>
    public bool IsOnlyRoot() {
      // Also true for a node that has been detached from its chain.
      if (chainDown == null && chainUp == null) {
        return true;
      }

      return false;
    }

    /// <summary>
    /// fügt ein neues ElementListChain an den APatchAktuell an
    /// </summary>
    /// <param name="chain"></param>
    public void Add(ElementListChain chain) {
      // Replaces any existing lower node without detaching it, so the replaced node keeps its
      // chainUp link.
      this.chainDown = chain;
      chain.chainUp = this;
    }

    /// <summary>
    /// baut den ElementListChain aktuell ab
    /// </summary>
    /// <returns></returns>
    public ElementListChain Delete() {
      // chainUp must not be null, so calling this on the root throws; the returned parent is where
      // the caller continues.
      ElementListChain oldChain = chainUp;
      chainUp.chainDown = null;
      chainUp = null;
      return oldChain;
    }

    /// <summary>
    /// holt den Container des nächsten Elementes
    /// </summary>
    /// <returns></returns>
    public bool Down() {
      // Example: for a root with two children, the first two calls visit child 0 and child 1. The
      // third leaves containerIndex at 2 and returns false without adding a node.
      containerIndex++;
      if (containerIndex >= element.Count) {
        return false;
      }
      Add(new ElementListChain(element.GetElement(containerIndex)));   // Element aus bestehenden Container
      return true;
    }

    /// <summary>
    /// bearbeitet eine Element einer Liste in umgekehrter Richtung
    /// </summary>
    /// <returns></returns>
    public bool Up() {
      // The index test fails only when the parent's index is already past its children; then the
      // parent is popped in turn.
      if (chainUp == null) {
        return false;
      }
      ElementListChain chain = Delete();
      if (chain.containerIndex < chain.element.Count) {
        return true;
      }
      if (chain.Up()) {
        return true;
      }
      return false;
    }


  }

}
