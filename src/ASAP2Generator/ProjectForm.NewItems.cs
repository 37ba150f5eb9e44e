/*
 * Builds ASAP2 project items from debugger variables and from blank dialogs, and keeps variable
 * inclusion marks in step with the measurements made from them. Dropping tree nodes on the
 * measurements grid turns each leaf variable into a measurement and derives its original and key
 * names. It then raises the variables' inclusion counts and pushes the resulting tri-state marks
 * up through parents to the module. Building measurements and items pulls in shared defaults on
 * demand: a conversion method, verbal conversion tables for enums and per-data-type record
 * layouts, each added to both the project list and the matching projectDictionary name map so
 * later uniqueness checks see it. The Create... methods open a properties dialog and register the
 * item only when it returns OK.
 */
namespace ASAP2Generator
{
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using Ieee695;
    using GarraLix.Documents;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.Utils;

    public partial class ProjectForm : XtraForm, IDocumentForm
    {
        /// <summary>
        /// Adjusts each variable's inclusion counter and derived state. VariableIncludeNum counts
        /// how many items use the variable: ALL_INCLUDED adds one and removal subtracts one, so a
        /// variable used by two measurements keeps its mark when one of them goes (2 becomes 1,
        /// still nonzero).
        /// </summary>
        private void SetVariablesState(List<Variable> variables, VariableIncludedState nodeCheckState)
        {
            foreach (Variable var in variables)
            {
                // Array variables keep their mark in ArrayInformation.included rather than
                // Included, and any state other than ALL_INCLUDED, PART_INCLUDED too, lowers the
                // count; their parents are not updated here.
                if (var.Type is CArray)
                {
                    if (nodeCheckState == VariableIncludedState.ALL_INCLUDED)
                    {
                        ++var.VariableIncludeNum;
                    }
                    else
                    {
                        --var.VariableIncludeNum;
                    }
                    var.ArrayInformation.included = var.VariableIncludeNum != 0;
                }
                else
                {
                    // For other variables only ALL_INCLUDED and NONE_INCLUDED move the counter;
                    // PART_INCLUDED leaves it as it is.
                    if (nodeCheckState == VariableIncludedState.ALL_INCLUDED)
                    {
                        ++var.VariableIncludeNum;
                    }
                    else if (nodeCheckState == VariableIncludedState.NONE_INCLUDED)
                    {
                        --var.VariableIncludeNum;
                    }
                    // A nonzero count overrides the requested state with ALL_INCLUDED, so a
                    // variable still in use cannot be shown as excluded or partial.
                    VariableIncludedState childNodeCheckState = nodeCheckState;
                    if (var.VariableIncludeNum != 0)
                    {
                        childNodeCheckState = VariableIncludedState.ALL_INCLUDED;
                    }
                    // Parents are revisited only when the stored state actually changes, so a
                    // repeated call with the same state does not walk the tree again.
                    if (var.Included != childNodeCheckState)
                    {
                        var.Included = childNodeCheckState;
                        SetParentVariableState(var, childNodeCheckState);
                    }
                }
            }
        }

        /// <summary>
        /// Derives a parent's tri-state mark from the siblings of a variable that just changed to
        /// nodeCheckState. The siblings are the parent's childVariables, or the module's
        /// TreeVariables for a variable without a parent. If any of them holds a different state
        /// the parent becomes PART_INCLUDED, otherwise it takes nodeCheckState. Example: children a
        /// = ALL_INCLUDED and b = NONE_INCLUDED give the parent PART_INCLUDED, and the grandparent
        /// is then checked against PART_INCLUDED.
        /// </summary>
        private void SetParentVariableState(Variable variable, VariableIncludedState nodeCheckState)
        {
            bool result = false;
            VariableIncludedState checkMode = VariableIncludedState.NONE_INCLUDED;
            if (variable == null)
            {
                return;
            }
            if (variable.ParentVarialbe != null)
            {
                foreach (Variable var in variable.ParentVarialbe.childVariables)
                {
                    if (!nodeCheckState.Equals(var.Included))
                    {
                        // result starts false, so flipping it marks a mismatch; the break stops at
                        // the first differing sibling because one is enough for PART_INCLUDED.
                        result = !result;
                        break;
                    }
                }
            }
            else if (variable.Module != null)
            {
                foreach (Variable var in variable.Module.TreeVariables.Values)
                {
                    if (!nodeCheckState.Equals(var.Included))
                    {
                        result = !result;
                        break;
                    }
                }
            }
            checkMode = result ? VariableIncludedState.PART_INCLUDED : nodeCheckState;
            // Only a parent whose stored state differs is written and recursed into, so the upward
            // walk ends at the first ancestor already holding the derived state. The else branch
            // writes the derived state to the module, which has no further parent to walk to.
            if (variable.ParentVarialbe != null && variable.ParentVarialbe.Included != checkMode)
            {
                variable.ParentVarialbe.Included = checkMode;
                SetParentVariableState(variable.ParentVarialbe, checkMode);
            }
            else if (variable.Module != null && variable.Module.Included != checkMode)
            {
                variable.Module.Included = checkMode;
            }
        }

        /// <summary>
        /// Handles tree nodes dropped on the measurements grid. Each leaf of the dragged selection
        /// becomes a measurement. A single resulting measurement goes through the properties dialog
        /// and is added only on OK, while several are added at once without a dialog.
        /// </summary>
        private void measurementsGridControl_DragDrop(object sender, DragEventArgs e)
        {
            List<string> errors = new List<string>();
            Measurement measurement = null;
            List<Measurement> result = new List<Measurement>();
            TreeListMultiSelection data = e.Data.GetData(typeof(TreeListMultiSelection)) as TreeListMultiSelection;
            List<Variable> includedVars = new List<Variable>();
            List<TreeListNode> leafNodes = this.GetLeafNodes(data);
            foreach (TreeListNode node in leafNodes)
            {
                // Errors are gathered per node so that one variable with an unsupported type does
                // not stop the others; all of them are shown together afterwards.
                try
                {
                    measurement = this.CreateMeasurement(node);
                    if (measurement != null)
                    {
                        // A non-null measurement means the tag is a Variable, so this cast holds.
                        // When several leaves are dropped, variables already fully or partly
                        // included are skipped; a single dropped leaf is taken whatever its state,
                        // so the same variable can yield another measurement.
                        if (((Variable)node.Tag).Included == VariableIncludedState.NONE_INCLUDED || leafNodes.Count == 1)
                        {
                            Variable currentVariable = node.Tag as Variable;
                            // OriginalName keeps the module|ancestors|name path with association
                            // info in braces; KeyName resolves those enum references to numbers
                            // and is null when resolution fails.
                            measurement.OriginalName = ProjectForm.GetSelectedVariableOriginalName(currentVariable);
                            measurement.KeyName = this.GetProjectItemKeyNameFromOriginalName(measurement.OriginalName);
                            result.Add(measurement);
                            includedVars.Add(currentVariable);
                        }
                    }
                }
                catch (Exception exception)
                {
                    errors.Add(exception.Message);
                }
            }
            this.ShowErrors(errors);
            if (result.Count == 1)
            {
                MeasurementPropertiesForm form = new MeasurementPropertiesForm(result[0], "Create New Measurement", this.project.ConversionMethods, this.projectDictionary.McdNames, ProjectForm.asap2ReservedWords, this.project.GlobalOffsetAddress, this.project.InterfaceDatas);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The dictionary is updated before the measurement joins the list, and
                    // inclusion counts are raised only after OK, so cancelling leaves the tree
                    // marks untouched.
                    this.projectDictionary.UpdateMeasurementState(result[0]);
                    this.project.Measurements.Add(result[0]);
                    this.measurementsGridControl.RefreshDataSource();
                    this.project.Changed = true;
                    this.SetVariablesState(includedVars, VariableIncludedState.ALL_INCLUDED);
                    this.UpdateTreeNodeState();
                }
            }
            else if (result.Count > 1)
            {
                // Without a dialog every measurement is accepted as built; each one is registered
                // in the dictionary, and all their variables get ALL_INCLUDED in one pass before
                // the tree is redrawn.
                this.project.Measurements.AddRange(result);
                foreach (Measurement m in result)
                {
                    this.projectDictionary.UpdateMeasurementState(m);
                }
                this.measurementsGridControl.RefreshDataSource();
                this.project.Changed = true;
                this.SetVariablesState(includedVars, VariableIncludedState.ALL_INCLUDED);
                this.UpdateTreeNodeState();
            }
        }

        /// <summary>
        /// Builds a pipe-separated path by prepending each ancestor's name and finally the module's
        /// ASAP2 name. Example: module ECU, parent S, variable x gives "ECU|S|x". The last Format
        /// returns the same text.
        /// </summary>
        private string GetSelectedVariableKeyName(Variable currentVariable)
        {
            string key = currentVariable.Name;
            for (Variable var = currentVariable.ParentVarialbe; var != null; var = var.ParentVarialbe)
            {
                key = string.Format("{0}|{1}", var.Name, key);
            }
            key = string.Format("{0}|{1}", currentVariable.Module.ASAP2Name, key);
            return string.Format("{0}", key);
        }

        /// <summary>
        /// Builds the same module|ancestors|name path as GetSelectedVariableKeyName, except that
        /// any element whose ArrayInformation carries associationInfo is cut just after its first
        /// "._" and given that info in braces.
        /// </summary>
        private static string GetSelectedVariableOriginalName(Variable currentVariable)
        {
            string key = currentVariable.Name;
            string varName = null;
            if ((currentVariable.ArrayInformation != null) && !string.IsNullOrEmpty(currentVariable.ArrayInformation.associationInfo))
            {
                // Example: name "arr._3" with associationInfo "Color&Red" becomes
                // "arr._{Color&Red}", the form GetProjectItemKeyNameFromOriginalName parses. If
                // "._" is absent, IndexOf gives -1 and only the first character is kept before the
                // braces.
                int getIndex = key.IndexOf("._");
                key = key.Substring(0, getIndex + 2);
                key = key + "{" + currentVariable.ArrayInformation.associationInfo + "}";
            }
            // Ancestors get the same treatment, so nested arrays each carry their own brace group
            // in the path.
            for (Variable var = currentVariable.ParentVarialbe; var != null; var = var.ParentVarialbe)
            {
                varName = var.Name;
                if ((var.ArrayInformation != null) && !string.IsNullOrEmpty(var.ArrayInformation.associationInfo))
                {
                    int getIndex = varName.IndexOf("._");
                    varName = varName.Substring(0, getIndex + 2);
                    varName = varName + "{" + var.ArrayInformation.associationInfo + "}";
                }
                key = string.Format("{0}|{1}", varName, key);
            }
            key = string.Format("{0}|{1}", currentVariable.Module.ASAP2Name, key);
            return string.Format("{0}", key);
        }

        /// <summary>
        /// Turns an original name into a key name by resolving enum references. GetKeyPartName is
        /// read with part numbers 0, 1, 2 and so on until it returns empty, and the parts are
        /// joined with '|'. The result is null for an empty name, missing Symbols, a malformed or
        /// unknown enum reference, any exception, or fewer than two parts; when part 0 is already
        /// empty the original name comes back unchanged.
        /// </summary>
        private string GetProjectItemKeyNameFromOriginalName(string originalName)
        {
            string keyPartName = null;
            string keyName = null;
            if (string.IsNullOrEmpty(originalName) || this.project.Symbols == null)
            {
                return null;
            }
            int untilIndex = 0;
            int beginIndex = 0;
            int endIndex = 0;
            int constValue = 0;
            int partNum = 0;
            string enumTypeName = null;
            string enumConstantName = null;
            keyPartName = this.GetKeyPartName(originalName, partNum);
            if (string.IsNullOrEmpty(keyPartName))
            {
                return originalName;
            }
            try
            {
                while (!string.IsNullOrEmpty(keyPartName))
                {
                    if (partNum > 0) {
                        keyName += '|';
                    }
                    // Only the first brace group in a part is resolved: the text between '{' and
                    // '&' is the enum type name, and the text between '&' and '}' is the constant
                    // name.
                    untilIndex = keyPartName.IndexOf('{');
                    if (untilIndex != -1)
                    {
                        beginIndex = keyPartName.IndexOf('&');
                        // Rejects a missing '&', an '&' before the '{', or an empty type name; the
                        // next check likewise rejects a missing '}' or an empty constant name.
                        if ((beginIndex == -1) || (beginIndex <= (untilIndex + 1)))
                        {
                            return null;
                        }
                        enumTypeName = keyPartName.Substring(untilIndex + 1, beginIndex - untilIndex - 1);
                        endIndex = keyPartName.IndexOf('}');
                        if ((endIndex == -1) || (endIndex <= (beginIndex + 1)))
                        {
                            return null;
                        }
                        enumConstantName = keyPartName.Substring(beginIndex + 1, endIndex - beginIndex - 1);
                        // The cast to Enumeration throws if the type found is of another kind, and
                        // the catch below turns that into null.
                        Ieee695.Type type = this.project.GetEnumType(enumTypeName);
                        bool findConst = false;
                        if (type != null)
                        {
                            for (int i = 0; i < ((Enumeration)type).Constants.Count; i++)
                            {
                                if (((Enumeration)type).Constants[i].Name == enumConstantName)
                                {
                                    constValue = ((Enumeration)type).Constants[i].Value;
                                    findConst = true;
                                    break;
                                }
                            }
                        }
                        // Example: part "arr._{Color&Red}" with Red = 2 has '{' at 5 and '}' at
                        // 15, so it becomes "arr._" + "2" + "" = "arr._2". An unknown constant
                        // makes the whole key null rather than leaving the braces in place.
                        if (findConst)
                        {
                            if (keyPartName.Length > endIndex)
                            {
                                keyPartName = keyPartName.Substring(0, untilIndex) + constValue.ToString() + keyPartName.Substring(endIndex + 1);
                            }
                            else
                            {
                                keyPartName = keyPartName.Substring(0, untilIndex) + constValue.ToString();
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    keyName += keyPartName;
                    partNum++;
                    keyPartName = this.GetKeyPartName(originalName, partNum);
                }
                // A single part is not accepted as a key name.
                if (partNum <= 1)
                {
                    return null;
                }
                return string.Format("{0}", keyName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A node whose Tag is not a Variable yields null.
        /// </summary>
        private static string GetFullName(TreeListNode node, DefaultNameType nameType)
        {
            return ProjectForm.GetFullName(node.Tag as Variable, nameType);
        }

        /// <summary>
        /// Builds the default underscore-joined item name for a variable under the chosen name
        /// type. A variable with association info is named by its trimmed AliasName alone.
        /// TYPE_NAME_ITEMONLY uses the bare name, and the other types prepend each ancestor's name
        /// with '_'.
        /// </summary>
        private static string GetFullName(Variable variable, DefaultNameType nameType)
        {
            if (variable == null)
            {
                return null;
            }
            string moduleName = variable.Module.ASAP2Name;
            string name = variable.Name;
            string aliasName = variable.AliasName;
            // Cuts the alias before the character that precedes '{'. Example: "arr_{Color&Red}"
            // has '{' at 4, so Substring(0, 3) gives "arr".
            int untilIndex = aliasName.IndexOf('{');
            if (untilIndex != -1)
            {
                aliasName = aliasName.Substring(0, untilIndex - 1);
            }
            if ((variable.ArrayInformation != null) && !string.IsNullOrEmpty(variable.ArrayInformation.associationInfo))
            {
                return string.Format("{0}", aliasName);
            }
            if (nameType == DefaultNameType.TYPE_NAME_ITEMONLY)
            {
                variable = null;
            }
            else
            {
                variable = variable.ParentVarialbe;
            }
            // An ancestor with association info ends the walk early: its AliasName, untrimmed, is
            // joined with '_' to the name built so far and returned with no module prefix.
            while (variable != null)
            {
                if ((variable.ArrayInformation != null) && !string.IsNullOrEmpty(variable.ArrayInformation.associationInfo))
                {
                    return string.Format("{0}_{1}", variable.AliasName, name);
                }
                name = string.Format("{0}_{1}", variable.Name, name);
                variable = variable.ParentVarialbe;
            }
            // The module prefix is added only for the full name type and only when the
            // NO_MODULE bit is clear in FileTypeUpdate.UpdateMode. Example: module "ECU", parent
            // "S", name "x" gives "ECU_S_x".
            if ((nameType == DefaultNameType.TYPE_NAME_FULL) && ((FileTypeUpdate.UpdateMode & UpdateType.NO_MODULE) == 0))
            {
                name = string.Format("{0}_{1}", moduleName, name);
            }

            return string.Format("{0}", name);
        }

        /// <summary>
        /// Chooses a builder by the variable's underlying type: simple types, bit fields and
        /// enumerations each get one. Any other type, or a tag that is not a Variable, returns
        /// null, which the drop handler skips without an error. The name follows the project's
        /// NameType, and DefaultFloat is copied from the project onto whatever was built.
        /// </summary>
        private Measurement CreateMeasurement(TreeListNode node)
        {
            object tag = node.Tag;
            Variable var = tag as Variable;
            Measurement measurement = null;
            if (var != null)
            {
                Ieee695.Type type = var.UnderlyingType;
                string name = GetFullName(node, this.project.NameType);
                SimpleType simpleType = type as SimpleType;
                if (simpleType != null)
                {
                    measurement = this.CreateMeasurement(name, simpleType, var.Address);
                }
                BitField bitFieldType = type as BitField;
                if (bitFieldType != null)
                {
                    measurement = this.CreateMeasurement(name, bitFieldType, var.Address, var.AddressStartBit, var.BitSize);
                }
                Enumeration enumeration = type as Enumeration;
                if (enumeration != null)
                {
                    measurement = this.CreateMeasurement(name, enumeration, var.Address);
                }
                if (measurement != null)
                {
                    measurement.DefaultFloat = this.project.DefaultFloat;
                }
            }
            return measurement;
        }


        /// <summary>
        /// Builds a measurement for a plain scalar. ConvertDataType throws for unsupported formats
        /// or sizes; the catch rethrows with the variable name appended, so the drop handler's
        /// error list shows which variable failed.
        /// </summary>
        private Measurement CreateMeasurement(string name, SimpleType simpleType,  int baseAddress)
        {
            try
            {
                
                // May add DEFAULT_CM to the project as a side effect, before the data type is
                // known to be supported.
                string convName = this.GetDefaultConversionMethodName();
                Measurement m = new Measurement(name, name, ConvertDataType(simpleType),
                    baseAddress, 0, this.project.GlobalOffsetAddress);
                if (m != null)
                {
                    if (convName != null)
                    {
                        m.Conversion = convName;
                    }
                    if (!string.IsNullOrEmpty(project.DefaultFormat))
                    {
                        m.Format = project.DefaultFormat;
                    }
                    // The mask comes from the data type alone, with no bit offset.
                    m.BitMask = FormFunction.GetBitMask(ConvertDataType(simpleType));
                }
                return m;
            }
            catch (Exception ex)
            {
                if (name != null)
                {
                    throw new InvalidOperationException(ex.Message + ": " + name);
                }
                else
                {
                    throw ex;
                }
            }
        }

        
        /// <summary>
        /// Builds a measurement for a bit field from its base type. TypeName layers are unwrapped
        /// until a type that is not an alias appears. A base that is not a SimpleType yields null,
        /// though the default conversion method may already have been created by then.
        /// </summary>
        private Measurement CreateMeasurement(string name, BitField bitFieldType, int baseAddress,int offSet, int size)
        {
            string convName = this.GetDefaultConversionMethodName();
            Ieee695.Type basetype = bitFieldType.BaseType;
            while ((basetype != null) && (basetype is TypeName))
            {
                basetype = ((TypeName)basetype).UnderlyingType;
            }
            if ((basetype == null) || !(basetype is SimpleType))
            {
                return null;
            }
            SimpleType simpleType = (SimpleType)basetype;
            try
            {
                Measurement m = new Measurement(name, name, ConvertDataType(simpleType), baseAddress, 0,this.project.GlobalOffsetAddress);
                if (m != null)
                {
                    if (convName != null)
                    {
                        m.Conversion = convName;
                    }
                    if (!string.IsNullOrEmpty(project.DefaultFormat))
                    {
                        m.Format = project.DefaultFormat;
                    }
                    // Mask and limits use the field's start bit and width, so only the field's
                    // bits are selected and the range fits the width, while the measurement's data
                    // type stays the whole base type.
                    m.BitMask = FormFunction.GetBitMask(ConvertDataType(simpleType), offSet, size);
                    m.LowerLimit = FormFunction.GetLowerLimit(ConvertDataType(simpleType), size);
                    m.UpperLimit = FormFunction.GetUpperLimit(ConvertDataType(simpleType), size);
                }
                return m;
            }
            catch (Exception ex)
            {
                if (name != null)
                {
                    throw new InvalidOperationException(ex.Message + ": " + name);
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the name of a conversion method for an enumeration, creating the verbal table
        /// and the method when they are missing. An enum without constants yields an empty string.
        /// An existing table is found by a KeyName equal to the enum name, and an existing method
        /// by a table-type conversion that references that table.
        /// </summary>
        private string GetDefaultEnumConversionMethodName(Enumeration enumeration)
        {
            string convName = "";
            if (enumeration.Constants.Count > 0)
            {
                bool exist = false;
                VerbalConversionTable convTable = null;
                Regex regex = new Regex(ProjectItemDictionary.sIdentifierRegex);
                foreach (VerbalConversionTable table in this.project.VerbalConversionTables)
                {
                    if ((table.KeyName != null) && (enumeration.Name != null)
                        && table.KeyName.Equals(enumeration.Name))
                    {
                        exist = true;
                        convTable = table;
                        break;
                    }
                }
                
                if (!exist)
                {
                    convTable = this.CreateVerbalConversionTable(enumeration);
                    if (convTable != null)
                    {
                        convTable.KeyName = enumeration.Name;
                        // A table name that is empty or not an identifier is replaced by
                        // "Enum_auto_Tb", and then a numeric suffix is tried until one is unused.
                        // Example: with "Enum_auto_Tb" and "Enum_auto_Tb1" taken, suffix 1 fails,
                        // suffix 2 succeeds and the table becomes "Enum_auto_Tb2".
                        if (string.IsNullOrEmpty(convTable.Name) || !regex.IsMatch(convTable.Name))
                        {
                            convTable.Name = "Enum_auto_Tb";
                        }
                        int  num = 1;
                        string suffix = "";
                        while(this.projectDictionary.ConvertTableNames.ContainsKey(convTable.Name+suffix))
                        {

                            suffix = num.ToString();
                            ++num;
                        }
                        convTable.Name += suffix;

                        // KeyName is null here only when the enumeration has no name, and such a
                        // table is flagged as manual.
                        if (convTable.KeyName == null)
                        {
                            convTable.ManualFlag = true;
                        } 
                        // Registered in both the dictionary and the project list, so later suffix
                        // searches and KeyName lookups find it.
                        this.projectDictionary.ConvertTableNames.Add(convTable.Name, convTable);
                        this.project.VerbalConversionTables.Add(convTable);
                        this.verbalConversionTablesGridView.RefreshData();
                    }
                }

                exist = false;
                ConversionMethod convMethod = null;

                foreach (ConversionMethod method in this.project.ConversionMethods)
                {
                    // Any table-based conversion type counts, so a TAB_INTP or TAB_NOINTP method
                    // that already points at the table is reused instead of adding a TAB_VERB one.
                    if (method.ConversionType == ConversionType.TAB_VERB || method.ConversionType == ConversionType.TAB_INTP || method.ConversionType == ConversionType.TAB_NOINTP)
                    {
                        if (!string.IsNullOrEmpty(method.ConversionTable) && method.ConversionTable.Equals(convTable.Name))
                        {
                            exist = true;
                            convMethod = method;
                            break;
                        }
                    }
                }

                if (!exist)
                {
                    
                    convMethod = new ConversionMethod();
                    if (convMethod != null)
                    {
                        convMethod.ConversionType = ConversionType.TAB_VERB;
                        convMethod.ConversionTable = convTable.Name;
                        convMethod.Unit = "";
                        // The name of the freshly constructed method decides the fallback: empty
                        // or not an identifier gives "Enum_auto_CM", otherwise the table name plus
                        // "_CM". The same suffix search then keeps it unique in
                        // ConvertMethodNames.
                        if (string.IsNullOrEmpty(convMethod.Name) || !regex.IsMatch(convMethod.Name))
                        {
                            convMethod.Name = "Enum_auto_CM";
                        }
                        else
                        {
                            convMethod.Name = convTable.Name + "_CM";
                        }
                        int num = 1;
                        string suffix = "";
                        while (this.projectDictionary.ConvertMethodNames.ContainsKey(convMethod.Name+suffix))
                        {
                            suffix = num.ToString();
                            ++num;
                        }
                        convMethod.Name+= suffix;
                        this.projectDictionary.ConvertMethodNames.Add(convMethod.Name, convMethod);
                        this.project.ConversionMethods.Add(convMethod);
                        this.conversionMethodsGridView.RefreshData();
                    }
                }
                convName = convMethod.Name;
            }
            return convName;
        }
        /// <summary>
        /// Makes sure a default record layout of the given kind exists for every DataType value
        /// from UBYTE through FLOAT64_IEEE.
        /// </summary>
        public void InitDefaultLayOut(int LayoutType)
        {
            // Walks the numeric range of DataType from UBYTE to FLOAT64_IEEE, so every enum value
            // in that range gets a layout; layouts that already exist are reused, not duplicated.
            for (int datatypei = (int)DataType.UBYTE; datatypei <= (int)DataType.FLOAT64_IEEE; datatypei++) 
            {
                this.GetDefaultLayoutName((DataType)datatypei, LayoutType,this.project.DefaultIndexMode);
            }
        }
        /// <summary>
        /// Returns the name of a record layout whose function-value element (LayoutType 0) or X
        /// axis-point element (any other value) has the given data type, creating one if none
        /// exists. Matching looks only at the data type, so an existing layout is reused even if
        /// its index mode differs.
        /// </summary>
        private string GetDefaultLayoutName(DataType datatype,int LayoutType, IndexMode indexMode) //LayoutType --0:fnc value  1:axis point
        {
            bool exist = false;
            RecordLayout layout = null;
            string layoutName = datatype.ToString();
            if (!string.IsNullOrEmpty(layoutName))
            {
                foreach (RecordLayout item in project.RecordLayouts)
                {
                    // For LayoutType 0 the continue skips the axis-point test, so only
                    // FunctionValues can match; for other types only AxisPointsX is checked.
                    if (LayoutType == 0)
                    {
                        if (item == null || item.FunctionValues == null || item.FunctionValues.DataType != datatype)
                        {
                            continue;
                        }
                        exist = true;
                        layout = item;
                        break;
                    }
                    if (item != null && item.AxisPointsX != null && item.AxisPointsX.DataType == datatype)
                    {
                        exist = true;
                        layout = item;
                        break;
                    } 
                }
                
                if (!exist)
                {
                    layout = new RecordLayout();
                    if (layout != null)
                    {
                        layout.KeyName = layoutName;

                        if (LayoutType == 0)
                        {
                            // Example: UBYTE gives "__UBYTE_S" for function values and
                            // "SSV__UBYTE_S" for axis points, with KeyName "UBYTE".
                            layout.Name = "__" + layoutName + "_S";
                        }
                        else
                        {
                            layout.Name = "SSV__" + layoutName + "_S";
                        }
                        // Digits are appended cumulatively: if "__UBYTE_S" is taken the next try
                        // is "__UBYTE_S1", and if that is taken too, "__UBYTE_S12".
                        int i = 1;
                        for (; projectDictionary.LayoutNames.ContainsKey(layout.Name); i++)
                        {
                            layout.Name = layout.Name + i.ToString();
                        }

                        // Each new layout has a single element at position 1 with direct
                        // addressing; function values use the given index mode and axis points use
                        // increasing index order.
                        if (LayoutType == 0)
                        {
                            layout.FunctionValues = new FunctionValuesRecordLayoutElement();
                            layout.FunctionValues.DataType = datatype;
                            layout.FunctionValues.Position = 1;
                            layout.FunctionValues.IndexMode = indexMode;
                            layout.FunctionValues.AddressType = AddressType.DIRECT;
                        }
                        else
                        {
                            layout.AxisPointsX = new AxisPointsXyzRecordLayoutElement();
                            layout.AxisPointsX.DataType = datatype;
                            layout.AxisPointsX.Position = 1;
                            layout.AxisPointsX.IndexOrder = IndexOrder.INDEX_INCR;
                            layout.AxisPointsX.AddressType = AddressType.DIRECT;
                        }
                        
                        projectDictionary.LayoutNames.Add(layout.Name, layout);
                        project.RecordLayouts.Add(layout);
                        this.recordLayoutsGridView.RefreshData();
                    }

                }
            }
            if (layout != null)
            {
                return layout.Name;
            }
            return null;
        }

        /// <summary>
        /// Returns the project's default conversion method name, creating the method when that name
        /// is not yet registered. An unset name is first written to the project itself as
        /// "DEFAULT_CM". A registered name is returned without checking what the method contains.
        /// </summary>
        private string GetDefaultConversionMethodName()
        {
            if (string.IsNullOrEmpty(this.project.DefaultConversionMethodName))
            {
                this.project.DefaultConversionMethodName = "DEFAULT_CM";
            }
            ConversionMethod method = null;
            if (this.projectDictionary.ConvertMethodNames.ContainsKey(this.project.DefaultConversionMethodName))
            {
                return this.project.DefaultConversionMethodName;
            }
            method = new ConversionMethod();
            if (method != null)
            {
                // RAT_FUNC with these coefficients makes (A·x² + B·x + C)/(D·x² + E·x + F) reduce
                // to x/1, an identity conversion, so raw and physical values are equal.
                method.ConversionType = ConversionType.RAT_FUNC;
                method.CoefficientA = 0;
                method.CoefficientB = 1;
                method.CoefficientC = 0;
                method.CoefficientD = 0;
                method.CoefficientE = 0;
                method.CoefficientF = 1;
                method.Format = "%6.2";
                method.Name = this.project.DefaultConversionMethodName;

                this.projectDictionary.ConvertMethodNames.Add(method.Name, method);
                this.project.ConversionMethods.Add(method);
                this.conversionMethodsGridView.RefreshData();

            }
            return method.Name;
        }

        /// <summary>
        /// Builds a measurement for an enumeration whose constants are translated through a verbal
        /// conversion table. A null or empty enumeration yields null. The data type comes from the
        /// project's DefaultDatatype rather than from the enum's own size, and the bit mask follows
        /// that type.
        /// </summary>
        private Measurement CreateMeasurement(string name, Enumeration enumeration, int baseAddress)
        {
            Measurement measurement = null;
            if (enumeration == null)
            {
                return measurement;
            }

            if (enumeration.Constants.Count > 0)
            {
                string convName = this.GetDefaultEnumConversionMethodName(enumeration);
                measurement = new Measurement(name, name, this.project.DefaultDatatype, baseAddress, 0,this.project.GlobalOffsetAddress);
                if (!string.IsNullOrEmpty(convName))
                {
                    measurement.Conversion = convName;
                }
                if (!string.IsNullOrEmpty(project.DefaultFormat))
                {
                    measurement.Format = project.DefaultFormat;
                }
                measurement.BitMask = FormFunction.GetBitMask(this.project.DefaultDatatype);
            }
            return measurement;
        }


        /// <summary>
        /// Finds the smallest and largest constant value in one pass. The enumeration needs at
        /// least one constant, because index 0 seeds both limits. Example: values 3, -1, 7 give
        /// lower -1 and upper 7; a new minimum cannot also be a new maximum, so skipping the second
        /// test changes nothing.
        /// </summary>
        private static void GetEnumerationLimits(Enumeration enumeration, out int lowerLimit, out int upperLimit)
        {
            lowerLimit = enumeration.Constants[0].Value;
            upperLimit = lowerLimit;
            for (int i = 1; i < enumeration.Constants.Count; i++)
            {
                int candidate = enumeration.Constants[i].Value;
                if (candidate < lowerLimit)
                {
                    lowerLimit = candidate;
                    continue;
                }
                else if (candidate > upperLimit)
                {
                    upperLimit = candidate;
                }
            }
        }

        /// <summary>
        /// Builds a mask of size one-bits shifted to the field's offset within one base unit; base
        /// sizes other than 8, 16 or 32 bits throw. Example: size 3, offset 10 and an 8-bit base
        /// give 0b111 &lt;&lt; 2 = 0x1C.
        /// </summary>
        private static int GetBitMask(SimpleType baseSimpleType, int offset, int size)
        {
            if ((baseSimpleType.Size != 8) && (baseSimpleType.Size != 16) && (baseSimpleType.Size != 32))
            {
                throw new InvalidOperationException();
            }
            return (((1 << size) - 1) << (offset % baseSimpleType.Size));
        }

        /// <summary>
        /// Maps an integer or floating-point simple type to an ASAP2 data type by bit size and
        /// sign, with 16-bit floats mapped to FLOAT32_IEEE as well. Any other size or format throws
        /// an InvalidOperationException whose message the measurement builders extend with the
        /// variable name.
        /// </summary>
        private static DataType ConvertDataType(SimpleType simpleType)
        {
            DataType dataType;
            switch (simpleType.Format)
            {
                case Format.Integer:
                    switch (simpleType.Size)
                    {
                        case 8:
                            dataType = simpleType.Signed ? DataType.SBYTE : DataType.UBYTE;
                            break;
                        case 16:
                            dataType = simpleType.Signed ? DataType.SWORD : DataType.UWORD;
                            break;
                        case 32:
                            dataType = simpleType.Signed ? DataType.SLONG : DataType.ULONG;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Unsupported integer data size ({0} bits)", simpleType.Size));
                    }
                    break;
                case Format.FloatingPoint:
                    switch (simpleType.Size)
                    {
                        case 16:
                        case 32:
                            dataType = DataType.FLOAT32_IEEE;
                            break;
                        case 64:
                            dataType = DataType.FLOAT64_IEEE;
                            break;
                       
                        default:
                            throw new InvalidOperationException(string.Format("Unsupported float data size ({0} bits)", simpleType.Size));
                    }
                    break;
                
                default:
                    throw new InvalidOperationException(string.Format("Unsupported data type ({0})", simpleType.Format));
            }
            return dataType;
        }

        private static DataType ConvertDataType(Enumeration enumeration)
        {
            // Maps the enumeration's Size to a signed type: 1 to SBYTE, 2 to SWORD and 4 to SLONG,
            // with 0 treated like 2. Any other size throws, naming the size and the enum.
            switch (enumeration.Size)
            {
                case 0:
                    return DataType.SWORD;
                case 1:
                    return DataType.SBYTE;
                case 2:
                    return DataType.SWORD;
                case 4:
                    return DataType.SLONG;
                default:
                    throw new InvalidOperationException(string.Format("Unsupported size ({0}) for enumeration type ({1}).", enumeration.Size, enumeration.Name));
            }
        }

        private void ShowError(Exception error, string context)
        {
            MessageBox.Show(error.Message, context, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Comparer used to re-sort the conversion method list after a new method is added.
        /// </summary>
        private static ConversionMethodComparer CconversionSort() 
        {
            return new ConversionMethodComparer();
        }

        /// <summary>
        /// Opens the dialog for a hand-made measurement preset with the default conversion method,
        /// the project's default format and a UBYTE bit mask. If the default conversion method had
        /// to be created, it stays in the project even when the dialog is cancelled.
        /// </summary>
        public void CreateNewMeasurement()
        {
            Measurement newMeasurement = new Measurement();
            newMeasurement.ManualFlag = true;
            string convName = this.GetDefaultConversionMethodName();
            if (convName != null && newMeasurement != null)
            {
                newMeasurement.Conversion = convName;
            }
            if (!string.IsNullOrEmpty(project.DefaultFormat))
            {
                newMeasurement.Format = project.DefaultFormat;
            }
            newMeasurement.BitMask = FormFunction.GetBitMask(DataType.UBYTE);
            MeasurementPropertiesForm form = new MeasurementPropertiesForm(newMeasurement, "Create New Measurement", this.project.ConversionMethods, this.projectDictionary.McdNames, ProjectForm.asap2ReservedWords, this.project.GlobalOffsetAddress, this.project.InterfaceDatas);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // On OK the item is registered in the dictionary, added to the project and its tab
                // brought to the front, and the project is marked changed; the other Create...
                // methods end the same way.
                this.projectDictionary.UpdateMeasurementState(newMeasurement);
                this.project.Measurements.Add(newMeasurement);
                this.tabControl.SelectedTabPage = this.measurementsTabPage;
                this.measurementsGridView.RefreshData();
                this.project.Changed = true;
            }
        }

        /// <summary>
        /// Opens the dialog for a hand-made characteristic with zeroed addresses, the default
        /// conversion method and the UBYTE function-value layout as its deposit.
        /// </summary>
        public void CreateNewCharacteristic(CharacteristicType characteristicType)
        {
            Characteristic newCharacteristic = new Characteristic(characteristicType);
            newCharacteristic.ManualFlag = true;
            if (newCharacteristic != null)
            {
                newCharacteristic.Address = 0;
                newCharacteristic.IndividualOffsetAddress = 0;
                newCharacteristic.BaseAddress = 0;
                string convName = this.GetDefaultConversionMethodName();
                if (convName != null)
                {
                    newCharacteristic.Conversion = convName;
                }

                string layoutName = this.GetDefaultLayoutName(DataType.UBYTE, 0, this.project.DefaultIndexMode);
                if (convName != null)
                {
                    newCharacteristic.Deposit = layoutName;
                }
                if (!string.IsNullOrEmpty(project.DefaultFormat))
                {
                    newCharacteristic.Format = project.DefaultFormat;
                }
                newCharacteristic.BitMask = FormFunction.GetBitMask(DataType.UBYTE);
                // Makes sure a function-value layout exists for every data type before the dialog
                // opens, so its layout list can offer one per type; these layouts remain even if
                // the dialog is cancelled.
                this.InitDefaultLayOut(0);
                CharacteristicPropertiesForm form = new CharacteristicPropertiesForm(newCharacteristic, "Create New Characteristic", this.project.RecordLayouts, this.project.ConversionMethods, this.project.Measurements, this.project.AxisPoints, this.projectDictionary.McdNames, ProjectForm.asap2ReservedWords, this.project.GlobalOffsetAddress, this.project.InterfaceDatas);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.projectDictionary.UpdateCharacteristicState(newCharacteristic);
                    this.project.Characteristics.Add(newCharacteristic);
                    this.tabControl.SelectedTabPage = this.characteristicsTabPage;
                    this.characteristicsGridView.RefreshData();
                    this.project.Changed = true;
                }
            }
        }

        /// <summary>
        /// Works like CreateNewCharacteristic but for axis points: the deposit is the UBYTE
        /// axis-point layout (LayoutType 1), and InitDefaultLayOut(1) adds axis-point layouts for
        /// all data types before the dialog opens.
        /// </summary>
        public void CreateNewAxis()
        {
            AxisPoints newAxisPoints = new AxisPoints();
            newAxisPoints.ManualFlag = true;
            if (newAxisPoints != null)
            {
                string convName = this.GetDefaultConversionMethodName();
                if (convName != null)
                {
                    newAxisPoints.Conversion = convName;
                }

                string layoutName = this.GetDefaultLayoutName(DataType.UBYTE, 1, this.project.DefaultIndexMode);
                if (layoutName != null)
                {
                    newAxisPoints.Deposit = layoutName;
                }
                if (!string.IsNullOrEmpty(project.DefaultFormat))
                {
                    newAxisPoints.Format = project.DefaultFormat;
                }
            }

            InitDefaultLayOut(1);
            AxisPointsPropertiesForm form = new AxisPointsPropertiesForm(newAxisPoints, "Create New Axis", this.project.Measurements, this.project.RecordLayouts, this.project.ConversionMethods, this.projectDictionary.McdNames, ProjectForm.asap2ReservedWords, this.project.GlobalOffsetAddress, this.project.InterfaceDatas);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.projectDictionary.UpdateAxisPointsState(newAxisPoints);
                this.project.AxisPoints.Add(newAxisPoints);
                this.tabControl.SelectedTabPage = this.axisptsTabPage;
                this.axesGridView.RefreshData();
                this.project.Changed = true;
            }
        }

        public void CreateNewRecordLayout()
        {
            // Starts from an empty layout; nothing is added to the project unless the dialog
            // returns OK.
            RecordLayout newRecordLayout = new RecordLayout();
            RecordLayoutPropertiesForm form = new RecordLayoutPropertiesForm(newRecordLayout, "Create New Record Layout", this.projectDictionary.LayoutNames, ProjectForm.asap2ReservedWords);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.projectDictionary.UpdateRecordLayoutState(newRecordLayout);
                this.project.RecordLayouts.Add(newRecordLayout);
                this.tabControl.SelectedTabPage = this.recordLayoutsTabPage;
                this.recordLayoutsGridView.RefreshData();
                this.project.Changed = true;
            }
        }

        public void CreateNewConversionMethod()
        {
            ConversionMethod newConversionMethod = new ConversionMethod();
            ConversionMethodPropertiesForm form = new ConversionMethodPropertiesForm(newConversionMethod, "Create New Conversion Method", this.project.VerbalConversionTables, this.projectDictionary.ConvertMethodNames, ProjectForm.asap2ReservedWords);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.projectDictionary.UpdateConversionMethodState(newConversionMethod);
                this.project.ConversionMethods.Add(newConversionMethod);
                // The list is re-sorted with ConversionMethodComparer after each addition, so the
                // grid shows methods in that order rather than in creation order.
                this.project.ConversionMethods.Sort(CconversionSort());
                this.tabControl.SelectedTabPage = this.conversionMethodsTabPage;
                this.conversionMethodsGridView.RefreshData();
                this.project.Changed = true;
            }
        }

        public void CreateNewGroup()
        {
            // Only one group can be edited at a time, so while the group panel is visible a
            // message is shown instead. Otherwise the new-group flag, the cleared edit target and
            // a fresh Group are set before ShowGroupPanel runs.
            if (this.groupDockPanel.Visibility != DockVisibility.Visible)
            {
                this.bNewGroup = true;
                this.editGroup = null;
                this.currentGroup = new Group();
                ShowGroupPanel();
            }
            else
            {
                MessageBox.Show("Please close the current group first");
            }
        }

        public void CreateNewVerbalConversionTable()
        {
            VerbalConversionTable newTable = new VerbalConversionTable();
            // A new verbal table is flagged manual, unlike the tables created for enums, which
            // carry the enum name as their KeyName.
            newTable.ManualFlag = true;
            VerbalConversionTableForm form = new VerbalConversionTableForm(newTable, "Create New Conversion Table", this.projectDictionary.ConvertTableNames, ProjectForm.asap2ReservedWords);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.projectDictionary.UpdateConversionTableState(newTable);
                this.project.VerbalConversionTables.Add(newTable);
                this.tabControl.SelectedTabPage = this.verbalConversionTablesTabPage;
                this.verbalConversionTablesGridView.RefreshData();
                this.project.Changed = true;
            }
        }

        public void EditGenerationProperties()
        {
            ProjectSettingForm form = new ProjectSettingForm(this.project, ProjectForm.asap2ReservedWords, this.project.Events);
            // After OK the dictionary recomputes all A2L addresses, and the three address-bearing
            // grids are refreshed so they show the new values.
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.project.Changed = true;
                this.projectDictionary.UpdateAllA2lAddress();
                this.measurementsGridControl.RefreshDataSource();
                this.characteristicsGridControl.RefreshDataSource();
                this.axesGridControl.RefreshDataSource();
            }
        }

        private void measurementsGridView_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking opens the properties editor for the measurements currently selected
            // in the grid.
            this.EditProperties(this.GetSelectedObjects<Measurement>(this.measurementsGridView));
        }
    }
}
