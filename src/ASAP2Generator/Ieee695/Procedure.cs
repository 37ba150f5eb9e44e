/*
 * Declares Procedure, a Type subclass whose constructor only forwards the name to its base.
 */
using System;

namespace ASAP2Generator.Ieee695
{
	public class Procedure : Type
	{
		public Procedure(string name) : base(name) 
		{

		}
	}
}
