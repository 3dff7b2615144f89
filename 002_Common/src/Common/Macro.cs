/*
 * Declares a callback that reports a changed valid base by its name.
 */
using System.Diagnostics.CodeAnalysis;

namespace Common
{
  using System.Windows.Forms;
  using DaliCommunication;

  public delegate void ValidBaseChangeEventHandler
  (
    string name
  );
}
