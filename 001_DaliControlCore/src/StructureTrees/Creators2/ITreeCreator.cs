using DaliControl.Core.StructureTrees.Nodes;

namespace DaliControl.Core.StructureTrees.Creators2
{
  /// <summary>
  /// Builds one kind of structure tree; call Update to rebuild it before reading the root node.
  /// </summary>
  public interface ITreeCreator
  {
    void Update();

    BaseStructureTreeNode GetRootNode();

    TreeType TreeType { get; }
  }
}
