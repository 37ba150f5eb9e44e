/*
 * Holds one module's symbol data, with variables and types keyed by index, and turns it into a
 * tree of addressable variables whose aliases carry array, enum and bit-field details. LinkTypes
 * resolves each variable's TypeIndex against Types and lets every type resolve its own references.
 * GenerateTreeVariable then copies typed variables into TreeVariables and expands arrays and
 * structures into children through the mutually recursive LinkArrayVariable and
 * LinkAggreagateVariable. CheckVariableType prunes entries whose type cannot be represented.
 * CArray and Aggregate are the array and structure/union types these steps walk, skipping TypeName
 * wrappers to reach underlying types.
 */
using System;
using System.Collections.Generic;
namespace ASAP2Generator.Ieee695
{
    public class Module
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Dashes are replaced by underscores, so a module named can-rx becomes can_rx.
        /// </summary>
        public string ASAP2Name
        {
            get { return name.Replace('-', '_'); }
        }

        private VariableIncludedState included;

        public VariableIncludedState Included
        {
            get { return included; }
            set { included = value; }
        }
        /// <summary>
        /// Filled by GenerateTreeVariable with consecutive keys starting at 0; CheckVariableType
        /// later removes keys, so the remaining keys need not be contiguous.
        /// </summary>
        private Dictionary<int, Ieee695.Variable> treeVariables = new Dictionary<int, Variable>();

        public Dictionary<int, Ieee695.Variable> TreeVariables
        {
            get { return treeVariables; }
        }
        private Dictionary<int, string> variableNames = new Dictionary<int, string>();

        internal Dictionary<int, string> VariableNames
        {
            get { return variableNames; }
        }
        /// <summary>
        /// Being sorted, these source variables are expanded into TreeVariables in ascending key
        /// order.
        /// </summary>
        private SortedDictionary<int, Ieee695.Variable> variables = new SortedDictionary<int, Variable>();

        public SortedDictionary<int, Ieee695.Variable> Variables
        {
            get { return variables; }
        }
        /// <summary>
        /// Type table that LinkTypes and each type's Link use to turn type indexes into type
        /// objects.
        /// </summary>
        private Dictionary<int, Ieee695.Type> types = new Dictionary<int, Type>();

        public Dictionary<int, Ieee695.Type> Types
        {
            get { return types; }
            set { types = value; }
        }
        public Module()
        { }
        public Module(string name)
        {
            this.name = name;
        }
        /// <summary>
        /// Counts the nested array levels, following TypeName wrappers between levels. It reports
        /// the length (HighBound + 1) of the outermost level in yIndex and of the second level in
        /// xIndex; deeper levels are counted but not reported. Example: an array with HighBound 2
        /// holding arrays with HighBound 4 returns 2, with yIndex 3 and xIndex 5.
        /// </summary>
        public int GetArrayDimensionByType(Ieee695.CArray arrayType,out  int xIndex,out int yIndex)
        {
            int result = 0;
            Ieee695.Type curType = arrayType;
            xIndex = 0;
            yIndex = 0;
            while (curType is Ieee695.CArray)
            {
                {
                    result++;
                    if (result == 1)
                    {
                        yIndex = ((Ieee695.CArray)curType).HighBound + 1;
                    }
                    else if (result == 2)
                    {
                        xIndex = ((Ieee695.CArray)curType).HighBound + 1;
                    }
                    curType = ((Ieee695.CArray)curType).ComponentType;
                    while (curType is Ieee695.TypeName)
                        curType = ((Ieee695.TypeName)curType).UnderlyingType;
                }
            }
            return result;
        }
        /// <summary>
        /// Strips every array level and TypeName wrapper to reach the element type at the bottom,
        /// such as the enumeration inside a two-dimensional enum array.
        /// </summary>
        public Ieee695.Type GetArrayType(Ieee695.CArray type)
        {
            Ieee695.Type result = type.ComponentType;
            while (result is Ieee695.TypeName)
                result = ((Ieee695.TypeName)result).UnderlyingType;
            while (result is Ieee695.CArray)
            {
                result = ((Ieee695.CArray)result).ComponentType;
                while (result is Ieee695.TypeName)
                    result = ((Ieee695.TypeName)result).UnderlyingType;
            }
            return result;
        }
        /// <summary>
        /// Describes one step of array expansion. arrayType receives the resolved component type,
        /// and offSet receives the number of innermost elements in one component: the product of
        /// all inner lengths, or 1 when the component is not an array. elementSize receives the
        /// byte size of the innermost element: Aggregate sizes are used as they are, SimpleType
        /// sizes are divided by 8 as bit counts, and enumerations count as 2. Example: for an array
        /// [3][4] of a 16-bit SimpleType, arrayType is the [4] array, offSet is 4 and elementSize
        /// is 2.
        /// </summary>
        private void GetArrayInfo(Ieee695.CArray type, out int offSet, out int elementSize, out Ieee695.Type arrayType)
        {
            offSet = 0;
            elementSize = 0;
            arrayType = type.ComponentType;
            int arraySize = 1;
            while (arrayType is Ieee695.TypeName)
                arrayType = ((Ieee695.TypeName)arrayType).UnderlyingType;
            Ieee695.Type curType = arrayType;
            if (curType is Ieee695.CArray)
            {
                arraySize = ((Ieee695.CArray)arrayType).HighBound + 1;
                curType = ((Ieee695.CArray)arrayType).ComponentType;
                while (curType is Ieee695.TypeName)
                    curType = ((Ieee695.TypeName)curType).UnderlyingType;
                while (curType is Ieee695.CArray)
                {
                    arraySize = arraySize * (((Ieee695.CArray)curType).HighBound + 1);
                    curType = ((Ieee695.CArray)curType).ComponentType;
                    while (curType is Ieee695.TypeName)
                        curType = ((Ieee695.TypeName)curType).UnderlyingType;
                }
            }
            offSet = arraySize;
            if (curType is Ieee695.Aggregate)
            {
                elementSize = ((Ieee695.Aggregate)curType).Size;
                return;
            }
            if (curType is Ieee695.SimpleType)
            {
                elementSize = ((Ieee695.SimpleType)curType).Size / 8;
                return;
            }
            if (curType is Enumeration)
            {
                elementSize = 2;
                return;
            }
        }
        /// <summary>
        /// Creates one child variable per aggregate member, placed at the parent address plus the
        /// member offset, and recurses into members that are arrays or aggregates. When the
        /// variable's own type is an array, only one array level is stripped before TypeName
        /// wrappers are followed.
        /// </summary>
        public void LinkAggreagateVariable(Ieee695.Variable variable)
        {
            //Get the underly Type
            Ieee695.Type curType = variable.Type;
            if (curType is Ieee695.CArray)
                curType = ((Ieee695.CArray)curType).ComponentType;

            while (curType != null && curType is Ieee695.TypeName)
                curType = ((Ieee695.TypeName)curType).UnderlyingType;

            Ieee695.Aggregate aggreagate = curType as Ieee695.Aggregate;

            //Generate all Member variable of aggregate type.
            variable.childVariables = new List<Variable>();
            string memberName;
            Ieee695.Type memberType;
            int varAddress = 0;
            foreach (AggregateMember aggreagateMember in aggreagate.Members)
            {
                memberType = aggreagateMember.Type;
                while (memberType is TypeName)
                    memberType = ((Ieee695.TypeName)memberType).UnderlyingType;

                // After TypeName wrappers are removed, GetUnderlyingType resolves the member type
                // further, but only when a type is present.
                if (memberType != null)
                {
                    memberType = memberType.GetUnderlyingType();
                }

                memberName = aggreagateMember.Name;
                varAddress = variable.Address + aggreagateMember.Offset;

                Ieee695.Variable childVariable = new Variable(memberName,  aggreagateMember.TypeIndex);
                childVariable.Address =varAddress ;
                childVariable.Type = memberType;
                childVariable.Name = memberName;
                childVariable.AliasName = childVariable.Name;
                childVariable.Module = variable.Module;
                childVariable.ParentVarialbe = variable;
                variable.childVariables.Add(childVariable);

                //if type is array then
                if (memberType is Ieee695.CArray)
                {
                    // An array member becomes an array root of its own. Its flat index starts at 0
                    // and its alias shows its dimensions, such as data[2][8], plus an enum note
                    // when the element type is an enumeration. LinkArrayVariable then expands its
                    // elements.
                    childVariable .ArrayInformation = new Variable.arrayInfo();
                    childVariable .ArrayInformation.index = 0;
                    childVariable.ArrayInformation.arrayName = childVariable.Name;
                    childVariable.ArrayInformation.bound = ((Ieee695.CArray)memberType).HighBound;
                    childVariable.AliasName = childVariable.Name + GetArrayDimensionString(childVariable);
                    Ieee695.Type arrayUnderlyingType= GetArrayType(memberType as Ieee695.CArray);
                    if (arrayUnderlyingType is Ieee695.Enumeration)
                        childVariable.AliasName = childVariable.AliasName + " {enum " + arrayUnderlyingType.Name + "}";
                    LinkArrayVariable(childVariable);
                    continue;
                }

                //if type is aggregate then 
                if (memberType is Ieee695.Aggregate)
                {
                    LinkAggreagateVariable(childVariable);
                    continue;
                }
                // An enum member gets no children; its alias gains a note such as mode {enum
                // Mode}.
                if (memberType is Ieee695.Enumeration)
                {
                    childVariable.AliasName = childVariable.AliasName + " {enum " + memberType.Name + "}";
                    continue;
                }
                // When BitOffSet is non-negative, the member offset is a byte offset and BitOffSet
                // gives the start bit. Otherwise the member offset counts bits and is split into a
                // byte part and a bit remainder. Example: offset 13 with a negative BitOffSet
                // gives address parent + 1 and start bit 5, and a 3-bit field gets the alias
                // suffix {BitField:start_5|size_3}.
                if (memberType is Ieee695.BitField)
                {
                    if (((BitField)memberType).BitOffSet >= 0)
                    {
                        childVariable.Address = variable.Address + aggreagateMember.Offset;
                        childVariable.AddressStartBit = ((BitField)memberType).BitOffSet;
                    }
                    else
                    {
                        childVariable.Address = variable.Address + aggreagateMember.Offset / 8;
                        childVariable.AddressStartBit = aggreagateMember.Offset % 8;

                    }
                    childVariable.BitSize = ((BitField)memberType).Size;
                    childVariable.AliasName = childVariable.AliasName + "{" + string.Format("BitField:start_{0}|size_{1}", childVariable.AddressStartBit, childVariable.BitSize) + "}";
                }
            }
        }
        /// <summary>
        /// Expands an array variable into HighBound + 1 children named name._0, name._1 and so on,
        /// each a copy of the parent. ArrayInformation must already be set on the variable, because
        /// a child's flat index is the parent's index plus i * offSet, which gives row-major
        /// positions. Its address advances by i * offSet * elementSize divided by
        /// MapFileParser.WordLength. Example: for an int16 [3][4] array the outer children get
        /// indexes 0, 4 and 8, with byte advances of 0, 8 and 16 before that division.
        /// </summary>
        public void LinkArrayVariable(Ieee695.Variable variable)
        {
            Ieee695.Type curType = variable.Type;
            variable.childVariables = new List<Variable>();
            Ieee695.Type pElementType;
            int offSet = 0;
            int elementSize = 0;
            GetArrayInfo(curType as Ieee695.CArray, out offSet, out elementSize, out pElementType);
            for (int i = 0; i<= ((Ieee695.CArray)curType).HighBound; i++)
            {
                Ieee695.Variable childVariable = new Variable(variable);
                childVariable.ArrayInformation = new Variable.arrayInfo();

                childVariable.ArrayInformation.index = variable.ArrayInformation.index + i * offSet;
                childVariable.ArrayInformation.arrayName = variable.ArrayInformation.arrayName;

                // Bound stays 0 unless the element is itself an array, in which case the next
                // level's HighBound is stored below.
                childVariable.ArrayInformation.bound = 0;
                childVariable.Address += i * offSet * elementSize / (int)MapFileParser.WordLength;
                                childVariable.Type = pElementType;
                childVariable.ParentVarialbe = variable;
                // The suffix is appended to the copied parent name, so nested levels build names
                // like table._1._3.
                childVariable.Name += "._" + i.ToString();

                childVariable.ParentVarialbe = variable;

                childVariable.AliasName = childVariable.Name;
                variable.childVariables.Add(childVariable);

                //if the element type of array is array then
                if (pElementType is Ieee695.CArray)
                {
                    // Nested array levels are expanded recursively, and their alias shows the
                    // remaining dimensions, for example table._1[4].
                    childVariable.ArrayInformation.bound = ((Ieee695.CArray)pElementType).HighBound;
                    childVariable.AliasName += GetArrayDimensionString(childVariable);
                    LinkArrayVariable(childVariable);
                    continue;
                }
                //if the element array type is structure or union then
                if (pElementType is Ieee695.Aggregate)
                {
                    LinkAggreagateVariable(childVariable);
                    continue;
                }
            }
        }
        /// <summary>
        /// Builds TreeVariables from Variables. Each variable whose type, after unwrapping
        /// TypeName, is not null is copied with no parent and stored under the next consecutive
        /// key, then expanded according to its kind. Variables without a type are skipped and take
        /// no key. The method relies on Type having been resolved already, as LinkTypes does.
        /// </summary>
        public void GenerateTreeVariable()
        {
            int treeVariableIndex = 0;
            if (Variables.Count > 0)
            {
                foreach (Variable variable in Variables.Values)
                {
                    Ieee695.Type type = variable.Type;
                    while (type != null && type is Ieee695.TypeName)
                        type = ((Ieee695.TypeName)type).UnderlyingType;
                    if (type != null)
                    {
                        Ieee695.Variable treeVariable = new Variable(variable);
                        treeVariable.Type = type;
                        treeVariable.AliasName = treeVariable.Name;
                        treeVariable.ParentVarialbe = null;
                        // The entry is stored before expansion; its children are attached to the
                        // same object afterwards.
                        treeVariables.Add(treeVariableIndex++, treeVariable);
                        //if variable is array type then
                        if (type is Ieee695.CArray)
                        {
                            treeVariable.Type = type;
                            // Array roots start a fresh flat index at 0 and carry their dimensions
                            // in the alias, for example table[3][4].
                            treeVariable.ArrayInformation = new Variable.arrayInfo();
                            treeVariable.ArrayInformation.index = 0;
                            treeVariable.ArrayInformation.arrayName = treeVariable.Name;
                            treeVariable.ArrayInformation.bound = ((Ieee695.CArray)type).HighBound;
                            treeVariable.AliasName = treeVariable.Name + GetArrayDimensionString(treeVariable);
                            Ieee695.Type arrayUnderlyingType = GetArrayType(type as Ieee695.CArray);
                             if (arrayUnderlyingType is Ieee695.Enumeration)
                                treeVariable.AliasName = treeVariable.AliasName + " {enum " + arrayUnderlyingType.Name + "}";
                            LinkArrayVariable(treeVariable);
                            continue;
                        }
                        //if variable is structure/union type then
                        if (type is Ieee695.Aggregate)
                        {
                            treeVariable.Type = type;
                            LinkAggreagateVariable(treeVariable);
                            continue;
                        }
                        if (type is Ieee695.Enumeration)
                            treeVariable.AliasName = treeVariable.AliasName + " {enum " + type.Name + "}";
                    }
                }
            }
        }
        /// <summary>
        /// Builds one bracket pair per array level, from the variable's own type downward, each
        /// holding HighBound + 1. The variable's Type must be a CArray. Example: HighBound 2 over
        /// HighBound 3 gives [3][4].
        /// </summary>
        private string GetArrayDimensionString(Variable variable)
        {
            Ieee695.CArray array = variable.Type as Ieee695.CArray;
            string strDimensions = null;
            strDimensions = "[" + (array.HighBound + 1).ToString() + "]";
            Ieee695.Type type = array.ComponentType;
            while (type is Ieee695.TypeName)
                type = ((Ieee695.TypeName)type).UnderlyingType;
            while (type is Ieee695.CArray)
            {
                strDimensions = strDimensions + "[" + (((Ieee695.CArray)type).HighBound + 1).ToString() + "]";
                type = ((Ieee695.CArray)type).ComponentType;
                while (type is Ieee695.TypeName)
                    type = ((Ieee695.TypeName)type).UnderlyingType;
            }
            return strDimensions;
        }
        /// <summary>
        /// Sets each variable's Type from the table when its TypeIndex is non-zero, or to null when
        /// that index is missing; index 0 leaves Type unchanged. Every type then resolves its own
        /// index references against the same table, so component and member types become objects.
        /// </summary>
        internal void LinkTypes()
        {
            Ieee695.Type pType;
            foreach (Variable variable in variables.Values)
            {
                if (variable .TypeIndex != 0)
                {
                    if (types.TryGetValue(variable .TypeIndex, out pType))
                    {
                        variable.Type = pType;
                    }
                    else
                    {
                        variable.Type = null;
                    }
                }
            }
            foreach (Type pCurType in types.Values)
            {
                pCurType.Link(types);
            }
        }
        /// <summary>
        /// Prunes TreeVariables. A root is removed when its type is null, when it is not a simple
        /// type, enumeration, aggregate, array or bit field, or when pruning its children left it
        /// with none. Keys are collected first and removed after the loop, because a Dictionary
        /// cannot change while it is being enumerated.
        /// </summary>
        public void CheckVariableType()
        {
            if (TreeVariables.Count > 0)
            {
                List<Variable> variableList = new List<Variable>();
                List<int> removeIndexList = new List<int>();
                int oldCount = 0;
                foreach (int index in treeVariables.Keys)
                {
                    Variable variable = treeVariables[index];
                    Ieee695.Type curType = variable.Type;
                    if (curType == null)
                    {
                        removeIndexList.Add(index);
                        continue;
                    }
                    if (!(curType is Ieee695.SimpleType) && !(curType is Ieee695.Enumeration ))
                    {
                        if (curType is Ieee695.Aggregate || curType is Ieee695.CArray || curType is Ieee695.BitField)
                        {
                            // The overload appends the variable to the list only when it ends with
                            // an empty child list, so growth of the list signals that this root is
                            // now empty.
                            oldCount = variableList.Count;
                            CheckVariableType(variable, variableList);
                            if (variableList.Count > oldCount)
                                removeIndexList.Add(index);
                        }
                        else
                            removeIndexList.Add(index);
                    }
                }
                foreach (int removeIndex in removeIndexList)
                {
                    treeVariables.Remove(removeIndex);
                }
            }
        }
        /// <summary>
        /// Recursively removes unusable children of pVariable by the same rules. When pVariable has
        /// a child list that ends up empty, it is appended to parenetList so the caller removes it
        /// too. A variable with no child list, such as a bit field, is left alone and never
        /// reported.
        /// </summary>
        public void CheckVariableType(Variable pVariable, List<Variable> parenetList)
        {
            if (pVariable.childVariables != null)
            {
                List<Variable> removeVariableList = new List<Variable>();
                foreach (Variable variable in pVariable.childVariables)
                {
                    Ieee695.Type curType = variable.Type;
                    if (curType == null)
                    {
                        removeVariableList.Add(variable);
                        continue;
                    }
                    if (!(curType is Ieee695.SimpleType) && !(curType is Ieee695.Enumeration ))
                    {
                        if (curType is Ieee695.Aggregate || curType is Ieee695.CArray || curType is Ieee695.BitField)
                            CheckVariableType(variable, removeVariableList);
                        else
                            removeVariableList.Add(variable);
                    }
                }
                // Removal waits until enumeration of the child list is over.
                foreach (Variable variable in removeVariableList)
                {
                    pVariable.childVariables.Remove(variable);
                }
                if (pVariable.childVariables.Count == 0)
                {
                    parenetList.Add(pVariable);
                }
            }
        }
    }
    /// <summary>
    /// Array type whose length is HighBound + 1; a multi-dimensional array is a chain of CArray
    /// objects joined through ComponentType, with the first dimension outermost.
    /// </summary>
    public class CArray : Type
    {
        /// <summary>
        /// Type index of the component, which Link resolves into ComponentType.
        /// </summary>
        private int componentTypeIndex=0;

        public int ComponentTypeIndex
        {
            get { return componentTypeIndex; }
            set { componentTypeIndex = value; }
        }
        private Type componentType;

        public Type ComponentType
        {
            get { return componentType; }
            set { componentType = value; }
        }
        private int highBound;

        public int HighBound
        {
            get { return highBound; }
            set { highBound = value; }
        }
        /// <summary>
        /// Replaces ComponentType with the type that LinkType finds for componentTypeIndex in the
        /// table.
        /// </summary>
        internal override void Link(Dictionary<int, Type> types)
        {
            componentType = LinkType(componentTypeIndex, types);
        }
        public CArray()
        { }
    }
    public class Aggregate : Type
    {
        public Aggregate(string name, int size, AggregateType aggregateType)
            : base(name)
        {
            this.size = size;
            this.aggregateType = aggregateType;
        }
        public Aggregate()
        { }
        private AggregateType aggregateType;

        public AggregateType AggregateType
        {
            get { return aggregateType; }
            set { aggregateType = value; }
        }
        private int size;

        /// <summary>
        /// GetArrayInfo uses this value directly as an element size in bytes when computing array
        /// strides.
        /// </summary>
        public int Size
        {
            get { return size; }
            set { size = value; }
        }
        private List<Ieee695.AggregateMember> members = new List<AggregateMember>();

        public List<Ieee695.AggregateMember> Members
        {
            get { return members; }
        }
        /// <summary>
        /// Returns the first member whose name is exactly equal, or null when none matches.
        /// </summary>
        public AggregateMember FindMember(string name)
        {
                foreach (AggregateMember member in members)
                {
                    if (member.Name == name)
                        return member;
                }

            return null;
        }

        /// <summary>
        /// Resolves only members with a non-zero TypeIndex; the others keep their current Type.
        /// </summary>
        internal override void Link(Dictionary<int, Type> types)
        {
            foreach (AggregateMember member in members)
            {
                if (member.TypeIndex != 0)
                    member.Type = LinkType(member.TypeIndex, types);
            }
        }
    }
}
