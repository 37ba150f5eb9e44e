/*
 * Turns IEEE-695 symbol-tree nodes into ASAP2 calibration objects and keeps the form's grids and
 * symbol tree in step with them. The builders read the Variable in a node's Tag and climb through
 * enclosing arrays to choose a scalar, one-level or two-level item. They prefix its name with
 * parent and module names and fill the rest from the shared project defaults; for array items the
 * ref node moves up one level per folded array. Measurements and value characteristics convert
 * into each other. Grid helpers map row handles to data-source items, key-name helpers resolve
 * "|"-separated keys through project.Symbols, and the refresh methods copy Included states into
 * node images.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Collections;
using System.Xml.Serialization;
using System.Reflection;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ASAP2Generator;
using ASAP2Generator.Ieee695;
using DataType = ASAP2Generator.DataType;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ASAP2Generator
{
    public partial class ProjectForm : DevExpress.XtraEditors.XtraForm, GarraLix.Documents.IDocumentForm
    {
        #region Calibration Management




        /// <summary>
        /// Builds a measurement that mirrors a characteristic. Name, address, BaseAddress,
        /// IndividualOffsetAddress, data type, flags, default float and limits are copied. The bit
        /// mask is recomputed from the data type alone through FormFunction.GetBitMask rather than
        /// taken from characteristic.BitMask.
        /// </summary>
        private Measurement CreateMeasurement(Characteristic characteristic)
        {
            // A null input gives a null result, so callers must check the return before using it.
            if (characteristic == null)
            {
                return null;
            }

            //create measurement and specify name and properties
            Measurement measurement = new Measurement();
            measurement.Name = characteristic.Name;
            measurement.Address = characteristic.Address;
            measurement.BaseAddress = characteristic.BaseAddress;
            measurement.IndividualOffsetAddress = characteristic.IndividualOffsetAddress;
            measurement.DataType = characteristic.DataType;
            measurement.ManualFlag = characteristic.ManualFlag;
            measurement.InGroup = characteristic.InGroup;
            measurement.DefaultFloat = characteristic.DefaultFloat;

            // Here and for Conversion and Format below, a string is copied only when non-empty, so
            // a null or empty source value leaves whatever the new Measurement already holds
            // instead of overwriting it.
            if (!String.IsNullOrEmpty(characteristic.OriginalName))
                measurement.OriginalName = characteristic.OriginalName;
            if (!String.IsNullOrEmpty(characteristic.KeyName))
                measurement.KeyName = characteristic.KeyName;

            // bit mask
            measurement.BitMask = FormFunction.GetBitMask(characteristic.DataType);

            //set conversion method
            if (!String.IsNullOrEmpty(characteristic.Conversion))
                measurement.Conversion = characteristic.Conversion;

            //set format
            if (!String.IsNullOrEmpty(characteristic.Format))
                measurement.Format = characteristic.Format;

            // lower limit and upper limit
            measurement.LowerLimit = characteristic.LowerLimit;
            measurement.UpperLimit = characteristic.UpperLimit;

            return measurement;
        }

        /// <summary>
        /// The reverse of CreateMeasurement: builds a scalar VALUE characteristic from a
        /// measurement. The record layout comes from the project default for the data type, and the
        /// extended limits are seeded with the plain limits. BaseAddress and
        /// IndividualOffsetAddress are not set here, so they stay as the new object has them.
        /// </summary>
        private Characteristic CreateCharacteristic(Measurement measurement)
        {
            string defaultRecordLayoutName = null;

            if (measurement == null)
            {
                return null;
            }

            //create characteristic and specify name and properties
            Characteristic characteristic = new Characteristic();
            characteristic.Name = measurement.Name;
            characteristic.Address = measurement.Address;
            characteristic.DataType = measurement.DataType;
            characteristic.ManualFlag = measurement.ManualFlag;
            characteristic.InGroup = measurement.InGroup;
            // A measurement carries no array shape, so the result is always a single VALUE, and
            // MaxDiff is fixed at 0 rather than taken from the measurement.
            characteristic.MaxDiff = 0;
            characteristic.Type = CharacteristicType.VALUE;
            characteristic.DefaultFloat = measurement.DefaultFloat;

            if (!String.IsNullOrEmpty(measurement.OriginalName))
                characteristic.OriginalName = measurement.OriginalName;
            if (!String.IsNullOrEmpty(measurement.KeyName))
                characteristic.KeyName = measurement.KeyName;
            if (!String.IsNullOrEmpty(measurement.Conversion))
                characteristic.Conversion = measurement.Conversion;

            //Layout
            defaultRecordLayoutName = GetDefaultLayoutName(measurement.DataType, 0, project.DefaultIndexMode);
            // GetDefaultLayoutName is asked for a layout of this data type with 0 as its second
            // argument, the same value the symbol-based characteristic builder passes. When it
            // returns null, Deposit keeps its initial value.
            if (defaultRecordLayoutName != null)
                characteristic.Deposit = defaultRecordLayoutName;

            //Format
            if (!String.IsNullOrEmpty(measurement.Format))
                characteristic.Format = measurement.Format;

            // bit mask
            characteristic.BitMask = FormFunction.GetBitMask(measurement.DataType);

            // lower limit and upper limit
            characteristic.LowerLimit = measurement.LowerLimit;
            characteristic.UpperLimit = measurement.UpperLimit;
            // The extended range starts equal to the normal range, so limits of 0 and 255 give
            // extended limits of 0 and 255.
            characteristic.ExtendedLowerLimit = characteristic.LowerLimit;
            characteristic.ExtendedUpperLimit = characteristic.UpperLimit;

            return characteristic;
        }


        /// <summary>
        /// Builds the characteristic for one symbol-tree node whose Tag holds an IEEE-695 variable,
        /// using SelectedVariables to decide how far up an enclosing array reaches. Non-array
        /// variables become VALUE items from simple, bit-field or non-empty enumeration types.
        /// Array elements become VALUE, CURVE or MAP depending on how many array levels are folded
        /// in, and leafNode is moved up one node per folded level. Null means the node yields no
        /// characteristic, for example an unsupported type or an array element other than the
        /// first.
        /// </summary>
        private Characteristic CreateCharacteristic(List<ASAP2Generator.Ieee695.Variable> SelectedVariables, ref TreeListNode leafNode)
        {
            // The node's Tag is read as a Variable and dereferenced without a null check, so
            // callers must only pass nodes that carry a Variable.
            object tag = leafNode.Tag;

            ASAP2Generator.Ieee695.Variable ieeeVariable = tag as ASAP2Generator.Ieee695.Variable;
            ASAP2Generator.Ieee695.Type ieeeType = ieeeVariable.Type;

            string fullName = null;

            // highBound and yPointCount hold the element counts of the nearest enclosing array and
            // of the one above it. They stay 0 for scalars and are passed to every Characteristic
            // constructor call below.
            int highBound = 0;
            int yPointCount = 0;

            Characteristic defaultCharacteristic = null;

            string defaultConversionMethodName = null;
            string defaultRecordLayoutName = null;



            // Any failure inside is rethrown by the catch below, with the variable's full name
            // appended once that name is known.
            try
            {
                //create characteristic and set Name,Address

                if (ieeeVariable.ArrayInformation == null)
                {
                    //ASAP2Name + variable name
                    fullName = GetFullName(leafNode, project.NameType);

                    //set data type and Conversion, Deposit
                    if (ieeeType is ASAP2Generator.Ieee695.SimpleType)
                    {

                        DataType types = ConvertDataType(ieeeType as ASAP2Generator.Ieee695.SimpleType);

                        // Outside arrays, highBound and yPointCount are still 0, so this is always a
                        // scalar VALUE.
                        defaultCharacteristic = new Characteristic(fullName, fullName, CharacteristicType.VALUE, types, ieeeVariable.Address,
                            0, project.GlobalOffsetAddress, highBound, yPointCount);


                        // conversion method
                        defaultConversionMethodName = GetDefaultConversionMethodName();
                        // Conversion and layout are assigned only when a default name exists;
                        // otherwise the properties keep the values the constructor gave them.
                        if (defaultConversionMethodName != null && defaultCharacteristic != null)
                            defaultCharacteristic.Conversion = defaultConversionMethodName;

                        // record layout
                        defaultRecordLayoutName = GetDefaultLayoutName(types, 0, project.DefaultIndexMode);
                        if (defaultRecordLayoutName != null && defaultCharacteristic != null)
                            defaultCharacteristic.Deposit = defaultRecordLayoutName;

                        // format
                        if (!String.IsNullOrEmpty(project.DefaultFormat))
                            defaultCharacteristic.Format = project.DefaultFormat;

                        // bit mask
                        defaultCharacteristic.BitMask = FormFunction.GetBitMask(types);

                        // default float
                        defaultCharacteristic.DefaultFloat = project.DefaultFloat;

                        return defaultCharacteristic;
                    }

                    // A bit field is typed from its underlying simple type, then narrowed by start
                    // bit and bit size for its mask and limits.
                    if (ieeeType is ASAP2Generator.Ieee695.BitField)
                    {
                        ASAP2Generator.Ieee695.Type type = (ieeeType as ASAP2Generator.Ieee695.BitField).BaseType;
                        // TypeName wrappers are peeled off until a concrete type remains. A chain
                        // that ends in null, or in anything other than a SimpleType, yields no
                        // characteristic.
                        while (type is TypeName)
                            type = (type as TypeName).UnderlyingType;
                        if (type == null)
                            return null;
                        if (!(type is ASAP2Generator.Ieee695.SimpleType))
                            return null;

                        DataType types = ConvertDataType(type as ASAP2Generator.Ieee695.SimpleType);

                        // Unlike the plain simple-type case, the mask and both limits set below
                        // depend on ieeeVariable.AddressStartBit and BitSize. A field's mask and
                        // range therefore come from its position and width, not from the whole
                        // base type.
                        defaultCharacteristic = new Characteristic(fullName, fullName, CharacteristicType.VALUE, types, ieeeVariable.Address,
                            0, project.GlobalOffsetAddress, highBound, yPointCount);


                        // conversion method
                        defaultConversionMethodName = GetDefaultConversionMethodName();
                        if (defaultConversionMethodName != null && defaultCharacteristic != null)
                            defaultCharacteristic.Conversion = defaultConversionMethodName;

                        // record layout
                        defaultRecordLayoutName = GetDefaultLayoutName(types, 0, project.DefaultIndexMode);
                        if (defaultRecordLayoutName != null && defaultCharacteristic != null)
                            defaultCharacteristic.Deposit = defaultRecordLayoutName;

                        // format
                        if (!String.IsNullOrEmpty(project.DefaultFormat))
                            defaultCharacteristic.Format = project.DefaultFormat;

                        // default float
                        defaultCharacteristic.DefaultFloat = project.DefaultFloat;

                        // bit mask
                        defaultCharacteristic.BitMask = FormFunction.GetBitMask(types, ieeeVariable.AddressStartBit, ieeeVariable.BitSize);

                        // lower limit and upper limit
                        defaultCharacteristic.LowerLimit = FormFunction.GetLowerLimit(types, ieeeVariable.BitSize);
                        defaultCharacteristic.UpperLimit = FormFunction.GetUpperLimit(types, ieeeVariable.BitSize);
                        // The extended range is seeded from the bit-size limits just computed, so
                        // both ranges are identical on creation.
                        defaultCharacteristic.ExtendedLowerLimit = defaultCharacteristic.LowerLimit;
                        defaultCharacteristic.ExtendedUpperLimit = defaultCharacteristic.UpperLimit;

                        return defaultCharacteristic;
                    }



                    // An enumeration is stored with project.DefaultDatatype rather than a type
                    // read from the symbol. Its conversion comes from
                    // GetDefaultEnumConversionMethodName, and no Format or limits are set on this
                    // path.
                    if (ieeeType is ASAP2Generator.Ieee695.Enumeration)
                    {
                        if ((ieeeType as ASAP2Generator.Ieee695.Enumeration).Constants.Count > 0)
                        {
                            DataType types = project.DefaultDatatype;

                            defaultConversionMethodName = GetDefaultEnumConversionMethodName(ieeeType as ASAP2Generator.Ieee695.Enumeration);

                            // create characteristic
                            defaultCharacteristic = new Characteristic(fullName, fullName, CharacteristicType.VALUE, types, ieeeVariable.Address,
                                0, project.GlobalOffsetAddress, highBound, yPointCount);

                            if (defaultConversionMethodName != null && defaultCharacteristic != null)
                                defaultCharacteristic.Conversion = defaultConversionMethodName;

                            defaultRecordLayoutName = GetDefaultLayoutName(types, 0, project.DefaultIndexMode);
                            if (defaultRecordLayoutName != null && defaultCharacteristic != null)
                                defaultCharacteristic.Deposit = defaultRecordLayoutName;

                            // bit mask
                            defaultCharacteristic.BitMask = FormFunction.GetBitMask(types);

                            // default float
                            defaultCharacteristic.DefaultFloat = project.DefaultFloat;

                        }

                        // With no constants, the block above is skipped and defaultCharacteristic
                        // is still null, so an empty enumeration yields no characteristic.
                        return defaultCharacteristic;
                    }

                }
                else
                {

                    // On the array path the variable has ArrayInformation, and the walk below
                    // counts how many enclosing CArray variables to fold into one item.
                    int arrayNum = 0;
                    string arrayName = null;
                    Variable currentVariable = null;


                    fullName = GetFullName(leafNode, project.NameType);

                    //calculating the dimetion of array. It is regarded to 2 dimension atost.
                    //Considering the check of selected arrays

                    bool arraySelectFlag = true;

                    // A variable that is itself selected becomes a scalar VALUE even when it sits
                    // inside an array. arrayNum, highBound and yPointCount all stay 0.
                    if (SelectedVariables.Contains(ieeeVariable))
                    {
                        arrayNum = 0;
                        // The item name built after the walk then starts from this variable's own
                        // name.
                        currentVariable = ieeeVariable;
                    }
                    else
                    {
                        // Otherwise the walk climbs the parent chain. precVariable is the child
                        // the walk just came from and is used to check that it is the first child
                        // of each array.
                        Variable ancestorsVariable = ieeeVariable.ParentVarialbe;
                        Variable precVariable = ieeeVariable;

                        // The walk stops at the root or at the first ancestor that is not an array
                        // variable.
                        while (ancestorsVariable != null && ancestorsVariable.ArrayInformation != null && ancestorsVariable.Type is CArray)
                        {

                            arrayNum++;

                            // For the nearest enclosing array, HighBound plus one gives the
                            // element count: HighBound 9 means indexes 0 to 9, so highBound
                            // becomes 10, and the item is named after that array.
                            if (arrayNum == 1)
                            {
                                highBound = (ancestorsVariable.Type as CArray).HighBound + 1;
                                currentVariable = ancestorsVariable;
                            }
                            if (arrayNum == 2)
                            {
                                // The second array level passes the outer element count to the
                                // constructor through yPointCount. An outer array with HighBound 3
                                // gives yPointCount 4, while highBound holds the inner count.
                                yPointCount = (ancestorsVariable.Type as CArray).HighBound + 1;
                                currentVariable = ancestorsVariable;
                            }
                            // A third enclosing array level is not supported, so the node yields
                            // no characteristic.
                            if (arrayNum >= 3) return null;

                            // Only the path through each array's first child is accepted. For
                            // a[0][1] the check fails at a[0], whose first child is a[0][0]; for
                            // a[1][0] it fails at a. So each array produces one item, built from
                            // its first element and that element's Address.
                            if (ancestorsVariable.childVariables[0] != precVariable)
                            {
                                arraySelectFlag = false;
                                break;
                            }

                            // A selected ancestor ends the walk after it has been counted. If the
                            // inner array of a two-level array is selected, its first element
                            // becomes a CURVE of that inner array rather than a MAP.
                            if (SelectedVariables.Contains(ancestorsVariable))
                            {
                                break;
                            }
                            else
                            {
                                precVariable = ancestorsVariable;
                            }

                            ancestorsVariable = ancestorsVariable.ParentVarialbe;
                        }
                    }



                    // Elements other than the first, at any array level, end here with null.
                    if (!arraySelectFlag) return null;


                    // The item name is built from currentVariable upward: its own name, then each
                    // parent's name, then the module's ASAP2Name, all joined with underscores. A
                    // module-level array a in module M becomes M_a, and an array a inside variable
                    // s becomes M_s_a.
                    arrayName = currentVariable.Name;
                    string moduleName = currentVariable.Module.ASAP2Name;

                    currentVariable = currentVariable.ParentVarialbe;




                    if (currentVariable == null) //current is module variable
                    {
                        arrayName = String.Format("{0}_{1}", moduleName, arrayName);
                    }
                    else
                    {
                        while (currentVariable != null)
                        {
                            // A parent array with non-empty associationInfo contributes its
                            // AliasName instead and ends the prefixing, so no higher parent and no
                            // module name is added. An alias X above s_a gives X_s_a.
                            if (currentVariable.ArrayInformation != null && (!string.IsNullOrEmpty(currentVariable.ArrayInformation.associationInfo)))
                            {
                                arrayName = String.Format("{0}_{1}", currentVariable.AliasName, arrayName);
                                break;
                            }
                            else
                            {
                                arrayName = String.Format("{0}_{1}", currentVariable.Name, arrayName);
                            }


                            currentVariable = currentVariable.ParentVarialbe;

                            // The module name is added only once the chain runs past the last
                            // parent.
                            if (currentVariable == null)
                            {
                                arrayName = String.Format("{0}_{1}", moduleName, arrayName);
                            }

                        }
                    }




                    // For simple element types, arrayNum chooses the kind. 0 gives a VALUE under
                    // the element's full name, 1 a CURVE and 2 a MAP under the built array name,
                    // each at ieeeVariable.Address.
                    if (ieeeType is ASAP2Generator.Ieee695.SimpleType)
                    {

                        DataType types = ConvertDataType(ieeeType as ASAP2Generator.Ieee695.SimpleType);

                        // conversion method
                        defaultConversionMethodName = GetDefaultConversionMethodName();
                        if (arrayNum == 0)
                        {
                            defaultCharacteristic = new Characteristic(fullName, fullName, CharacteristicType.VALUE, types, ieeeVariable.Address,
                                0, project.GlobalOffsetAddress, highBound, yPointCount);

                            if (defaultConversionMethodName != null && defaultCharacteristic != null)
                                defaultCharacteristic.Conversion = defaultConversionMethodName;

                        }
                        else if (arrayNum == 1)
                        {

                            // leafNode is a ref parameter. Moving it one level up hands the caller
                            // the node above the element, matching the one array level folded into
                            // the CURVE.
                            leafNode = leafNode.ParentNode;

                            // The CURVE takes highBound as its point count. If the constructor
                            // creates an X axis description, it gets the same conversion as the
                            // values.
                            defaultCharacteristic = new Characteristic(arrayName, arrayName, CharacteristicType.CURVE, types, ieeeVariable.Address,
                                0, project.GlobalOffsetAddress, highBound, yPointCount);
                            if (defaultConversionMethodName != null && defaultCharacteristic != null)
                            {
                                defaultCharacteristic.Conversion = defaultConversionMethodName;
                                if (defaultCharacteristic.XAxisDescription != null)
                                {
                                    defaultCharacteristic.XAxisDescription.Conversion = defaultConversionMethodName;
                                }
                            }
                        }
                        else if (arrayNum == 2)
                        {
                            // Two folded levels move the ref node up two levels. The MAP gets
                            // highBound from the nearest array and yPointCount from the one above
                            // it, so a 3 by 4 array gives 4 and 3. Both axis descriptions take the
                            // value conversion.
                            leafNode = leafNode.ParentNode.ParentNode;

                            defaultCharacteristic = new Characteristic(arrayName, arrayName, CharacteristicType.MAP, types, ieeeVariable.Address,
                                0, project.GlobalOffsetAddress, highBound, yPointCount);
                            if (defaultConversionMethodName != null && defaultCharacteristic != null)
                            {
                                defaultCharacteristic.Conversion = defaultConversionMethodName;

                                if (defaultCharacteristic.XAxisDescription != null)
                                {
                                    defaultCharacteristic.XAxisDescription.Conversion = defaultConversionMethodName;
                                }
                                if (defaultCharacteristic.YAxisDescription != null)
                                {
                                    defaultCharacteristic.YAxisDescription.Conversion = defaultConversionMethodName;
                                }


                            }

                        }



                        // record layout
                        defaultRecordLayoutName = GetDefaultLayoutName(types, 0, project.DefaultIndexMode);
                        // The layout lookup uses 0 as its second argument for VALUE, CURVE and MAP
                        // alike, while the axis-points builder passes 1.
                        if (defaultRecordLayoutName != null && defaultCharacteristic != null)
                            defaultCharacteristic.Deposit = defaultRecordLayoutName;




                        // format
                        if (!String.IsNullOrEmpty(project.DefaultFormat))
                            defaultCharacteristic.Format = project.DefaultFormat;

                        // bit mask
                        defaultCharacteristic.BitMask = FormFunction.GetBitMask(types);

                        // default float
                        defaultCharacteristic.DefaultFloat = project.DefaultFloat;

                        return defaultCharacteristic;
                    }

                    // Array elements of a non-empty enumeration follow the same kind choice as
                    // simple types, but use project.DefaultDatatype and the enumeration's own
                    // conversion. No Format is set on this path.
                    if (ieeeType is ASAP2Generator.Ieee695.Enumeration)
                    {
                        if ((ieeeType as ASAP2Generator.Ieee695.Enumeration).Constants.Count > 0)
                        {
                            DataType types = project.DefaultDatatype;

                            // conversion method
                            defaultConversionMethodName = GetDefaultEnumConversionMethodName(ieeeType as ASAP2Generator.Ieee695.Enumeration);

                            if (arrayNum == 0)
                            {
                                defaultCharacteristic = new Characteristic(fullName, fullName, CharacteristicType.VALUE, types, ieeeVariable.Address,
                                    0, project.GlobalOffsetAddress, highBound, yPointCount);

                                if (defaultConversionMethodName != null && defaultCharacteristic != null)
                                    defaultCharacteristic.Conversion = defaultConversionMethodName;

                            }
                            else if (arrayNum == 1)
                            {
                                leafNode = leafNode.ParentNode;

                                defaultCharacteristic = new Characteristic(arrayName, arrayName, CharacteristicType.CURVE, types, ieeeVariable.Address,
                                    0, project.GlobalOffsetAddress, highBound, yPointCount);
                                if (defaultConversionMethodName != null && defaultCharacteristic != null)
                                {
                                    defaultCharacteristic.Conversion = defaultConversionMethodName;
                                    if (defaultCharacteristic.XAxisDescription != null)
                                    {
                                        defaultCharacteristic.XAxisDescription.Conversion = defaultConversionMethodName;
                                    }
                                }
                            }
                            else if (arrayNum == 2)
                            {
                                leafNode = leafNode.ParentNode.ParentNode;

                                defaultCharacteristic = new Characteristic(arrayName, arrayName, CharacteristicType.MAP, types, ieeeVariable.Address,
                                    0, project.GlobalOffsetAddress, highBound, yPointCount);
                                if (defaultConversionMethodName != null && defaultCharacteristic != null)
                                {
                                    defaultCharacteristic.Conversion = defaultConversionMethodName;
                                    if (defaultCharacteristic.XAxisDescription != null)
                                    {
                                        defaultCharacteristic.XAxisDescription.Conversion = defaultConversionMethodName;
                                    }
                                    if (defaultCharacteristic.YAxisDescription != null)
                                    {
                                        defaultCharacteristic.YAxisDescription.Conversion = defaultConversionMethodName;
                                    }

                                }
                            }

                            defaultRecordLayoutName = GetDefaultLayoutName(types, 0, project.DefaultIndexMode);
                            if (defaultRecordLayoutName != null && defaultCharacteristic != null)
                                defaultCharacteristic.Deposit = defaultRecordLayoutName;

                            // bit mask
                            defaultCharacteristic.BitMask = FormFunction.GetBitMask(types);

                            // default float
                            defaultCharacteristic.DefaultFloat = project.DefaultFloat;

                        }

                        // For an empty enumeration nothing above ran, so this returns null.
                        return defaultCharacteristic;
                    }


                }
            }
            catch (Exception ex)
            {
                // Once fullName is set, the exception is replaced by an InvalidOperationException
                // whose message is the original message, a colon and the name, such as "bad type:
                // <full name>". Without a name, the original exception propagates.
                if (fullName != null)
                    throw new InvalidOperationException(ex.Message + ": " + fullName);
                else
                    throw ex;

            }

            // Reached for any non-array type that is not simple, bit field or enumeration, and for
            // any array element whose type is neither simple nor enumeration.
            return null;
        }


        /// <summary>
        /// Builds one-dimensional axis points from an element under exactly one array level. A node
        /// that is not an array element, is itself selected, lies under two array levels or is not
        /// its array's first element yields null. The ref node moves up to its parent only when
        /// axis points are created.
        /// </summary>
        private AxisPoints CreateAxisPoints(List<ASAP2Generator.Ieee695.Variable> SelectedVariables, ref TreeListNode leafNode)
        {
            // Tag must hold a Variable, because it is dereferenced without a check.
            object tag = leafNode.Tag;

            ASAP2Generator.Ieee695.Variable ieeeVariable = tag as ASAP2Generator.Ieee695.Variable;
            ASAP2Generator.Ieee695.Type ieeeType = ieeeVariable.Type;

            string fullName = null;
            AxisPoints defaultAxisPoints = null;

            string defaultConversionMethodName = null;
            string defaultRecordLayoutName = null;

            DataType datatype = DataType.UBYTE;
            Variable currentVariable = null;

            try
            {

                /**
              * specifying the the dimetion of array
              * Only 2 dimension atost to be supported 
              */
                if (ieeeVariable.ArrayInformation != null)
                {
                    int arrayNum = 0;
                    string arrayName = null;
                    int highBound = 0;
                    fullName = GetFullName(leafNode, project.NameType);

                    //calculating the dimetion of array
                    //Considering the check of selected arrays

                    bool arraySelectFlag = true;

                    // A selected element keeps arrayNum at 0, and the check after the walk turns
                    // that into null. Axis points are only built from a non-selected element of an
                    // array.
                    if (SelectedVariables.Contains(ieeeVariable))
                    {
                        arrayNum = 0;
                    }
                    else
                    {
                        Variable ancestorsVariable = ieeeVariable.ParentVarialbe;
                        Variable precVariable = ieeeVariable;


                        // This is the same ancestor walk as in CreateCharacteristic, but it stops
                        // as soon as a second array level is counted.
                        while (ancestorsVariable != null && ancestorsVariable.ArrayInformation != null && ancestorsVariable.Type is CArray)
                        {
                            arrayNum++;
                            if (arrayNum == 1)
                            {
                                highBound = (ancestorsVariable.Type as CArray).HighBound + 1;
                                currentVariable = ancestorsVariable;
                            }
                            // At the second level the walk breaks before the first-child check,
                            // leaving arrayNum at 2 and so a null result.
                            if (arrayNum >= 2) break;

                            if (ancestorsVariable.childVariables[0] != precVariable)
                            {
                                arraySelectFlag = false;
                                break;
                            }


                            if (SelectedVariables.Contains(ancestorsVariable))
                            {
                                break;
                            }
                            else
                            {
                                precVariable = ancestorsVariable;
                            }

                            ancestorsVariable = ancestorsVariable.ParentVarialbe;
                        }
                    }


                    if (arraySelectFlag == false) return null;
                    // Only exactly one folded array level is accepted. 0 (no enclosing array, or
                    // the element itself selected) and 2 both give null, which also keeps
                    // currentVariable non-null below.
                    if (arrayNum != 1) return null;

                    //Converting of Simple Type
                    SimpleType simpleType = ieeeType as SimpleType;

                    // Naming follows the same rules as in CreateCharacteristic, so axis points and
                    // a CURVE built from the same array get the same name.
                    arrayName = currentVariable.Name;
                    string moduleName = currentVariable.Module.ASAP2Name;

                    currentVariable = currentVariable.ParentVarialbe;
                    if (currentVariable == null) //current is module variable
                    {
                        arrayName = String.Format("{0}_{1}", moduleName, arrayName);
                    }
                    else
                    {
                        while (currentVariable != null)
                        {
                            if (currentVariable.ArrayInformation != null && (!string.IsNullOrEmpty(currentVariable.ArrayInformation.associationInfo)))
                            {
                                arrayName = String.Format("{0}_{1}", currentVariable.AliasName, arrayName);
                                break;
                            }
                            else
                            {
                                arrayName = String.Format("{0}_{1}", currentVariable.Name, arrayName);
                            }

                            currentVariable = currentVariable.ParentVarialbe;

                            if (currentVariable == null)
                            {
                                arrayName = String.Format("{0}_{1}", moduleName, arrayName);
                            }
                        }
                    }




                    // For a simple element type, the point count is the array's element count,
                    // HighBound plus one.
                    if (simpleType != null)
                    {
                        datatype = ConvertDataType(simpleType);
                        if (arrayNum == 1)
                        {
                            defaultAxisPoints = new AxisPoints(arrayName, arrayName, datatype, highBound, ieeeVariable.Address,
                                0, project.GlobalOffsetAddress);
                            leafNode = leafNode.ParentNode;
                        }
                    }

                    // An enumeration element with constants uses project.DefaultDatatype and a
                    // point count of maxValue minus minvalue from GetEnumerationLimits, so
                    // constants running from 0 to 5 give 5.
                    Enumeration enumerationType = ieeeType as Enumeration;


                    if (enumerationType != null)
                    {
                        if (enumerationType.Constants.Count > 0)
                        {
                            datatype = project.DefaultDatatype;

                            if (arrayNum == 1)
                            {
                                int minvalue;
                                int maxValue;
                                GetEnumerationLimits(enumerationType, out minvalue, out maxValue);

                                defaultAxisPoints = new AxisPoints(arrayName, arrayName, datatype, maxValue - minvalue, ieeeVariable.Address,
                                    0, project.GlobalOffsetAddress);
                                leafNode = leafNode.ParentNode;
                            }
                        }


                    }

                }


                // Defaults are applied only when axis points were created. The conversion comes
                // from GetDefaultConversionMethodName even for enumeration elements.
                if (defaultAxisPoints != null)
                {

                    // conversion method
                    defaultConversionMethodName = GetDefaultConversionMethodName();
                    if (defaultConversionMethodName != null)
                        defaultAxisPoints.Conversion = defaultConversionMethodName;

                    // The layout lookup passes 1 here, where the characteristic builders pass 0.
                    defaultRecordLayoutName = GetDefaultLayoutName(datatype, 1, project.DefaultIndexMode);
                    if (defaultRecordLayoutName != null)
                        defaultAxisPoints.Deposit = defaultRecordLayoutName;

                    // format
                    if (!String.IsNullOrEmpty(project.DefaultFormat))
                        defaultAxisPoints.Format = project.DefaultFormat;
                }
            }
            catch (Exception ex)
            {
                if (fullName != null)
                    throw new InvalidOperationException(ex.Message + ": " + fullName);
                else
                    throw ex;

            }

            // This is null when no axis points were built.
            return defaultAxisPoints;

        }


        /// <summary>
        /// Returns a verbal conversion table built by the Enumeration overload when the node's
        /// variable has an enumeration type, and null for every other type. The node's Tag must
        /// hold a Variable.
        /// </summary>
        private VerbalConversionTable CreateVerbalConversionTable(TreeListNode leafNode)
        {
            object tag = leafNode.Tag;

            ASAP2Generator.Ieee695.Variable ieeeVariable = tag as ASAP2Generator.Ieee695.Variable;
            ASAP2Generator.Ieee695.Type ieeeType = ieeeVariable.Type;

            VerbalConversionTable defaultVerbalConversionTable = null;


            Enumeration enType = ieeeType as Enumeration;
            if (enType == null)
            {
                defaultVerbalConversionTable = null;
            }
            else
            {
                defaultVerbalConversionTable = CreateVerbalConversionTable(enType);

            }

            return defaultVerbalConversionTable;


        }


        /// <summary>
        /// locate the specified object in the specified grid view
        /// </summary>
        public void LocateErrorItem(object obj)
        {
            // Clears the selection in all seven grids. Then, by the runtime type of obj, it finds
            // the object's row, switches to that grid's tab, focuses the grid, and selects and
            // focuses the row. Matching uses Equals, and only the first matching row is selected.
            // If nothing matches, or the list is null or empty, the method ends with all
            // selections cleared and the tab unchanged.
            int i = 0;

            //clear the row focus
            measurementsGridView.ClearSelection();
            characteristicsGridView.ClearSelection();
            axesGridView.ClearSelection();
            conversionMethodsGridView.ClearSelection();
            verbalConversionTablesGridView.ClearSelection();
            recordLayoutsGridView.ClearSelection();
            groupGridView.ClearSelection();

            // The type tests run in this order and the first match wins. Each branch reads its
            // grid's DataSource as a List of that type and returns early if that cast gives null.
            if (obj is Measurement)
            {
                List<Measurement> measurements = this.measurementsGridView.DataSource as List<Measurement>;
                if (measurements == null || measurements.Count <= 0)
                {
                    return;
                }
                //locate specified item
                for (i = 0; i < this.measurementsGridView.RowCount; i++)
                {
                    // Row handle i is mapped to its list item, here and in each branch below, so
                    // sorting and filtering in the view do not shift the match.
                    if (measurements[measurementsGridView.GetDataSourceRowIndex(i)].Equals(obj as Measurement))
                    {
                        // The tab is switched before focusing, so the grid that is focused is the
                        // one on screen. FocusedRowHandle is set to the same handle, so the
                        // focused and selected rows agree.
                        tabControl.SelectedTabPage = measurementsTabPage;

                        measurementsGridControl.Focus();
                        measurementsGridView.SelectRow(i);
                        measurementsGridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else if (obj is Characteristic)
            {
                List<Characteristic> characteristics = this.characteristicsGridView.DataSource as List<Characteristic>;
                if (characteristics == null || characteristics.Count <= 0)
                {
                    return;
                }
                //locate specified item
                for (i = 0; i < this.characteristicsGridView.RowCount; i++)
                {
                    if (characteristics[characteristicsGridView.GetDataSourceRowIndex(i)].Equals(obj as Characteristic))
                    {
                        tabControl.SelectedTabPage = characteristicsTabPage;

                        characteristicsGridControl.Focus();
                        characteristicsGridView.SelectRow(i);
                        characteristicsGridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else if (obj is AxisPoints)
            {
                List<AxisPoints> axis = this.axesGridView.DataSource as List<AxisPoints>;
                if (axis == null || axis.Count <= 0)
                {
                    return;
                }
                //locate specified item
                for (i = 0; i < this.axesGridView.RowCount; i++)
                {
                    if (axis[axesGridView.GetDataSourceRowIndex(i)].Equals(obj as AxisPoints))
                    {
                        tabControl.SelectedTabPage = axisptsTabPage;

                        axesGridControl.Focus();
                        axesGridView.SelectRow(i);
                        axesGridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else if (obj is ConversionMethod)
            {
                List<ConversionMethod> conversionMethods = this.conversionMethodsGridView.DataSource as List<ConversionMethod>;
                if (conversionMethods == null || conversionMethods.Count <= 0)
                {
                    return;
                }
                //locate specified item
                for (i = 0; i < this.conversionMethodsGridView.RowCount; i++)
                {
                    if (conversionMethods[conversionMethodsGridView.GetDataSourceRowIndex(i)].Equals(obj as ConversionMethod))
                    {
                        tabControl.SelectedTabPage = conversionMethodsTabPage;

                        conversionMethodsGridControl.Focus();
                        conversionMethodsGridView.SelectRow(i);
                        conversionMethodsGridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else if (obj is VerbalConversionTable)
            {
                List<VerbalConversionTable> verbalConversionTables = this.verbalConversionTablesGridView.DataSource as List<VerbalConversionTable>;
                if (verbalConversionTables == null || verbalConversionTables.Count <= 0)
                {
                    return;
                }
                //locate specified item
                for (i = 0; i < this.verbalConversionTablesGridView.RowCount; i++)
                {
                    if (verbalConversionTables[verbalConversionTablesGridView.GetDataSourceRowIndex(i)].Equals(obj as VerbalConversionTable))
                    {
                        tabControl.SelectedTabPage = verbalConversionTablesTabPage;

                        verbalConversionTablesGridControl.Focus();
                        verbalConversionTablesGridView.SelectRow(i);
                        verbalConversionTablesGridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else if (obj is RecordLayout)
            {
                List<RecordLayout> recordLayouts = this.recordLayoutsGridView.DataSource as List<RecordLayout>;
                if (recordLayouts == null || recordLayouts.Count <= 0)
                {
                    return;
                }
                //locate specified item
                for (i = 0; i < this.recordLayoutsGridView.RowCount; i++)
                {
                    if (recordLayouts[recordLayoutsGridView.GetDataSourceRowIndex(i)].Equals(obj as RecordLayout))
                    {
                        tabControl.SelectedTabPage = recordLayoutsTabPage;

                        recordLayoutsGridControl.Focus();
                        recordLayoutsGridView.SelectRow(i);
                        recordLayoutsGridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else if (obj is Group)
            {
                List<Group> groups = this.groupGridView.DataSource as List<Group>;
                if (groups == null || groups.Count <= 0)
                {
                    return;
                }
                //locate specified item
                for (i = 0; i < this.groupGridView.RowCount; i++)
                {
                    if (groups[groupGridView.GetDataSourceRowIndex(i)].Equals(obj as Group))
                    {
                        tabControl.SelectedTabPage = groupTabPage;

                        groupGridControl.Focus();
                        groupGridView.SelectRow(i);
                        groupGridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }

        }

        #endregion

        /// <summary>
        /// Returns the data-source items behind the selected rows, in the order GetSelectedRows
        /// gives their handles, or null (not an empty array) when nothing is selected. The
        /// DataSource must be an IList&lt;T&gt;, because each handle is mapped to a list index
        /// through GetDataSourceRowIndex.
        /// </summary>
        private T[] GetSelectedObjects<T>(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            IList<T> sourceObjects = gridView.DataSource as IList<T>;

            if (gridView.SelectedRowsCount > 0)
            {
                int[] rowHandles = gridView.GetSelectedRows();
                T[] objects = new T[rowHandles.Length];
                for (int i = 0; i < rowHandles.Length; i++)
                {
                    objects[i] = sourceObjects[gridView.GetDataSourceRowIndex(rowHandles[i])];
                }
                return objects;
            }
            return null;
        }

        /// <summary>
        /// Every drag that enters a grid is offered as a copy, whatever data it carries.
        /// </summary>
        private void gridControl_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Returns the segment at position index of a "|"-separated key, counting from 0. For
        /// "M|s|x", 0 gives "M", 1 gives "s", 2 gives "x" and 3 gives null. A key with no "|" or a
        /// leading "|" gives null even for index 0, as does a negative index or a null or empty
        /// key.
        /// </summary>
        private string GetKeyPartName(string keyName, int index)
        {
            int searchIndex = 0;
            int counter = 0;
            string keyPartName = null;

            if (string.IsNullOrEmpty(keyName))
            {
                return null;
            }
            searchIndex = keyName.IndexOf("|", 0);
            // searchIndex 0 means a leading "|" and -1 means no separator at all. Both end here
            // with null, because keyPartName has not been set yet.
            if (searchIndex <= 0 || index < 0)
            {
                return keyPartName;
            }

            keyPartName = keyName.Substring(0, searchIndex);
            keyName = keyName.Substring(searchIndex + 1);
            // Each pass peels one more segment off keyName, and when no "|" remains, the rest is
            // the last segment and the loop stops. Tracing "M|s|x" with index 2: pass 1 yields "s"
            // and leaves "x"; pass 2 finds no "|" and yields "x" with counter at 2.
            while (counter < index && keyName.Length > 0)
            {
                counter++;
                searchIndex = keyName.IndexOf("|", 0);
                if (searchIndex == -1)
                {
                    keyPartName = keyName.Substring(0, keyName.Length);
                    break;
                }
                keyPartName = keyName.Substring(0, searchIndex);
                keyName = keyName.Substring(searchIndex + 1);
            }
            // counter falls short of index when the key runs out of segments, so index 3 on
            // "M|s|x" stops with counter 2. A trailing "|" leaves an empty remainder that also
            // ends the loop early, so index 2 on "M|s|" gives null.
            if (counter == index)
            {
                return keyPartName;
            }
            return null;
        }

        /// <summary>
        /// Searches a variable's direct children in order for an exact, case-sensitive name match
        /// and returns the first one. It returns null when there are no children or no match, and
        /// variableName must not be null.
        /// </summary>
        private ASAP2Generator.Ieee695.Variable FindChildVariableByName(ASAP2Generator.Ieee695.Variable parentVariable, string variableName)
        {
            if (parentVariable.childVariables == null)
            {
                return null;
            }
            foreach (ASAP2Generator.Ieee695.Variable childVariable in parentVariable.childVariables)
            {
                if (variableName.Equals(childVariable.Name))
                {
                    return childVariable;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves a key of the form module|variable|child|... back to a variable. Segment 0 must
        /// equal a module's ASAP2Name, segment 1 a name in that module's TreeVariables, and each
        /// later segment a direct child of the previous variable. A key with fewer than two
        /// segments gives null.
        /// </summary>
        private ASAP2Generator.Ieee695.Variable FindVariableByKeyName(string keyName)
        {
            if (string.IsNullOrEmpty(keyName))
            {
                return null;
            }
            string keyPartName = GetKeyPartName(keyName, 0);
            if (string.IsNullOrEmpty(keyPartName))
            {
                return null;
            }

            string childKeyPartName = null;
            int keyPartCounter = 1;
            ASAP2Generator.Ieee695.Variable childVariable = null;

            if (project.Symbols == null)
            {
                return null;
            }

            foreach (ASAP2Generator.Ieee695.Module module in project.Symbols.Values)
            {


                // Modules whose ASAP2Name differs from segment 0 are skipped. A matching module
                // with no matching top-level variable also lets the search go on to later modules.
                if (keyPartName.Equals(module.ASAP2Name))
                {
                    keyPartCounter = 1;
                    childKeyPartName = GetKeyPartName(keyName, keyPartCounter);
                    if (!string.IsNullOrEmpty(childKeyPartName))
                    {
                        foreach (ASAP2Generator.Ieee695.Variable variable in module.TreeVariables.Values)
                        {
                            if (childKeyPartName.Equals(variable.Name))
                            {
                                childVariable = variable;
                                // After the top-level match, each later segment descends one child
                                // level.
                                childKeyPartName = GetKeyPartName(keyName, ++keyPartCounter);

                                ASAP2Generator.Ieee695.Variable parentVariable = variable;

                                while (!string.IsNullOrEmpty(childKeyPartName))
                                {
                                    childVariable = FindChildVariableByName(parentVariable, childKeyPartName);
                                    // A missing child stops the descent with childVariable null,
                                    // so a partly matching key such as "M|s|nope" returns null
                                    // rather than s.
                                    if (childVariable == null)
                                    {
                                        break;
                                    }
                                    parentVariable = childVariable;
                                    childKeyPartName = GetKeyPartName(keyName, ++keyPartCounter);
                                }
                                // The first top-level match decides the result; no other module or
                                // variable is tried after it.
                                return childVariable;
                            }
                        }
                    }
                }
            }

            // childVariable is only assigned on the path that returns inside the loop, so this
            // line always yields null.
            return childVariable;
        }

        /// <summary>
        /// Sets a variable node's state image from its variable's Included value, then repeats for
        /// its children. For CArray variables whose ArrayInformation.included is set, the index is
        /// shifted by 3, so Included value 1 becomes image 4; other variables use the Included
        /// value directly. The image is written only when it differs from the current one.
        /// </summary>
        private static void UpdateVariableNode(TreeListNode variableNode)
        {
            int offset = 0;
            if ((variableNode.Tag as ASAP2Generator.Ieee695.Variable).Type is CArray)
            {
                offset = (variableNode.Tag as ASAP2Generator.Ieee695.Variable).ArrayInformation.included ? 3 : 0;
                if ((int)(variableNode.Tag as ASAP2Generator.Ieee695.Variable).Included + offset != variableNode.StateImageIndex)
                {
                    variableNode.StateImageIndex = (int)(variableNode.Tag as ASAP2Generator.Ieee695.Variable).Included + offset;
                }
            }
            else if ((int)(variableNode.Tag as ASAP2Generator.Ieee695.Variable).Included != variableNode.StateImageIndex)
            {
                variableNode.StateImageIndex = (int)(variableNode.Tag as ASAP2Generator.Ieee695.Variable).Included;
            }
            // Check whether collapsed for the improvement of performance.
            if ((!variableNode.Expanded) && variableNode.HasChildren)
                return;
            // Children under a collapsed node keep their current images after this call.
            foreach (TreeListNode childVariableNode in variableNode.Nodes)
            {
                UpdateVariableNode(childVariableNode);
            }
        }

        /// <summary>
        /// Refreshes state images across the symbol source tree. Top-level nodes with no Tag hold
        /// module nodes, whose image comes from Module.Included before their variable nodes are
        /// refreshed; children whose Tag is not a Module are skipped. A top-level node that has a
        /// Tag goes straight to UpdateVariableNode, which reads that Tag as a Variable.
        /// </summary>
        private void UpdateTreeNodeState()
        {
            foreach (TreeListNode groupNode in symbolSourceTreeList.Nodes)
            {
                if (groupNode.Tag == null)
                {
                    foreach (TreeListNode moduleNode in groupNode.Nodes)
                    {
                        if (moduleNode.Tag is ASAP2Generator.Ieee695.Module)
                        {
                            // As with variables, the module image is written only when it differs.
                            if ((int)(moduleNode.Tag as ASAP2Generator.Ieee695.Module).Included != moduleNode.StateImageIndex)
                            {
                                moduleNode.StateImageIndex = (int)(moduleNode.Tag as ASAP2Generator.Ieee695.Module).Included;
                            }
                            foreach (TreeListNode variableNode in moduleNode.Nodes)
                            {
                                UpdateVariableNode(variableNode);
                            }
                        }
                    }
                }
                else
                {
                    // update childnodes.
                    UpdateVariableNode(groupNode);
                }
            }
        }
    }
}
