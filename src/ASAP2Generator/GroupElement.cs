using System;

namespace ASAP2Generator
{
	/// <summary>
	/// Summary description for GroupElement.
	/// </summary>
	[Serializable]
	public class GroupElement
	{
		private string name;		//cann't be uniqueness var name etc.. because it's most uncertainly

		/// <summary>
		/// The parameterless constructor leaves Name null until it is assigned.
		/// </summary>
		public GroupElement()
		{
		}

		public GroupElement(string name)
		{
			this.name=name;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name=value;
			}
		}
	}
}
