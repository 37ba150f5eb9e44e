/*
 * A serializable pair of an identifier string and a content string. The copy constructor copies
 * both strings, and since strings are immutable the copy never changes along with the original.
 */
using System;

namespace ASAP2Generator
{
	[Serializable()]
	public class InterfaceData
	{
		private string content ;
		private string identifier ;

		public InterfaceData(string identifier, string content)
		{
			this.content		= content ;
			this.identifier		= identifier ;
		}
		
		public InterfaceData()
		{}

		public InterfaceData(InterfaceData interfaceData)
		{
			this.content		= interfaceData.content;
			this.identifier		= interfaceData.identifier;
		}

		public string Content
		{
			set{	this.content = value ;		}
			get{	return this.content ;		}
		}
		
		public string Identifier
		{
			set{	this.identifier = value ;	}
			get{	return this.identifier ;	}
		}

	}
}
