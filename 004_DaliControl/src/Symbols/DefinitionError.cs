/*
 * Raised when loaded symbol definitions break the use-layer reference rules.
 */
using System;

namespace DaliControl.Symbols {
	class DefinitionError : Exception {
		public DefinitionError(string message) : base(message) {
		}
	}
}
