/*
 * Provides two constant predicates with the same signature, which takes a dictionary from names to
 * attributes. Both ignore the dictionary, so BoolTrue always yields true and BoolFalse always
 * false, whatever is passed, null included.
 */
using System.Collections.Generic;
using DaliControl.Core.Expressions;
using DaliControl.Core.Attributes;
using DaliControl.Core.Devices;
using XmlLibraryMappingFunctions;
using XmlLibraryProject;
using DaliControl.Core.VirtualDevices;
using Log;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Collections;

namespace DaliControl.Core.Expressions {
  /// <summary>
  /// The class has no access modifier, so it is internal, and it holds only static methods that are
  /// called without an instance.
  /// </summary>
  class Functions {
        /// <summary>
        /// Function True. returns true.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool BoolTrue(Dictionary<string, IAttribute> p)
        {
            return true;
        }

        /// <summary>
        /// Funtion False. returns False.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool BoolFalse(Dictionary<string, IAttribute> p)
        {
            return false;
        }

 

  }
}
