/*
 * Event data carrying one path string. It is stored as given, null included, without checks, and
 * can be replaced afterwards through Path.
 */
using System ;
using System.IO ;

namespace GarraLix.Documents
{
	public class PathChangedArgs : EventArgs
	{
		private string	path ;

		/********************************************
		*	Construction
		********************************************/
		public PathChangedArgs(string path)
		{
			this.path	= path ;
		}

		/********************************************
		*	Public Properties
		********************************************/
		public string	Path
		{
			set	{	path = value ;	}
			get	{	return path;	}
		}
	}
}
