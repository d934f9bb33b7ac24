/*
 * Abstract base for type objects, with an empty protected constructor.
 */
using System;

namespace System {
	public abstract class Type: Object {
		protected Type ()
		{
		}
	}
}
