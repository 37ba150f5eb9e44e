/*
 * Models a named group that refers to subgroups, characteristics, measurements and function lists
 * through lists of GroupElement names. It also carries a description, a root flag and an integer
 * state. The class is shaped for XmlSerializer: it has a parameterless constructor, and its list
 * properties are get-only, so items are added to the existing lists. InGroup and IncludedNums are
 * kept out of the XML. GetGroupElementAbstract turns any such list into a short preview string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace ASAP2Generator
{
    [Serializable]
    public class Group
    {
        private string name;
        private string description;
        private bool root;
        /// <summary>
        /// Created with the object and never replaced, because the properties expose these lists
        /// without setters; callers edit them in place.
        /// </summary>
        private List<GroupElement> subGroups = new List<GroupElement>();
        private List<GroupElement> refCharacteristis = new List<GroupElement>();
        private List<GroupElement> refMeasurements = new List<GroupElement>();
        private List<GroupElement> refFunctionLists = new List<GroupElement>();
        
        private int state;

        //////////////////////////////////////////////////////////////////////////
        //Following properties only used for IEEE-695 Generating
        private int inGroup;                                           
        private int includedNums;

        public Group()
        {
           
        }

        public Group(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Copy constructor. The four lists get new GroupElement objects that carry over only each
        /// source element's Name, so later edits to one group's lists do not touch the other's.
        /// State and includedNums are not copied and start at 0.
        /// </summary>
        public Group(Group group)
        {
            name = group.name;
            description = group.description;
            root = group.root;
            inGroup = group.inGroup;
            foreach (GroupElement element in group.refCharacteristis)
            {
                refCharacteristis.Add(new GroupElement(element.Name));
            }

            foreach (GroupElement element in group.refMeasurements)
            {
                refMeasurements.Add(new GroupElement(element.Name));
            }

            foreach (GroupElement element in group.subGroups)
            {
                subGroups.Add(new GroupElement(element.Name));
            }

            foreach (GroupElement element in group.refFunctionLists)
            {
                refFunctionLists.Add(new GroupElement(element.Name));
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public bool Root
        {
            get { return root; }
            set { root = value; }
        }

        public List<GroupElement> SubGroups
        {
            get { return subGroups; }
        }

        public List<GroupElement> RefCharacteristis
        {
            get { return refCharacteristis; }
        }

        public List<GroupElement> RefMeasurements
        {
            get { return refMeasurements; }
        }

        public List<GroupElement> RefFunctionLists
        {
            get { return refFunctionLists; }
        }

        public int State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this out of the serialized XML, so it reads back as 0 after
        /// deserialization; the same holds for IncludedNums.
        /// </summary>
        [XmlIgnore]
        public int InGroup
        {
            get { return inGroup; }
            set { inGroup = value; }
        }

        [XmlIgnore]
        public int IncludedNums
        {
            get { return includedNums; }
            set { includedNums = value; }
        }

        /// <summary>
        /// Joins the names of at most the first three elements with ", ". For example, names A, B,
        /// C, D give "A, B, C", and an empty list gives "". The list is a parameter, so this works
        /// on any of the four lists or on another list.
        /// </summary>
        public string GetGroupElementAbstract(List<GroupElement> groupList)
        {
            StringBuilder builder = new StringBuilder();
            int count = 0;
            foreach (GroupElement groupElement in groupList)
            {
                if (count >= 3)
                {
                    break;
                }
                if (builder.Length > 0)
                {
                    builder.Append(", ");
                }
                builder.AppendFormat("{0}", groupElement.Name);
                count++;
            }
            

            return builder.ToString();
        }
    }
}
