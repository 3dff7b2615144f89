/*
 * Loads a plug-in assembly named by a class reference, creates the named class as an expression
 * and caches that instance for the reference. The folder comes from DaliLocation when it is set,
 * otherwise from the running program's own folder. Later calls with an equal reference return the
 * same cached object, so all callers share one instance. Failures are logged and rethrown and
 * nothing is cached, so the next call tries again.
 */
using System;
using System.Collections.Generic;
using XmlLibraryMappingFunctions;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using Log;

namespace DaliControl.Core.Expressions {
  public class ClassReferenceCreator {

    /// <summary>
    /// This process-wide cache is keyed by IClassReference through its Equals and GetHashCode, and
    /// its entries are never removed.
    /// </summary>
    static Dictionary<IClassReference, IExpressionBase> _cache = new Dictionary<IClassReference, IExpressionBase>();
    private static string _sDaliLocation;
    public static string DaliLocation {
      get { return _sDaliLocation; }
      set { _sDaliLocation = value; }
    }

    public static IExpressionBase CreateClass( IClassReference classRef) {
      if(classRef == null )
        return null;
      if (_cache.ContainsKey(classRef)) {
        return _cache[classRef];
      }

      try {
        string dllPath = "";
        // Example: with DaliLocation empty, the entry assembly in folder D and AssemblyPath
        // Expr.dll, the path is D\Expr.dll. GetEntryAssembly is null when no managed entry point
        // started the process, which is why the executing assembly is the fallback.
        if ( string.IsNullOrEmpty(DaliLocation)) {
          string a;
          if(Assembly.GetEntryAssembly() == null ) {
            a = Assembly.GetExecutingAssembly().Location;
          } else {
            a = Assembly.GetEntryAssembly().Location;
          }
          dllPath = Path.Combine(Path.GetDirectoryName(a), classRef.AssemblyPath);
        } else {
          dllPath = Path.Combine(DaliLocation, classRef.AssemblyPath);
        }
        // LoadFrom throws if the file is missing or is not a valid assembly, and the catch below
        // logs and rethrows that error.
        Assembly ac = Assembly.LoadFrom(dllPath);
        // CreateInstance returns null when the assembly has no type with that name, and the cast
        // throws if the type does not implement IExpressionBase.
        IExpressionBase res = (IExpressionBase)ac.CreateInstance(classRef.ClassName);
        if (res != null) {
          res.ClassRef = classRef;
        } else {
          res = null;
          Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Expressions\\ClassRefCreator.cs", 72, "ClassReferenceCreator", "unable to load or create {0} {1}", classRef.AssemblyPath, classRef.ClassName);
          throw new ClassReferenceCreatorException("unable to create an instance");
        }
        _cache.Add(classRef, res);
        return res;
      } catch(Exception ex) {
        Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Expressions\\ClassRefCreator.cs", 82, "ClassReferenceCreator", "unable to load or create {0} {1}" + Environment.NewLine + "{2}", classRef.AssemblyPath, classRef.ClassName, ex);
        throw;
      }
    }

  }

  [Serializable]
  public class ClassReferenceCreatorException :Exception
  {
    public ClassReferenceCreatorException()
    {
    }

    public ClassReferenceCreatorException(string message) : base(message)
    {
    }

    public ClassReferenceCreatorException(string message, Exception inner) : base(message, inner)
    {
    }

    protected ClassReferenceCreatorException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context) 
      : base(info, context)
    {
    }
  }


}
