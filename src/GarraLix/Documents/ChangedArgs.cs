/*
 * Event data carrying one boolean. It is given at construction and stays writable through Changed,
 * so any holder of the same instance sees a value set later.
 */
using System;

namespace GarraLix.Documents
{
	public class ChangedArgs : EventArgs
	{
		private bool	changed ;

		/********************************************
		*	Construction
		********************************************/
		public ChangedArgs(bool changed)
		{
			this.changed = changed;
		}

		/********************************************
		*	Public Properties
		********************************************/
		public bool Changed
		{
			set{	changed = value ;	}
			get{	return changed;		}
		}
	}
}
