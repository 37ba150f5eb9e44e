/*
 * Checks an ASAP2 project's measurements, characteristics, axis points, record layouts, conversion
 * methods, verbal conversion tables and groups, and links those items to variables read from a
 * symbol file. The checks share name-keyed dictionaries that are rebuilt on each pass, so
 * BuildAllItems must validate layouts, tables and methods before the items that refer to them, and
 * axis points before characteristics. Each check sets ProjectItemState flags on the item. When
 * reporting is enabled, it also appends a UserMessage and raises the error or warning count. A
 * second path, InitializeProjectDictionaryKeyName followed by InitializeProjectState, maps
 * resolved symbol key names to project items and copies addresses, data types, limits and axis
 * sizes from the matching variables. FixLayOut then lets the user reassign record layouts for
 * items that BuildAllItems flagged.
 */
using System;
using System.Collections.Generic;
using GarraLix.UserMessages;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Text.RegularExpressions;

namespace ASAP2Generator
{
    /// <summary>
    /// Holds the per-name indexes and the message list for one project. Its methods are stateful:
    /// the dictionaries filled by one pass are read by later checks, so the order in which the
    /// public methods run decides what counts as a duplicate or a missing reference.
    /// </summary>
    public class ProjectItemDictionary
    {
        /// <summary>
        /// The first character must be a letter or underscore. After it come letters, digits,
        /// underscores and square brackets, optionally followed by dot-separated segments of the
        /// same characters. For example "speed", "_tbl[3]" and "a.b" match, while "3x", "a b" and
        /// "a-b" do not. A segment after a dot may be empty, so "a." also matches.
        /// </summary>
        public static string sIdentifierRegex = @"^[_a-zA-Z][_\[\]a-zA-Z0-9]*(\.[_\[\]a-zA-Z0-9]*)*$";

        /// <summary>
        /// Every check reads this project, and several methods change its items in place:
        /// addresses, states, key names, deposits and added record layouts.
        /// </summary>
        private Project project = null;
        /// <summary>
        /// Gates Error(). BuildAllItems sets it to true at its start and back to false at its end.
        /// As a result, errors raised by Update*State calls made outside that method are not
        /// recorded.
        /// </summary>
        bool errorReport = false;
        /// <summary>
        /// Gates Warning(). CheckAllKeysButGroups and BuildAllItems set it to true, and nothing in
        /// this class sets it back. Once either method has run, later Update*State calls still
        /// record warnings.
        /// </summary>
        bool errorWarning = false;

        /// <summary>
        /// Maps a symbol key name to a measurement, characteristic or axis points object.
        /// InitializeProjectDictionaryKeyName fills it. Besides real key names, it also holds
        /// derived keys ending in "__" or "(Multi)" for axis points that belong to CURVE
        /// characteristics.
        /// </summary>
        private Dictionary<string, Object> mcdAssociatedItems = new Dictionary<string, Object>();
        /// <summary>
        /// This class only clears this map; nothing here adds entries to it.
        /// </summary>
        private Dictionary<string, VerbalConversionTable> conversionTableAssociatedItems = new Dictionary<string, VerbalConversionTable>();
        /// <summary>
        /// A single namespace shared by measurements, characteristics and axis points. A name used
        /// by two of these kinds counts as a duplicate. COM_AXIS axis_points references and group
        /// references are resolved against this map.
        /// </summary>
        private Dictionary<String, Object> mcdNames = new Dictionary<String, Object>();
        /// <summary>
        /// Maps a group name to the number of times that group is listed as a subgroup.
        /// BuildAllItems seeds every named group with 0, and UpdateGroupState increments the count.
        /// A root group with a count above 0 is reported.
        /// </summary>
        private Dictionary<String, Int32> refSubGroup = new Dictionary<String, Int32>();
        /// <summary>
        /// Maps a record layout name to its RecordLayout. Characteristic and axis point deposits
        /// are checked against it. GetRightLayoutName and GetDefaultLayoutName add the layouts they
        /// create here.
        /// </summary>
        private Dictionary<String, Object> layoutNames = new Dictionary<String, Object>();
        /// <summary>
        /// Maps a verbal conversion table name to its table. Table-based conversion methods must
        /// name an entry in this map.
        /// </summary>
        private Dictionary<String, Object> convertTableNames = new Dictionary<String, Object>();
        /// <summary>
        /// Maps a conversion method name to its method. Every measurement, characteristic, axis
        /// points object and CURVE/MAP axis must name an entry in this map.
        /// </summary>
        private Dictionary<String, Object> convertMethodNames = new Dictionary<String, Object>();
        /// <summary>
        /// Maps a group name to its Group. CheckAllGroupKeys uses it to count subgroup references,
        /// and UpdateGroupState uses it to detect duplicate group names.
        /// </summary>
        private Dictionary<String, Group> groupNames = new Dictionary<String, Group>();

        /// <summary>
        /// Only Error() and Warning() increment these counts. Nothing in this class resets them, so
        /// a caller that wants a fresh count per build must reset them through the setters.
        /// </summary>
        private int errors = 0;
        private int warnings = 0;
        /// <summary>
        /// CheckAllKeyName and BuildAllItems clear this list at their start. The individual
        /// Update*State methods append to it without clearing it.
        /// </summary>
        List<UserMessage> messages = new List<UserMessage>();

        public ProjectItemDictionary(Project project)
        {
            this.project = project;
        }

        /// <summary>
        /// These properties return the live dictionaries, not copies. Anything a caller adds or
        /// removes changes what later checks treat as existing or duplicate.
        /// </summary>
        public Dictionary<string, object> McdAssociatedItems           {            get { return mcdAssociatedItems; }         }
        public Dictionary<string, VerbalConversionTable> ConversionTableAssociatedItems         {          get { return conversionTableAssociatedItems; }         }
        public Dictionary<string, object> McdNames          {            get { return mcdNames; }        }        
        public Dictionary<string, int> RefSubGroup        {            get { return refSubGroup; }        }
        public Dictionary<string, object> LayoutNames        {            get { return layoutNames; }        }
        public Dictionary<string, object> ConvertTableNames        {            get { return convertTableNames; }        }
        public Dictionary<string, object> ConvertMethodNames        {            get { return convertMethodNames; }        }
        public Dictionary<string, Group> GroupNames { get { return groupNames; } }

       
        public int Errors
        {
            get { return errors; }
            set { this.errors = value; }
        }
        public int Warnings
        {
            get { return warnings; }
            set { this.warnings = value; }
        }
        /// <summary>
        /// Records an error only while errorReport is true. Otherwise the call has no effect, and
        /// the item's State flags set by the caller are the only trace of the problem.
        /// </summary>
        private void Error(string message, Object obj)
        {
            if (errorReport)
            {
                messages.Add(new UserMessage(UserMessageCategory.Error, message, obj));
                errors++;
            }
        }

        /// <summary>
        /// Records a warning only while errorWarning is true. Its effect on the list and the count
        /// matches Error(), but it uses the Warning category.
        /// </summary>
        private void Warning(string message, Object obj)
        {
            if (errorWarning)
            {
                messages.Add(new UserMessage(UserMessageCategory.Warning, message, obj));
                warnings++;
            }
        }

        public List<UserMessage> Messages
        {
            get { return messages; }
        }

        /// <summary>
        /// A light pass that rebuilds the name indexes and reference counts without raising errors.
        /// It reports only items that have no symbol match while a symbol file is loaded.
        /// </summary>
        public void CheckAllKeyName() {
            messages.Clear();
            // This must run before CheckAllGroupKeys, because that method counts references by
            // looking names up in mcdNames, which this call rebuilds.
            CheckAllKeysButGroups();
            CheckAllGroupKeys();

            // The count is read before the summary line is added, so the summary does not count
            // itself. Neither pass calls Error(), so every counted message is a
            // missing-in-map-file warning.
            if(Messages.Count >0 )  {
                messages.Add(new UserMessage(UserMessageCategory.Detail, string.Format("---------there are {0} items which don't exist in the map file---------", messages.Count)));
            };
        }

        /// <summary>
        /// Rebuilds groupNames, then counts how often each measurement, characteristic and group is
        /// referenced by any group, storing the count in InGroup. Axis points are not counted. This
        /// relies on mcdNames already having been built by CheckAllKeysButGroups.
        /// </summary>
        public void CheckAllGroupKeys()
        {
            groupNames.Clear();
            foreach (Group group in project.Groups)
            {
                // Group counts restart at zero on each call. Measurement and characteristic counts
                // are reset in CheckAllKeysButGroups, which must run first.
                group.InGroup = 0;
                // The first group with a given non-empty name is indexed. Later duplicates and
                // unnamed groups are skipped without a message.
                if (!string.IsNullOrEmpty(group.Name) && !groupNames.ContainsKey(group.Name))
                {
                    groupNames.Add(group.Name, group);
                }
            }
            Measurement measurement;
            Characteristic characteristic;
            // This is a second pass over the groups, so every group is already indexed. A
            // reference to a group defined later in the list is still counted.
            foreach (Group group in project.Groups)
            {
                foreach (GroupElement element in group.RefMeasurements)
                {
                    // References to names that are not in mcdNames are ignored here.
                    // UpdateGroupState is the method that reports them.
                    if (McdNames.ContainsKey(element.Name))
                    {
                        // The "as" cast makes the count type-aware. A RefMeasurement that names a
                        // characteristic or axis points object is not counted.
                        measurement = McdNames[element.Name] as Measurement;
                        if (measurement != null)
                        {
                            // For example, a measurement listed in two groups ends with InGroup
                            // equal to 2. A group that lists it twice also counts it twice.
                            measurement.InGroup++;
                        }
                    }
                }

                foreach (GroupElement element in group.RefCharacteristis)
                {
                    if (McdNames.ContainsKey(element.Name))
                    {
                        characteristic = McdNames[element.Name] as Characteristic;
                        if (characteristic != null)
                        {
                            characteristic.InGroup++;
                        }
                    }
                }

                foreach (GroupElement element in group.SubGroups)
                {
                    if (GroupNames.ContainsKey(element.Name))
                    {
                        // This counts how often a group appears as a subgroup across all groups,
                        // in the same way as the item counts above.
                        GroupNames[element.Name].InGroup++;
                    }
                }
            }

           
        }

        /// <summary>
        /// Rebuilds the name indexes from scratch and reports items with no symbol match. It
        /// neither validates names, nor reports duplicates, nor raises errors. Group indexing is
        /// left to CheckAllGroupKeys.
        /// </summary>
        public void CheckAllKeysButGroups()
        {
            // groupNames is not cleared here; CheckAllGroupKeys clears it.
            mcdNames.Clear();
            layoutNames.Clear();
            convertMethodNames.Clear();
            convertTableNames.Clear();

            // This turns warnings on for this pass and, because nothing resets the flag, for every
            // later check.
            errorWarning = true;

            // With no project, the method returns after clearing the dictionaries, leaving them
            // empty.
            if (project == null)
                return;
            

            // "Not in the map file" warnings make sense only when a symbol file has been loaded.
            // Without one, every KeyName would be empty.
            bool bProjectSymbolExist = true;
            if (project.Symbols == null)
            {  bProjectSymbolExist = false;   }
            

            /*  Check all Measurements Variables.*/
            foreach (Measurement measurement in project.Measurements)
            {
                // This resets the group reference count so CheckAllGroupKeys can count from zero.
                measurement.InGroup = 0;

                // An empty KeyName means no symbol variable was matched. Manually defined items
                // never get a KeyName, so they are exempt.
                if (string.IsNullOrEmpty(measurement.KeyName) && !measurement.ManualFlag)
                {
                    if (bProjectSymbolExist)
                        Warning(string.Format("warning: Measurement '{0}' does not exist in the map file", measurement.Name),measurement);
                }

                // The first item with a given name is indexed. Later items with the same name are
                // silently skipped.
                if (!string.IsNullOrEmpty(measurement.Name) && !mcdNames.ContainsKey(measurement.Name))
                {
                    mcdNames.Add(measurement.Name, measurement);
                }
            }

            /*  Check all Characteristics Variables. */
            foreach (Characteristic characteristic in project.Characteristics)
            {
                // This resets the group reference count so CheckAllGroupKeys can count from zero.
                characteristic.InGroup = 0;

                // The same map-file test as for measurements: the item has no key and is not
                // manual.
                if (string.IsNullOrEmpty(characteristic.KeyName) && !characteristic.ManualFlag)
                {
                    if (bProjectSymbolExist)
                        Warning(string.Format("warning: Characteristic '{0}' does not exist in the map file", characteristic.Name), characteristic);
                }

                // Characteristics share mcdNames with measurements. A characteristic named like an
                // earlier measurement is not indexed.
                if (!string.IsNullOrEmpty(characteristic.Name) && !mcdNames.ContainsKey(characteristic.Name))
                {
                    mcdNames.Add(characteristic.Name, characteristic);
                }
            }

            /*  Check all AxisPoints. */
            foreach (AxisPoints axisPoint in project.AxisPoints)
            {
                // The same map-file test as for measurements. Axis points have no InGroup count to
                // reset.
                if (string.IsNullOrEmpty(axisPoint.KeyName) && !axisPoint.ManualFlag)
                {
                    if (bProjectSymbolExist)
                        Warning(string.Format("warning: axisPoint '{0}' does not exist in the map file", axisPoint.Name), axisPoint);
                }
                // Axis points join the same shared namespace, so COM_AXIS references from
                // characteristics can be resolved against it.
                if (!string.IsNullOrEmpty(axisPoint.Name) && !mcdNames.ContainsKey(axisPoint.Name))
                {
                    mcdNames.Add(axisPoint.Name, axisPoint);
                }
            }

            /*  Check all  Verbal  ConversionTable. */
            foreach (VerbalConversionTable conversionTable in project.VerbalConversionTables)
            {
                // Verbal conversion tables also carry a KeyName from the symbol file and are
                // checked in the same way.
                if (string.IsNullOrEmpty(conversionTable.KeyName) && !conversionTable.ManualFlag)
                {
                    if (bProjectSymbolExist)
                        Warning(string.Format("warning: conversionTable '{0}' does not exist in the map file", conversionTable.Name), conversionTable);
                }
                // Tables have their own index because conversion methods refer to them by name.
                if (!string.IsNullOrEmpty(conversionTable.Name) && !convertTableNames.ContainsKey(conversionTable.Name))
                {
                    convertTableNames.Add(conversionTable.Name, conversionTable);
                }
            }

            /*  Construct association of RecordLayouts with item names. */
            foreach (RecordLayout recordLayout in project.RecordLayouts)
            {
                // Only names are indexed here. Layout contents are checked by
                // UpdateRecordLayoutState during BuildAllItems.
                if (!string.IsNullOrEmpty(recordLayout.Name) && !layoutNames.ContainsKey(recordLayout.Name))
                {
                    layoutNames.Add(recordLayout.Name, recordLayout);
                }
            }

            /*  Construct association of ConversionMethods with item names. */
            foreach (ConversionMethod converMethod in project.ConversionMethods)
            {
                // Only names are indexed here. The full method checks run in
                // UpdateConversionMethodState.
                if (!string.IsNullOrEmpty(converMethod.Name) && !convertMethodNames.ContainsKey(converMethod.Name))
                {
                    convertMethodNames.Add(converMethod.Name, converMethod);
                }
            }
        }

        /// <summary>
        /// This is the full validation pass. It clears every index, then checks each kind of item
        /// in dependency order, so each reference is looked up after the items it can name have
        /// been registered. It leaves a State flag set on each item and a message list behind for
        /// FixLayOut and the user interface to read.
        /// </summary>
        public void BuildAllItems()
        {
             // Only this pass and CheckAllKeyName start a fresh message list.
             messages.Clear();
         

            // Every index is emptied. Each Update*State call below registers its item, and that
            // registration is what lets a later item with the same name be detected as a
            // duplicate.
            mcdNames.Clear();
            layoutNames.Clear();
            convertMethodNames.Clear();
            convertTableNames.Clear();
            groupNames.Clear();
            // Errors are reported only during this pass, and warnings are reported as well.
            errorReport = true;
            errorWarning = true;

            if (project == null)
            {
                Error("error: The Asap2 project is not created", null);
            }
            if (string.IsNullOrEmpty(project.Name))
            {
                Error("error: Project name is missing.", null);
            }
            if (string.IsNullOrEmpty(project.ModuleName))
            {
                Error("error: Module name is missing.", null);
            }
            // A project with neither measurements nor characteristics is reported, but validation
            // continues.
            if (project.Measurements.Count == 0 && project.Characteristics.Count == 0)
            {
                Error("error: No measurements or characteristics in the project.", null);
            }

            // Under a trial license with more than 30 measurements and characteristics combined
            // (for example 20 + 11 = 31), the method returns before any item is checked. No State
            // flags are updated on this path.
            if (LicenseMgr.nLicenseType == LicenseType.TRIAL_LICENSE && (project.Measurements.Count + project.Characteristics.Count > 30))
            {
                Error("The total sum of the measurements and characteristics could not be greater than 30 in the trial version", null);
                return;
            }

            /*  Check all RecordLayouts. */
            foreach (RecordLayout recordLayout in project.RecordLayouts)
            {
                // Layouts go first because characteristic and axis point deposits are looked up in
                // layoutNames.
                UpdateRecordLayoutState(recordLayout);
            }

            /*  Check all Verbal  ConversionTable. */
            foreach (VerbalConversionTable conversionTable in project.VerbalConversionTables)
            {
               // Tables go before methods because table-based conversion methods must find their
               // table in convertTableNames.
               UpdateConversionTableState(conversionTable);
            }

            /*  Check all  Conversion Methods. */
            foreach (ConversionMethod conversionMethod in project.ConversionMethods)
            {
               // Methods go before the measurement, axis point and characteristic checks, which
               // all look up their conversion method names.
               UpdateConversionMethodState(conversionMethod);
            }
            
            /*  Check all Measurements Variables.*/
            foreach (Measurement measurement in project.Measurements)
            {
                // Measurements register their names in mcdNames. Groups checked later require
                // referenced measurements to be there.
                UpdateMeasurementState(measurement);
            }
         
            /*  Check all AxisPoints. */
            foreach (AxisPoints axisPoint in project.AxisPoints)
            {
                // Axis points are checked before characteristics so that a characteristic's
                // COM_AXIS axis_points reference finds its axis points in mcdNames.
                UpdateAxisPointsState(axisPoint);
            }

            /*  Check all Characteristics Variables. */
            foreach (Characteristic characteristic in project.Characteristics)
            {
               // Characteristics come last among the items. Their axis checks need every method
               // and axis points name already registered.
               UpdateCharacteristicState(characteristic);
            }

            /*  Check all Groups. */
            if (project.Groups.Count > 0)
            {
                // Seeding every named group with 0 before checking any group lets UpdateGroupState
                // accept a subgroup that appears later in the list.
                refSubGroup.Clear();

                foreach (Group group in project.Groups)
                {
                    if (!string.IsNullOrEmpty(group.Name) && !refSubGroup.ContainsKey(group.Name))
                    {
                        refSubGroup.Add(group.Name, 0);
                    }
                }

                foreach (Group group in project.Groups)
                {
                    // The default overload treats a repeated group name as an error.
                    UpdateGroupState(group);
                }

                // Example: if root group A is listed as a subgroup by group B, refSubGroup["A"]
                // becomes 1. A is then flagged SUBGROUP_INCLUDED_TWICE and reported. Unnamed
                // groups are treated as having a count of 0.
                int count = 0;
                foreach (Group group in project.Groups)
                {
                    if (string.IsNullOrEmpty(group.Name) || !refSubGroup.TryGetValue(group.Name, out count))
                        count = 0;
                    if (group.Root && count > 0)
                    {
                        group.State |= ProjectItemState.SUBGROUP_INCLUDED_TWICE;
                        Error(string.Format("error: {0} is the root group can not be the subgroup of others", group.Name), group);
                    }
                }
            }

           
            // This turns error reporting off again, so later Update*State calls made from
            // elsewhere do not add errors.
            errorReport = false;
        }

        /// <summary>
        /// Validates one measurement and registers its name. It must run after conversion methods
        /// are indexed and after mcdNames has been cleared; otherwise the measurement would be
        /// flagged as a duplicate of itself.
        /// </summary>
        public void UpdateMeasurementState(Measurement measurement)
        {

            // The address is recomputed only for items tied to the symbol file. A manual item
            // keeps the address entered for it.
            if (!measurement.ManualFlag)
            {
                // Example: base 0x1000 plus global offset 0x200 plus individual offset 0x10 gives
                // address 0x1210.
                measurement.Address = measurement.BaseAddress
                    + project.GlobalOffsetAddress
                    + measurement.IndividualOffsetAddress;
            }            

            // All flags from earlier runs are dropped, so the State reflects only this check.
            measurement.State = ProjectItemState.NONE;

            // An empty name and a name already in mcdNames are both reported. For measurements
            // this is a warning, while the other item kinds report an error. Either way the name
            // is not registered.
            if (string.IsNullOrEmpty(measurement.Name) || McdNames.ContainsKey(measurement.Name))
            {
                measurement.State |= ProjectItemState.NAME_DUPLIATION;
                Warning(string.Format("warning: Duplication Measurements with name '{0}' in the project.", measurement.Name), measurement);
            }
            else if (!IsNameValid(measurement.Name))
            {
                // A name that fails the identifier pattern is marked with the same NAME_DUPLIATION
                // flag and is also left unregistered. A later item with the same name is therefore
                // not reported as a duplicate.
                measurement.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("name'{0}'  is not an identifier name ", measurement.Name),measurement);
            }
            else
            {
                // Registration happens only for valid, unique names. Group checks and later
                // duplicate tests depend on it.
                McdNames.Add(measurement.Name, measurement);
            }

            // A missing conversion name and an unknown one set different flags, so the user
            // interface can tell them apart.
            if (string.IsNullOrEmpty(measurement.Conversion))
            {
                measurement.State |= ProjectItemState.CONVERSION_NULL;
                Error(string.Format("error: Measurement '{0}' does not have a Conversion method name specified", measurement.Name),measurement);
            }
            else if (!convertMethodNames.ContainsKey(measurement.Conversion))
            {
                measurement.State |= ProjectItemState.CONVERSION_IVALID;
                Error(string.Format("error: Measurement '{0}' specifies a Conversion method name '{1}' that does not exist in the project.", measurement.Name, measurement.Conversion),measurement);
            }

            // This is the map-file warning from CheckAllKeysButGroups, repeated so that a full
            // build reports it too.
            if (project.Symbols != null && string.IsNullOrEmpty(measurement.KeyName) && !measurement.ManualFlag)
            {   Warning(string.Format("warning: Measurement '{0}' does not exist in the map file", measurement.Name),measurement);  }        
        }

        /// <summary>
        /// Validates one characteristic. It checks its name, conversion, record layout and
        /// data-type compatibility, and for CURVE and MAP types it also checks the conversion and
        /// COM_AXIS reference of each axis. Axis points must already be in mcdNames for the
        /// COM_AXIS checks to pass.
        /// </summary>
        public void UpdateCharacteristicState(Characteristic characteristic)
        {
            if (!characteristic.ManualFlag)
            {
                characteristic.Address = characteristic.BaseAddress
                + project.GlobalOffsetAddress
                + characteristic.IndividualOffsetAddress;
            }
            

            characteristic.State = ProjectItemState.NONE;

            // Here a duplicate or empty name is an error, and the characteristic is not
            // registered.
            if (string.IsNullOrEmpty(characteristic.Name) || McdNames.ContainsKey(characteristic.Name))
            {
                characteristic.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("error: Duplication Characteristics with name '{0}' in the project.", characteristic.Name), characteristic);
            }
            else if (!IsNameValid(characteristic.Name))
            {
                characteristic.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("name'{0}'  is not an identifier name ", characteristic.Name),characteristic);
            }
            else
            {
                McdNames.Add(characteristic.Name, characteristic);
            }

            if (string.IsNullOrEmpty(characteristic.Conversion))
            {
                characteristic.State |= ProjectItemState.CONVERSION_NULL;
                Error(string.Format("error: Characteristic '{0}' does not have a Conversion method name specified", characteristic.Name), characteristic);
            }
            else if (!convertMethodNames.ContainsKey(characteristic.Conversion))
            {
                characteristic.State |= ProjectItemState.CONVERSION_IVALID;
                Error(string.Format("error: Characteristic '{0}' specifies a Conversion method name '{1}' that does not exist in the project.", characteristic.Name, characteristic.Conversion), characteristic);
            }

            // Deposit is the record layout name. It must be present and must name a layout
            // registered by UpdateRecordLayoutState.
            if (string.IsNullOrEmpty(characteristic.Deposit))
            {
                characteristic.State |= ProjectItemState.DEPOSIT_NULL;
                Error(string.Format("error: Characteristic '{0}' does not have a deposit name specified", characteristic.Name), characteristic);
            }
            else if (!layoutNames.ContainsKey(characteristic.Deposit))
           {
                characteristic.State |= ProjectItemState.DEPOSIT_IVALID;
                Error(string.Format("error: Characteristic '{0}' specifies a deposit name '{1}' that does not exist in the project.", characteristic.Name, characteristic.Deposit), characteristic);
            }
            else if (layoutNames.ContainsKey(characteristic.Deposit))
            {
                // The cast cannot fail for layouts registered here. The null test also guards
                // entries that a caller added through the LayoutNames property.
                RecordLayout layout = layoutNames[characteristic.Deposit] as RecordLayout;
                // A layout with neither FNC_VALUES nor AXIS_PTS_X cannot describe the data type,
                // so it counts as incompatible. This is a warning, not an error.
                if (layout == null || (layout.FunctionValues == null && layout.AxisPointsX == null))
                {
                    characteristic.State |= ProjectItemState.DEPOSIT_TYPE_IVALID;
                    Warning(string.Format("warning: Characteristic '{0}' contains a record layout '{1}' that has an incompatible data type ", characteristic.Name, characteristic.Deposit), characteristic);
                }
                else
                {
                    // bTypeWarned keeps the characteristic to at most one data-type warning, even
                    // when both layout elements disagree with it.
                    bool bTypeWarned = false;
                    if (layout.FunctionValues != null && layout.FunctionValues.DataType != characteristic.DataType)
                    {
                        // One mismatch is tolerated. A FLOAT32_TASKING characteristic stored with
                        // a FLOAT32_IEEE layout is accepted. Example: characteristic UWORD with
                        // layout UBYTE warns, while TASKING with IEEE passes.
                        if (characteristic.DataType != DataType.FLOAT32_TASKING || layout.FunctionValues.DataType != DataType.FLOAT32_IEEE)
                        {
                            characteristic.State |= ProjectItemState.DEPOSIT_TYPE_IVALID;
                            Warning(string.Format("warning: Characteristic '{0}' contains a record layout '{1}' that has an incompatible data type ", characteristic.Name, characteristic.Deposit), characteristic);
                            bTypeWarned = true;
                        }
                    }
                    // The AXIS_PTS_X element is compared only if the FNC_VALUES element did not
                    // already produce a warning, and the same float exception applies.
                    if (!bTypeWarned && layout.AxisPointsX != null && layout.AxisPointsX.DataType != characteristic.DataType)
                    {
                        if (characteristic.DataType != DataType.FLOAT32_TASKING || layout.AxisPointsX.DataType != DataType.FLOAT32_IEEE)
                        {
                            characteristic.State |= ProjectItemState.DEPOSIT_TYPE_IVALID;
                            Warning(string.Format("warning: Characteristic '{0}' contains a record layout '{1}' that has an incompatible data type ", characteristic.Name, characteristic.Deposit), characteristic);
                        }
                    }
                }
            }
            // A CURVE has only an X axis. Its conversion must be named and must exist, like the
            // characteristic's own conversion.
            if (characteristic.Type == CharacteristicType.CURVE)
            {
                if (string.IsNullOrEmpty(characteristic.XAxisDescription.Conversion))
                {
                    characteristic.State |= ProjectItemState.CHARACTAXIS_CONVERSION_NULL;
                    Error(string.Format("error: Characteristic '{0}' X-AXIS does not have a Conversion method name specified", characteristic.Name), characteristic);
                }
                else if (!convertMethodNames.ContainsKey(characteristic.XAxisDescription.Conversion))
                {
                    characteristic.State |= ProjectItemState.CHARACTAXIS_CONVERSION_NOTEXIST;
                    Error(string.Format("error: Characteristic '{0}' X-AXIS specifies a Conversion method name '{1}' that does not exist in the project.", characteristic.Name, characteristic.XAxisDescription.Conversion), characteristic);
                }

                // A COM_AXIS axis takes its points from a separate axis points object. The
                // reference is only checked for presence in mcdNames, not for its kind.
                if (characteristic.XAxisDescription.AxisType == AxisType.COM_AXIS && !mcdNames.ContainsKey(characteristic.XAxisDescription.AxisPointsReference))
                {
                    characteristic.State |= ProjectItemState.XAXIS_REF_AXISPOINT_NOTEXIST;
                    Error(string.Format("error: Characteristic '{0}' X-AXIS axis_points reference  '{1}' that does not exist in the project.", characteristic.Name, characteristic.XAxisDescription.AxisPointsReference), characteristic);
                }

            }
            else if (characteristic.Type == CharacteristicType.MAP)
            {
                // A MAP has X and Y axes, and each gets the same conversion and COM_AXIS checks as
                // a CURVE's X axis, with its own flags where they differ.
                if (string.IsNullOrEmpty(characteristic.XAxisDescription.Conversion))
                {
                    characteristic.State |= ProjectItemState.CHARACTAXIS_CONVERSION_NULL;
                    Error(string.Format("error: Characteristic '{0}' X-AXIS does not have a Conversion method name specified", characteristic.Name), characteristic);
                }
                else if (!convertMethodNames.ContainsKey(characteristic.XAxisDescription.Conversion))
                {
                    characteristic.State |= ProjectItemState.CHARACTAXIS_CONVERSION_NOTEXIST;
                    Error(string.Format("error: Characteristic '{0}' X-AXIS specifies a Conversion method name '{1}' that does not exist in the project.", characteristic.Name, characteristic.XAxisDescription.Conversion), characteristic);
                }

                if (string.IsNullOrEmpty(characteristic.YAxisDescription.Conversion))
                {
                    characteristic.State |= ProjectItemState.CHARACTAXIS_CONVERSION_NULL;
                    Error(string.Format("error: Characteristic '{0}' Y-AXIS does not have a Conversion method name specified", characteristic.Name), characteristic);
                }
                else if (!convertMethodNames.ContainsKey(characteristic.YAxisDescription.Conversion))
                {
                    characteristic.State |= ProjectItemState.CHARACTAXIS_CONVERSION_NOTEXIST;
                    Error(string.Format("error: Characteristic '{0}' Y-AXIS specifies a Conversion method name '{1}' that does not exist in the project.", characteristic.Name, characteristic.YAxisDescription.Conversion), characteristic);
                }

                if (characteristic.XAxisDescription.AxisType == AxisType.COM_AXIS && !mcdNames.ContainsKey(characteristic.XAxisDescription.AxisPointsReference))
                {
                    characteristic.State |= ProjectItemState.XAXIS_REF_AXISPOINT_NOTEXIST;
                    Error(string.Format("error: Characteristic '{0}' X-AXIS axis_points reference  '{1}' that does not exist in the project.", characteristic.Name, characteristic.XAxisDescription.AxisPointsReference), characteristic);
                }

                // A missing Y-axis reference sets the Y-specific flag, so the user interface can
                // tell which axis is broken.
                if (characteristic.YAxisDescription.AxisType == AxisType.COM_AXIS && !mcdNames.ContainsKey(characteristic.YAxisDescription.AxisPointsReference))
                {
                    characteristic.State |= ProjectItemState.YAXIS_REF_AXISPOINT_NOTEXIST;
                    Error(string.Format("error: Characteristic '{0}' Y-AXIS axis_points reference  '{1}' that does not exist in the project.", characteristic.Name, characteristic.YAxisDescription.AxisPointsReference), characteristic);
                }
            }
            // This is the map-file warning, repeated for the full build.
            if (project.Symbols != null && string.IsNullOrEmpty(characteristic.KeyName) && !characteristic.ManualFlag)
            {                
                Warning(string.Format("warning: Characteristic '{0}' does not exist in the map file", characteristic.Name), characteristic);
            }       
        }

        /// <summary>
        /// Validates one axis points object in the same way as a characteristic's own checks,
        /// without the axis checks. It then copies this object's limits into every CURVE or MAP
        /// characteristic whose COM_AXIS points to it by name.
        /// </summary>
        public void UpdateAxisPointsState(AxisPoints axisPoint)
        {

            if (!axisPoint.ManualFlag)
            {
                axisPoint.Address = axisPoint.BaseAddress
                + project.GlobalOffsetAddress
                + axisPoint.IndividualOffsetAddress;
            }
            

            axisPoint.State = ProjectItemState.NONE;

            // Axis points share mcdNames with measurements and characteristics, so a name already
            // used by a measurement is reported here as a duplicate.
            if (string.IsNullOrEmpty(axisPoint.Name) || McdNames.ContainsKey(axisPoint.Name))
            {
                axisPoint.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("error: Duplication AxisPoints with name '{0}' in the project.", axisPoint.Name), axisPoint);
            }
            else if (!IsNameValid(axisPoint.Name))
            {
                axisPoint.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("name'{0}'  is not an identifier name ", axisPoint.Name),axisPoint);
            }
            else
            {
                McdNames.Add(axisPoint.Name, axisPoint);
            }

            if (string.IsNullOrEmpty(axisPoint.Conversion))
            {
                axisPoint.State |= ProjectItemState.CONVERSION_NULL;
                Error(string.Format("error: AxisPoints '{0}' does not have a Conversion method name specified", axisPoint.Name), axisPoint);
            }
            else if (!convertMethodNames.ContainsKey(axisPoint.Conversion))
            {
                axisPoint.State |= ProjectItemState.CONVERSION_IVALID;
                Error(string.Format("error: AxisPoints '{0}' specifies a Conversion method name '{1}' that does not exist in the project.", axisPoint.Name, axisPoint.Conversion), axisPoint);
            }

            if (string.IsNullOrEmpty(axisPoint.Deposit))
            {
                axisPoint.State |= ProjectItemState.DEPOSIT_NULL;
                Error(string.Format("error: AxisPoints '{0}' does not have a deposit name specified", axisPoint.Name), axisPoint);
            }
            else if (!layoutNames.ContainsKey(axisPoint.Deposit))
            {
                axisPoint.State |= ProjectItemState.DEPOSIT_IVALID;
                Error(string.Format("error: AxisPoints '{0}' specifies a deposit name '{1}' that does not exist in the project.", axisPoint.Name, axisPoint.Deposit), axisPoint);
            }
            else if (layoutNames.ContainsKey(axisPoint.Deposit))
            {
                // The layout compatibility rules match UpdateCharacteristicState, including the
                // FLOAT32_TASKING/FLOAT32_IEEE exception and the single-warning rule.
                RecordLayout layout = layoutNames[axisPoint.Deposit] as RecordLayout;
                if (layout == null || (layout.FunctionValues == null && layout.AxisPointsX == null))
                {
                    axisPoint.State |= ProjectItemState.DEPOSIT_TYPE_IVALID;
                    Warning(string.Format("warning: AxisPoint '{0}' contains a record layout '{1}' that has an incompatible data type ", axisPoint.Name, axisPoint.Deposit), axisPoint);
                }
                else
                {
                    bool bTypeWarned = false;
                    if (layout.FunctionValues != null && layout.FunctionValues.DataType != axisPoint.DataType)
                    {
                        if (axisPoint.DataType != DataType.FLOAT32_TASKING || layout.FunctionValues.DataType != DataType.FLOAT32_IEEE)
                        {
                            axisPoint.State |= ProjectItemState.DEPOSIT_TYPE_IVALID;
                            Warning(string.Format("warning: AxisPoint '{0}' contains a record layout '{1}' that has an incompatible data type ", axisPoint.Name, axisPoint.Deposit), axisPoint);
                            bTypeWarned = true;
                        }
                    }
                    if (!bTypeWarned && layout.AxisPointsX != null && layout.AxisPointsX.DataType != axisPoint.DataType)
                    {
                        if (axisPoint.DataType != DataType.FLOAT32_TASKING || layout.AxisPointsX.DataType != DataType.FLOAT32_IEEE)
                        {
                            axisPoint.State |= ProjectItemState.DEPOSIT_TYPE_IVALID;
                            Warning(string.Format("warning: AxisPoint '{0}' contains a record layout '{1}' that has an incompatible data type ", axisPoint.Name, axisPoint.Deposit), axisPoint);
                        }
                    }
                }
            }
            // This is the map-file warning, repeated for the full build.
            if (project.Symbols != null && string.IsNullOrEmpty(axisPoint.KeyName) && !axisPoint.ManualFlag)
            {   Warning(string.Format("warning: axisPoint '{0}' does not exist in the map file", axisPoint.Name), axisPoint);  }

            /*  Update Related Charateristics' Axis Information If Some Property Changed */
            foreach (Characteristic characteristic in project.Characteristics)
            {
                // Every characteristic is scanned, and the match is by axis points name. Both the
                // X axis of a CURVE and the X axis of a MAP can refer to this object.
                if (characteristic.Type == CharacteristicType.CURVE || characteristic.Type == CharacteristicType.MAP)
                {
                    if ((characteristic.XAxisDescription.AxisType == AxisType.COM_AXIS)
                        && characteristic.XAxisDescription.AxisPointsReference == axisPoint.Name)
                    {
                        // The four limits are copied so that a characteristic's shared axis always
                        // shows the current range of its axis points, even if that characteristic
                        // was already validated.
                        characteristic.XAxisDescription.LowerLimit = axisPoint.LowerLimit;
                        characteristic.XAxisDescription.UpperLimit = axisPoint.UpperLimit;
                        characteristic.XAxisDescription.ExtendedLowerLimit = axisPoint.ExtendedLowerLimit;
                        characteristic.XAxisDescription.ExtendedUpperLimit = axisPoint.ExtendedUpperLimit;
                    }
                }
                // Only MAP characteristics have a Y axis, so only they get the Y-axis copy.
                if (characteristic.Type == CharacteristicType.MAP)
                {
                    if ((characteristic.YAxisDescription.AxisType == AxisType.COM_AXIS)
                        && characteristic.YAxisDescription.AxisPointsReference == axisPoint.Name)
                    {
                        characteristic.YAxisDescription.LowerLimit = axisPoint.LowerLimit;
                        characteristic.YAxisDescription.UpperLimit = axisPoint.UpperLimit;
                        characteristic.YAxisDescription.ExtendedLowerLimit = axisPoint.ExtendedLowerLimit;
                        characteristic.YAxisDescription.ExtendedUpperLimit = axisPoint.ExtendedUpperLimit;
                    }
                }
            }
        }

        /*  Check the specified record layout.   */
        public void UpdateRecordLayoutState(RecordLayout recordLayout)
        {
            // Validates one record layout: its name must be unique and a valid identifier, and it
            // must define FNC_VALUES or AXIS_PTS_X. BuildAllItems runs this first so that deposits
            // can be resolved against layoutNames.
            recordLayout.State = ProjectItemState.NONE;

            // An empty or repeated layout name is an error, and the layout stays out of
            // layoutNames. Deposits naming it then fail their existence check.
            if (string.IsNullOrEmpty(recordLayout.Name) || layoutNames.ContainsKey(recordLayout.Name))
            {
                recordLayout.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("error: Duplication Recordlayout with name '{0}' in the project.", recordLayout.Name), recordLayout);
            }
            else if (!IsNameValid(recordLayout.Name))
            {
                recordLayout.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("name'{0}'  is not an identifier name ", recordLayout.Name),recordLayout);
            }
            else
            {
                LayoutNames.Add(recordLayout.Name, recordLayout);
            }

            // A layout with neither element cannot carry a data type. Characteristic checks would
            // also report this layout as incompatible.
            if (recordLayout.FunctionValues == null && recordLayout.AxisPointsX == null)
            {
                recordLayout.State |= ProjectItemState.LAYOUT_NULL_FUNCAXISX;
                Error(string.Format("error: Record Layout '{0}' has neither a FNC_VALUES nor an AXIS_PTS_X defined.", recordLayout.Name), recordLayout);
            }
        }

        /// <summary>
        /// Validates one verbal conversion table's name and contents and registers it for the
        /// conversion method checks. BuildAllItems runs it before UpdateConversionMethodState.
        /// </summary>
        public void UpdateConversionTableState(VerbalConversionTable conversionTable)
        {
            conversionTable.State = ProjectItemState.NONE;

            if (string.IsNullOrEmpty(conversionTable.Name) || convertTableNames.ContainsKey(conversionTable.Name))
            {
                conversionTable.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("error: Duplication Conversiontable with name '{0}' in the project.", conversionTable.Name), conversionTable);
            }
            else if (!IsNameValid(conversionTable.Name))
            {
                conversionTable.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("name'{0}'  is not an identifier name ", conversionTable.Name), conversionTable);
            }
            else
            {
                convertTableNames.Add(conversionTable.Name, conversionTable);
            }

            // A table with no value rows is an error, even when the name is valid.
            if (conversionTable.Values.Count == 0)
            {
                conversionTable.State |= ProjectItemState.CONVERSIONTABLE_NORECORD;
                Error(string.Format("error: Conversion Table '{0}' does not contain any values.", conversionTable.Name), conversionTable);
            }
            // Tables built from symbol-file enumerations carry a KeyName. The map-file warning
            // follows the same rule as the other items.
            if (project.Symbols != null && string.IsNullOrEmpty(conversionTable.KeyName) && !conversionTable.ManualFlag)
            {
                Warning(string.Format("warning: conversionTable '{0}' does not exist in the map file", conversionTable.Name), conversionTable);
            }
        }

        /// <summary>
        /// Validates one conversion method and registers it. The checks after the name depend on
        /// its ConversionType: table-based types must name an existing table of the same type,
        /// RAT_FUNC needs usable coefficients, FORM needs a formula, and any other type is
        /// reported.
        /// </summary>
        public void UpdateConversionMethodState(ConversionMethod conversionMethod)
        {
            conversionMethod.State = ProjectItemState.NONE;

            if (string.IsNullOrEmpty(conversionMethod.Name) || convertMethodNames.ContainsKey(conversionMethod.Name))
            {
                conversionMethod.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("error: Duplication Conversiontable with name '{0}' in the project.", conversionMethod.Name), conversionMethod);
            }
            else if (!IsNameValid(conversionMethod.Name))
            {
                conversionMethod.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("name'{0}'  is not an identifier name ", conversionMethod.Name),conversionMethod);
            }
            else
            {
                convertMethodNames.Add(conversionMethod.Name, conversionMethod);
            }

            // A missing Format is only a warning. The method is still usable in the checks that
            // follow.
            if (conversionMethod.Format == null)
            {
                conversionMethod.State |= ProjectItemState.FORMAT_NULL;
                Warning(string.Format("warning: Conversion Method '{0}' does not have a Format specified.", conversionMethod.Name), conversionMethod);
            }

            // TAB_INTP, TAB_NOINTP and TAB_VERB share the table checks. Every other case handles
            // its own type.
            switch (conversionMethod.ConversionType)
            {
                case ConversionType.TAB_INTP:
                case ConversionType.TAB_NOINTP:
                case ConversionType.TAB_VERB:
                    if (string.IsNullOrEmpty(conversionMethod.ConversionTable))
                    {
                        conversionMethod.State |= ProjectItemState.CONVERSION_NULL;
                        Error(string.Format("error: Conversion Method '{0}' does not have a Conversion Table name specified.", conversionMethod.Name), conversionMethod);
                    }
                    else if (!convertTableNames.ContainsKey(conversionMethod.ConversionTable))
                    {
                        conversionMethod.State |= ProjectItemState.CONVERSION_IVALID;
                        Error(string.Format("error: Conversion Method '{0}' specifies a Conversion Table '{1}' that does not exist in the project.",
                            conversionMethod.Name, conversionMethod.ConversionTable), conversionMethod);
                    }
                    else
                    {
                        Object value;
                        // The table must declare the same ConversionType as the method. For
                        // example, a TAB_VERB method pointing at a TAB_INTP table is an error.
                        if (convertTableNames.TryGetValue(conversionMethod.ConversionTable, out value))
                        {
                            VerbalConversionTable conversionTable = value as VerbalConversionTable;
                            if (conversionTable != null && conversionMethod.ConversionType != conversionTable.ConversionType)
                            {
                                conversionMethod.State |= ProjectItemState.CONVERSION_IVALID;
                                Error(string.Format("error: Conversion Method '{0}' specifies a Conversion Table '{1}' has different Conversion Type that defines in Conversion Table in the project.",
                                    conversionMethod.Name, conversionMethod.ConversionTable), conversionMethod);
                            }
                        }
                    }
                    break;
                // In ASAP2, a,b,c are the numerator coefficients and d,e,f the denominator
                // coefficients of the rational function. All-zero numerator and all-zero
                // denominator are each reported separately.
                case ConversionType.RAT_FUNC:
                    if (conversionMethod.CoefficientA == 0.0 && conversionMethod.CoefficientB == 0.0 && conversionMethod.CoefficientC == 0.0)
                    {
                        conversionMethod.State |= ProjectItemState.TABLECOEFFICIENTS_ABC_ZERO;
                        Error(string.Format("error: Conversion Method '{0}' cannot have coefficients a, b, and c all equal to zero.", conversionMethod.Name), conversionMethod);
                    }
                    if (conversionMethod.CoefficientD == 0.0 && conversionMethod.CoefficientE == 0.0 && conversionMethod.CoefficientF == 0.0)
                    {
                        conversionMethod.State |= ProjectItemState.TABLECOEFFICIENTS_DEF_ZERO;
                        Error(string.Format("error: Conversion Method '{0}' cannot have coefficients d, e, and f all equal to zero.", conversionMethod.Name), conversionMethod);
                    }
                    break;
                // A FORM method needs a formula text. Its syntax is not checked here.
                case ConversionType.FORM:
                    if (string.IsNullOrEmpty(conversionMethod.Formula))
                    {
                        conversionMethod.State |= ProjectItemState.TABLE_FORMULA_NULL;
                        Error(string.Format("error: Conversion Method '{0}' does not have a Formula ", conversionMethod.Name), conversionMethod);
                    }
                    break;
                // Any other conversion type is reported as unsupported.
                default:
                    conversionMethod.State |= ProjectItemState.TABLE_CONVERSIONTYPE_ERROR;
                    Error(string.Format("error: Unsupported conversion method type {0}", conversionMethod.ConversionType), conversionMethod);
                    break;
            }
        }

        /// <summary>
        /// This overload treats a repeated group name as an error. BuildAllItems uses it.
        /// </summary>
        public void UpdateGroupState(Group group)
        {
            UpdateGroupState(group, true);
        }

        /// <summary>
        /// Validates one group. It checks its name, then each of its three reference lists:
        /// measurements, characteristics and subgroups. With bMustBeUnique false, a repeated name
        /// is accepted without a message, but an empty name is still an error.
        /// </summary>
        public void UpdateGroupState(Group group, bool bMustBeUnique)
        {
            group.State = ProjectItemState.NONE;

            // A repeated name is never added to groupNames again, whatever bMustBeUnique says.
            if (string.IsNullOrEmpty(group.Name) || groupNames.ContainsKey(group.Name))
            {
                if (bMustBeUnique || string.IsNullOrEmpty(group.Name))
                {
                    group.State |= ProjectItemState.NAME_DUPLIATION;
                    Error(string.Format("error: Duplication Group with name '{0}' in the project.", group.Name), group);
                }
            }
            else if (!IsNameValid(group.Name))
            {
                group.State |= ProjectItemState.NAME_DUPLIATION;
                Error(string.Format("name'{0}'  is not an identifier name ", group.Name),group);
            }
            else
            {
                groupNames.Add(group.Name, group);
            }

            /*  Check all must-be unique ref measurements. */
            Dictionary<String, String> sameElems = new Dictionary<string, string>();
            // Each referenced measurement must exist in mcdNames as a Measurement. A missing one
            // is only a warning, while a reference listed twice in one group is an error.
            foreach (GroupElement element in group.RefMeasurements)
            {
                if (!McdNames.ContainsKey(element.Name) || !(McdNames[element.Name] is Measurement))
                {
                    group.State |= ProjectItemState.REFMEASREMENT_NOT_EXISTED;
                    Warning(string.Format("warning: Group {0}'s Ref measurement '{1}' does not exist in the project.", group.Name, element.Name), group);
                }
                else if (sameElems.ContainsKey(element.Name))
                {
                    group.State |= ProjectItemState.REFMEASREMENT_DUPLICATION;
                    Error(string.Format("error: Duplication refmeasurement: Group {0}'s refmeasurement '{1}'", group.Name, element.Name), group);
                }
                else
                {
                    sameElems.Add(element.Name, element.Name);
                }
            }

            /*  Check all must-be unique ref characteristics. */
            sameElems.Clear();
            // Unlike measurements, a missing referenced characteristic is an error.
            foreach (GroupElement element in group.RefCharacteristis)
            {
                if (!McdNames.ContainsKey(element.Name) || !(McdNames[element.Name] is Characteristic))
                {
                    group.State |= ProjectItemState.REFCHARACTERISTIC_NOT_EXISTED;
                    Error(string.Format("error: Group {0}'s Ref characteristic '{1}' does not exist in the project.", group.Name, element.Name), group);
                }
                else if (sameElems.ContainsKey(element.Name))
                {
                    group.State |= ProjectItemState.REFCHARACTERISTIC_DUPLICATION;
                    Error(string.Format("error: Duplication refcharacteristic: Group {0}'s  refcharacteristic '{1}'", group.Name, element.Name), group);
                }
                else
                {
                    sameElems.Add(element.Name, element.Name);
                }
            }

            /*  Check all sub groups. */
            sameElems.Clear();
            // A subgroup may name any group seeded into refSubGroup by BuildAllItems. This allows
            // references to groups checked later. Only repeats within this group's own list count
            // as duplicates.
            foreach (GroupElement element in group.SubGroups)
            {
                if (!refSubGroup.ContainsKey(element.Name) && !groupNames.ContainsKey(element.Name))
                {
                    group.State |= ProjectItemState.SUBGROUP_NOT_EXISTED;
                    Error(string.Format("Group {0}'s subgroup '{1}' does not exist in the project.", group.Name, element.Name), group);
                }
                else if (sameElems.ContainsKey(element.Name))
                {
                    group.State |= ProjectItemState.NAME_DUPLIATION;
                    Error(string.Format("error: Duplication subgroup: Group {0}'s  subgroup '{1}'", group.Name, element.Name), group);
                }
                else
                {
                    if (element.Equals(group.Name))
                    {
                        group.State |= ProjectItemState.NAME_DUPLIATION;
                        Error(string.Format("error: Duplication subgroup: Group {0}'s  includes itself '{1}'", group.Name, element.Name), group);
                    }
                    sameElems.Add(element.Name, element.Name);

                    // Each accepted subgroup reference raises the count that BuildAllItems later
                    // uses to reject root groups that appear as subgroups.
                    if (!refSubGroup.ContainsKey(element.Name))
                    {
                        refSubGroup.Add(element.Name, 1);
                    }
                    else
                    {
                        refSubGroup[element.Name]++;
                    }

                }
            }
        }

        /// <summary>
        /// Returns the name of a record layout for a data type. With LayoutType 0 it matches
        /// FNC_VALUES, and with any other value it matches AXIS_PTS_X. If none exists, it creates a
        /// layout, registers it in LayoutNames and adds it to the project.
        /// </summary>
        private string GetRightLayoutName(DataType datatype, int LayoutType)
        {
            bool bFoundLayout = false;
            RecordLayout resultLayout = null;
            string strDataType = datatype.ToString();
            if (!string.IsNullOrEmpty(strDataType))
            {
                // The first layout in project order whose relevant element has this exact data
                // type is reused.
                foreach (RecordLayout layout in this.project.RecordLayouts)
                {
                    if (LayoutType == 0)
                    {
                        if (layout != null && layout.FunctionValues != null && layout.FunctionValues.DataType == datatype)
                        {
                            bFoundLayout = true;
                            resultLayout = layout;
                            break;
                        }
                    }
                    else
                    {
                        if (layout != null && layout.AxisPointsX != null && layout.AxisPointsX.DataType == datatype)
                        {
                            bFoundLayout = true;
                            resultLayout = layout;
                            break;
                        }
                    }
                }

                if (!bFoundLayout)
                {
                    resultLayout = new RecordLayout();
                    if (resultLayout != null)
                    {
                        resultLayout.KeyName = strDataType;
                        if (LayoutType == 0)
                        {
                            // Example: UBYTE gives "__UBYTE_S" for function-value layouts and
                            // "SSV__UBYTE_S" for axis-point layouts.
                            resultLayout.Name = "__" + strDataType + "_S";
                        }
                        else
                        {
                            resultLayout.Name = "SSV__" + strDataType + "_S";
                        }
                        // Digits are appended cumulatively, not replaced. If "__UBYTE_S" and
                        // "__UBYTE_S1" are both taken, the next tries are "__UBYTE_S12" and then
                        // "__UBYTE_S123". Only names present in LayoutNames are avoided.
                        for (int i = 1; LayoutNames.ContainsKey(resultLayout.Name); i++)
                        {
                            resultLayout.Name += i.ToString();
                        }
                        if (LayoutType == 0)
                        {
                            // The new layout gets one element at position 1 with DIRECT
                            // addressing, either COLUMN_DIR function values or increasing axis
                            // points.
                            resultLayout.FunctionValues = new FunctionValuesRecordLayoutElement();
                            resultLayout.FunctionValues.DataType = datatype;
                            resultLayout.FunctionValues.Position = 1;
                            resultLayout.FunctionValues.IndexMode = IndexMode.COLUMN_DIR;
                            resultLayout.FunctionValues.AddressType = AddressType.DIRECT;
                        }
                        else
                        {
                            resultLayout.AxisPointsX = new AxisPointsXyzRecordLayoutElement();
                            resultLayout.AxisPointsX.DataType = datatype;
                            resultLayout.AxisPointsX.Position = 1;
                            resultLayout.AxisPointsX.IndexOrder = IndexOrder.INDEX_INCR;
                            resultLayout.AxisPointsX.AddressType = AddressType.DIRECT;
                        }
                        // Registering the layout in both places lets the next request for the same
                        // data type find and reuse it.
                        this.LayoutNames.Add(resultLayout.Name, resultLayout);
                        this.project.RecordLayouts.Add(resultLayout);
                    }
                }
            }
            if (resultLayout != null)
            {
                return resultLayout.Name;
            }
            return null;
        }

        /// <summary>
        /// Walks characteristics and then axis points whose State still carries layout flags from
        /// the last BuildAllItems. For each one it asks the user whether to replace the Deposit
        /// with a layout matching the item's data type. No rebuild happens here, so State flags
        /// stay as they were until the user rebuilds.
        /// </summary>
        public void FixLayOut()
        {
            int nErrors = 0;
            int nWarnings = 0;
            int nErrorsFixed = 0;
            int nWarningsFixes = 0;
            // Errors and warnings are asked through separate dialog instances, with separate
            // captions.
            MessageDlg errorDlg = new MessageDlg();
            MessageDlg warningDlg = new MessageDlg();
            MessageDlgResult res;
            foreach (Characteristic characteristic in this.project.Characteristics)
            {
                if ((characteristic.State & ProjectItemState.DEPOSIT_NULL) > 0 ||
                    (characteristic.State & ProjectItemState.DEPOSIT_IVALID) > 0 ||
                    (characteristic.State & ProjectItemState.DEPOSIT_TYPE_IVALID) > 0)
                {
                    // A data-type mismatch counts as a warning, while a missing or unknown deposit
                    // counts as an error, matching how the validators reported them.
                    if ((characteristic.State & ProjectItemState.DEPOSIT_TYPE_IVALID) > 0)
                    {
                        nWarnings++;
                        res = warningDlg.ShowMemoryDialog(string.Format("There is a record layout warning\r\nin the characteristic '{0}'\r\nDo you want to fix the warning?", characteristic.Name), "Record Layout Warnings");
                    }
                    else
                    {
                        nErrors++;
                        res = errorDlg.ShowMemoryDialog(string.Format("There is a record layout error\r\nin the characteristic '{0}'\r\nDo you want to fix the error?", characteristic.Name), "Record Layout Errors");
                    }
                    if (res == MessageDlgResult.Yes)
                    {
                        DataType datatype = characteristic.DataType;
                        // A FLOAT32_TASKING item is given a FLOAT32_IEEE layout. The validators
                        // accept that pairing, so the item will not be flagged again.
                        if (datatype == DataType.FLOAT32_TASKING)
                            datatype = DataType.FLOAT32_IEEE;
                        // LayoutType 0 selects or creates a function-value layout for
                        // characteristics.
                        string layoutName = GetRightLayoutName(datatype, 0);
                        if (!string.IsNullOrEmpty(layoutName))
                        {
                            characteristic.Deposit = layoutName;
                        }
                        if ((characteristic.State & ProjectItemState.DEPOSIT_TYPE_IVALID) > 0)
                        {
                            nWarningsFixes++;
                        }
                        else
                        {
                            nErrorsFixed++;
                        }
                        // Marking the project changed lets the rest of the application know it
                        // needs saving.
                        this.project.Changed = true;
                    }
                    else if (res == MessageDlgResult.No)
                    {
                        // A "No" answer skips this item and moves on to the next.
                        continue;
                    }
                    else if (res == MessageDlgResult.Cancel)
                    {
                        // Cancel stops both loops at once. The summary box is skipped even if
                        // earlier items were already changed.
                        return;
                    }
                }
            }
            foreach (AxisPoints axisPoint in this.project.AxisPoints)
            {
                if ((axisPoint.State & ProjectItemState.DEPOSIT_NULL) > 0 ||
                    (axisPoint.State & ProjectItemState.DEPOSIT_IVALID) > 0 ||
                    (axisPoint.State & ProjectItemState.DEPOSIT_TYPE_IVALID) > 0)
                {
                    if ((axisPoint.State & ProjectItemState.DEPOSIT_TYPE_IVALID) > 0)
                    {
                        nWarnings++;
                        res = warningDlg.ShowMemoryDialog(string.Format("There is a record layout warning\r\nin the axispoint '{0}'\r\nDo you want to fix the warning?", axisPoint.Name), "Record Layout Warnings");
                    }
                    else
                    {
                        nErrors++;
                        res = errorDlg.ShowMemoryDialog(string.Format("There is a record layout error\r\nin the axispoint '{0}'\r\nDo you want to fix the error?", axisPoint.Name), "Record Layout Errors");
                    }
                    if (res == MessageDlgResult.Yes)
                    {
                        DataType datatype = axisPoint.DataType;
                        if (datatype == DataType.FLOAT32_TASKING)
                            datatype = DataType.FLOAT32_IEEE;
                        // LayoutType 1 selects or creates an axis-point layout for axis points.
                        string layoutName = GetRightLayoutName(datatype, 1);
                        if (!string.IsNullOrEmpty(layoutName))
                        {
                            axisPoint.Deposit = layoutName;
                        }
                        if ((axisPoint.State & ProjectItemState.DEPOSIT_TYPE_IVALID) > 0)
                        {
                            nWarningsFixes++;
                        }
                        else
                        {
                            nErrorsFixed++;
                        }
                        this.project.Changed = true;
                    }
                    else if (res == MessageDlgResult.No)
                    {
                        continue;
                    }
                    else if (res == MessageDlgResult.Cancel)
                    {
                        return;
                    }
                }
            }
            // The summary appears only if at least one item was changed. It reports how many items
            // were asked about and how many were changed, split into errors and warnings.
            if (nWarningsFixes > 0 || nErrorsFixed>0)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("There are {0} record layout errors and {1} warnings need to be fixed,Fixed {2} errors and {3} warnings. \r\nPlease Rebuild the whole project again", nErrors, nWarnings, nErrorsFixed, nWarningsFixes), "Fix Record Layout", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /* Update all Project Items .*/
        public void UpdateAllA2lAddress()
        {
            /*Update All Measurements .*/
            foreach (Measurement measurement in project.Measurements)
            {
                // Recomputes every non-manual address with the same formula the validators use.
                // Callers run it after the global offset or base addresses change, without doing a
                // full validation.
                if (!measurement.ManualFlag)
                {
                    measurement.Address = measurement.BaseAddress
                        + project.GlobalOffsetAddress
                        + measurement.IndividualOffsetAddress;
                }
            }

            /*  Update AxisPoints. */
            foreach (AxisPoints axisPoint in project.AxisPoints)
            {
                if (!axisPoint.ManualFlag)
                {
                    axisPoint.Address = axisPoint.BaseAddress
                        + project.GlobalOffsetAddress
                        + axisPoint.IndividualOffsetAddress;
                }
            }

            /*  Update Characteristics. */
            foreach (Characteristic characteristic in project.Characteristics)
            {
                if (!characteristic.ManualFlag)
                {
                    characteristic.Address = characteristic.BaseAddress
                        + project.GlobalOffsetAddress
                        + characteristic.IndividualOffsetAddress;
                }
            }
        }

        /// <summary>
        /// Returns the index-th "|"-separated part of a key name. Example with "M|v|x": index 0
        /// gives "M", 1 gives "v", 2 gives "x", and 3 gives null.
        /// </summary>
        public string GetKeyPartName(string keyName, int index)
        {
            int aliasindex;
            int realindex = 0; ;
            string rname = null;
            if (String.IsNullOrEmpty(keyName)) return null;
            aliasindex = keyName.IndexOf("|", 0);
            // A key with no "|" or a leading "|" has no parts, so every index, including 0,
            // returns null. A negative index also returns null.
            if (aliasindex <= 0 || index < 0)
                return rname;
            rname = keyName.Substring(0, aliasindex);
            keyName = keyName.Substring(aliasindex + 1);
            // Each pass moves to the next part. If no "|" is left, the remainder is the last part
            // and the loop stops early, so an index past the end leaves realindex short and
            // returns null.
            while (realindex < index && keyName.Length > 0)
            {
                realindex++;
                aliasindex = keyName.IndexOf("|", 0);
                if (aliasindex == -1)
                {
                    rname = keyName.Substring(0, keyName.Length);
                    break;
                }
                rname = keyName.Substring(0, aliasindex);
                keyName = keyName.Substring(aliasindex + 1);

            }
            if (realindex == index)
                return rname;
            return null;
        }

        /// <summary>
        /// Resolves a "module|variable|child|..." key against the loaded symbols. The first part
        /// selects the module, the second selects a top-level variable, and each further part
        /// descends into childVariables.
        /// </summary>
        private ASAP2Generator.Ieee695.Variable FindVariableByKeyName(string keyName)
        {
            int index;
            string name = null;
            ASAP2Generator.Ieee695.Variable currentVariable = null;

            if (String.IsNullOrEmpty(keyName)) return null;
            name = GetKeyPartName(keyName, 0);
            if (String.IsNullOrEmpty(name)) return null;

            // Without a symbol file there is nothing to search.
            if (project.Symbols == null) return null;

            foreach (ASAP2Generator.Ieee695.Module module in project.Symbols.Values)
            {
                if (name.Equals(module.Name))
                {
                    index = 1;
                    // Part 1 is the top-level variable name. A key with only a module part finds
                    // nothing.
                    name = GetKeyPartName(keyName, index);
                    if (!String.IsNullOrEmpty(name))
                    {
                        foreach (ASAP2Generator.Ieee695.Variable variable in module.TreeVariables.Values)
                        {
                            if (name.Equals(variable.Name))
                            {
                                ASAP2Generator.Ieee695.Variable temp;
                                currentVariable = variable;
                                // Descent continues part by part until the parts run out or a
                                // child is missing.
                                name = GetKeyPartName(keyName, ++index);
                                temp = variable;
                                while (!String.IsNullOrEmpty(name))
                                {
                                    currentVariable = FindChildVariableByName(temp, name);
                                    // When a child is missing, the loop stops with currentVariable
                                    // null, so the whole lookup returns null rather than the
                                    // nearest parent.
                                    if (currentVariable == null) break;
                                    temp = currentVariable;
                                    name = GetKeyPartName(keyName, ++index);
                                }
                                // The search ends at the first top-level variable with the
                                // matching name. Later modules are not tried.
                                return currentVariable;
                            }
                        }

                    }
                }
            }
            return currentVariable;

        }

        /// <summary>
        /// A linear, case-sensitive search of one level of children. It returns the first child
        /// with the given name, or null if the parent has no children.
        /// </summary>
        private ASAP2Generator.Ieee695.Variable FindChildVariableByName(ASAP2Generator.Ieee695.Variable parentVariable, string variableName)
        {
            if (parentVariable.childVariables == null)
                return null;
            foreach (ASAP2Generator.Ieee695.Variable var in parentVariable.childVariables)
            {
                if (variableName.Equals(var.Name))
                {
                    return var;
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds McdAssociatedItems from each non-manual item's OriginalName, translated into
        /// the "|"-separated key format used for symbol variables. It clears every such item's
        /// KeyName and every table's KeyName, so only the InitializeProjectState pass that follows
        /// can set them again.
        /// </summary>
        public void InitializeProjectDictionaryKeyName()
        {
            string strKeyName = null;
            McdAssociatedItems.Clear();

            /*Iterate  all Measurements Variables.*/
            foreach (Measurement measurement in project.Measurements)
            {
                if (!measurement.ManualFlag)
                {
                    // The KeyName is cleared first. An item whose variable is no longer found ends
                    // up with no KeyName and draws the "not in the map file" warning.
                    measurement.KeyName = null;
                    strKeyName = GetProjectItemKeyNameFromOriginalName(measurement.OriginalName);
                    // When the update mode ignores both module and type, an item whose
                    // OriginalName cannot be resolved falls back to its plain Name as the key.
                    if (string.IsNullOrEmpty(strKeyName) && (FileTypeUpdate.UpdateMode & UpdateType.NO_MODULE) > 0 && (FileTypeUpdate.UpdateMode & UpdateType.NO_TYPE) > 0)
                    {
                        strKeyName = measurement.Name;
                    }
                    // When two items resolve to the same key, the first one wins. The second is
                    // left out and never receives symbol data.
                    if (!string.IsNullOrEmpty(strKeyName) && (!McdAssociatedItems.ContainsKey(strKeyName)))
                    {
                        McdAssociatedItems.Add(strKeyName, measurement);
                    }
                }
            }

            /*  Iterate all Characteristics Variables. */
            foreach (Characteristic characteristic in project.Characteristics)
            {
                if (!characteristic.ManualFlag)
                {
                    characteristic.KeyName = null;
                    strKeyName = GetProjectItemKeyNameFromOriginalName(characteristic.OriginalName);
                    if (string.IsNullOrEmpty(strKeyName) && (FileTypeUpdate.UpdateMode & UpdateType.NO_MODULE) > 0 && (FileTypeUpdate.UpdateMode & UpdateType.NO_TYPE) > 0)
                    {
                        strKeyName = characteristic.Name;
                    }
                    if (!string.IsNullOrEmpty(strKeyName) && (!McdAssociatedItems.ContainsKey(strKeyName)))
                    {
                        McdAssociatedItems.Add(strKeyName, characteristic);
                    }
                }
            }

            /*  Iterate all AxisPoints. */
            foreach (AxisPoints axisPoint in project.AxisPoints)
            {
                if (!axisPoint.ManualFlag)
                {
                    axisPoint.KeyName = null;
                    strKeyName = GetProjectItemKeyNameFromOriginalName(axisPoint.OriginalName);
                    if (string.IsNullOrEmpty(strKeyName) && (FileTypeUpdate.UpdateMode & UpdateType.NO_MODULE) > 0 && (FileTypeUpdate.UpdateMode & UpdateType.NO_TYPE) > 0)
                    {
                        strKeyName = axisPoint.Name;
                    }
                    // The same key can belong to a CURVE characteristic and to its axis points.
                    // Those axis points are stored under a derived key so that
                    // InitializeVariableState can find them through the characteristic's variable.
                    if (!string.IsNullOrEmpty(strKeyName))
                    {
                        bool bNeedAddNew = false;
                        // Example: the key "M|tbl__X" splits at the last "__" into "M|tbl". If
                        // "M|tbl" is a CURVE characteristic, the axis points are stored under
                        // "M|tbl__".
                        int  nFindUnderlineP = strKeyName.LastIndexOf("__");
                        if (nFindUnderlineP != -1)
                        {
                            string charactName = strKeyName.Substring(0, nFindUnderlineP);
                            if(McdAssociatedItems.ContainsKey(charactName)){
                                Characteristic charact = McdAssociatedItems[charactName] as Characteristic;
                                if (charact != null)
                                {
                                    if (charact.Type == CharacteristicType.CURVE)
                                    {
                                        bNeedAddNew = true;
                                        charactName += "__";
                                        if (!McdAssociatedItems.ContainsKey(charactName))
                                        {
                                            McdAssociatedItems.Add(charactName, axisPoint);
                                        }
                                    }
                                }
                            }
                        }
                        // Keys without a CURVE prefix go through the normal path. If the key is
                        // already taken by a CURVE characteristic, the axis points are stored
                        // under key + "(Multi)". Example: "M|tbl" becomes "M|tbl(Multi)".
                        if (!bNeedAddNew)
                        {
                            if (!McdAssociatedItems.ContainsKey(strKeyName))
                            {
                                McdAssociatedItems.Add(strKeyName, axisPoint);
                            }
                            else
                            {
                                Characteristic charact = McdAssociatedItems[strKeyName] as Characteristic;
                                if (charact != null)
                                {
                                    if (charact.Type == CharacteristicType.CURVE)
                                    {
                                        strKeyName += "(Multi)";
                                        McdAssociatedItems.Add(strKeyName, axisPoint);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Verbal tables get no key mapping here. Only their KeyName is cleared.
            ConversionTableAssociatedItems.Clear();
            foreach (VerbalConversionTable vct in project.VerbalConversionTables)
            {
                vct.KeyName = null;
            }
        }

        /// <summary>
        /// Replaces each verbal conversion table whose OriginalName resolves to an enumeration in
        /// the symbols with a table rebuilt from that enumeration's constants. The table keeps its
        /// existing Name, so conversion methods that refer to it still resolve.
        /// </summary>
        public void InitializeUpdateConversionTable()
        {
            Dictionary<VerbalConversionTable, VerbalConversionTable> updateVCTs = new Dictionary<VerbalConversionTable, VerbalConversionTable>();
            if (project.Symbols != null && updateVCTs != null)
            {
                foreach (VerbalConversionTable vct in project.VerbalConversionTables)
                {
                    if (!string.IsNullOrEmpty(vct.OriginalName))
                    {
                        // Only tables whose original type resolves to an enumeration are rebuilt.
                        // Tables without a match are left unchanged.
                        ASAP2Generator.Ieee695.Type type = project.GetEnumType(vct.OriginalName);
                        if (type is ASAP2Generator.Ieee695.Enumeration)
                        {
                            VerbalConversionTable vcTable = CreateVerbalConversionTable(type as ASAP2Generator.Ieee695.Enumeration);
                            if (vcTable != null)
                            {
                                if (!string.IsNullOrEmpty(vct.Name))
                                {
                                    // The old Name is copied over, so a CONVERSION reference by
                                    // name survives the rebuild.
                                    vcTable.Name = vct.Name;
                                }
                                updateVCTs.Add(vct, vcTable);
                            }
                        }
                    }
                }
            }
            // The swaps are collected first and applied after the loop, so the table list is not
            // changed while it is being enumerated. Each rebuilt table is removed and then added
            // again rather than edited in place.
            foreach (KeyValuePair<VerbalConversionTable, VerbalConversionTable> vk in updateVCTs)
            {
                project.VerbalConversionTables.Remove(vk.Key);
                project.VerbalConversionTables.Add(vk.Value);
            }

        }

        /// <summary>
        /// Turns an OriginalName such as "M|arr[{Color&amp;RED}]" into a symbol key such as
        /// "M|arr[2]". It replaces each part's "{type&amp;constant}" placeholder with the
        /// constant's numeric value. A name with no "|" is returned as it is, and a name with an
        /// unresolvable placeholder or only one part yields null.
        /// </summary>
        private string GetProjectItemKeyNameFromOriginalName(string originalName)
        {
            string varName = null;
            string validName = null;
            if (string.IsNullOrEmpty(originalName) || project.Symbols == null)
                return null;
            
            int begin, end,end1;

            int enumValue = 0;
            string varType, enumName;
            int i = 0;
            varName = GetKeyPartName(originalName, i);
            // A name without "|" has no part 0, so it is returned unchanged rather than
            // translated.
            if (string.IsNullOrEmpty(varName)) return originalName;
            try
            {
                while (!string.IsNullOrEmpty(varName))
                {
                    // The parts are joined again with "|" in the same order, giving the same
                    // layout as GetSelectedVariableKeyName.
                    if (i > 0) validName += "|";
                    // Only the first "{...}" in each part is replaced. The type name runs from "{"
                    // to "&", and the constant name from "&" to "}".
                    begin = varName.IndexOf('{');
                    if (begin != -1)
                    {
                        end = varName.IndexOf('&');
                        // A missing "&", an empty type name, a missing "}" or an empty constant
                        // name makes the whole name unresolvable.
                        if (end == -1 || end <= (begin + 1))
                            return null;
                        varType = varName.Substring(begin + 1, end - begin -1);
                        end1 = varName.IndexOf('}');
                        if (end1 == -1 || end1 <= (end + 1))
                            return null;
                        enumName = varName.Substring(end + 1, end1 - end -1);
                        ASAP2Generator.Ieee695.Type type = project.GetEnumType(varType);
                        bool enumValueFound = false;
                        ASAP2Generator.Ieee695.EnumerationConstant[] consts;
                        int enumsize;
                        // This requires the looked-up type to be an enumeration. If the cast gives
                        // null, the exception is caught below and the result is null.
                        if (type != null)
                        {
                            enumsize = (type as ASAP2Generator.Ieee695.Enumeration).Constants.Count;
                            consts = (type as ASAP2Generator.Ieee695.Enumeration).Constants.ToArray();
                            for (int enumIndex = 0; enumIndex < enumsize; enumIndex++)
                            {
                                if (consts[enumIndex].Name == enumName)
                                {
                                    enumValue = consts[enumIndex].Value;
                                    enumValueFound = true;
                                    break;
                                }
                            }
                        }
                        // Example: if constant RED has value 2, "arr[{Color&RED}]" becomes "arr["
                        // + "2" + "]". A constant name not found in the enumeration makes the
                        // whole key unresolvable.
                        if (enumValueFound)
                        {
                            if (varName.Length > end1 )
                                varName = varName.Substring(0, begin) + enumValue.ToString() + varName.Substring(end1 + 1);
                            else 
                                varName = varName.Substring(0, begin) + enumValue.ToString();

                        }
                        else
                        {
                            return null;
                        }
                    }
                    validName += varName;
                    i++;
                    varName = GetKeyPartName(originalName, i);
                }

                // At least two parts, module and variable, are needed for a usable key. "M|" alone
                // yields null.
                if (i <= 1)
                    return null;
                return String.Format("{0}", validName);
            }
            catch (Exception ) { return null; }

            

        }

        /// <summary>
        /// Builds a verbal conversion table with one (value, name) row per enumeration constant, in
        /// constant order. The table is named and keyed by the enumeration's name, and its
        /// OriginalName is the enumeration's alias.
        /// </summary>
        private VerbalConversionTable CreateVerbalConversionTable(ASAP2Generator.Ieee695.Enumeration enumeration)
        {
            VerbalConversionTable vct = new VerbalConversionTable(enumeration.Name);

            vct.KeyName = enumeration.Name;
            vct.OriginalName = enumeration.AliasName;
            foreach (ASAP2Generator.Ieee695.EnumerationConstant cnumValue in enumeration.Constants)
            {
                vct.Values.Add(new VerbalConversionTableValue(cnumValue.Value, cnumValue.Name));
            }
            return vct;
        }

        /// <summary>
        /// Walks every variable tree of every module and applies symbol data to the project items
        /// matched in McdAssociatedItems. InitializeProjectDictionaryKeyName must have run first.
        /// This overload discards the list of matched variables.
        /// </summary>
        public void InitializeProjectState()
        {
            if (project.Symbols == null)
            {
                return;
            }
            // With an empty association map nothing could match, so the walk over all variables is
            // skipped.
            if (McdAssociatedItems.Count <= 0)
            {
                return;
            }
            List<ASAP2Generator.Ieee695.Variable> selectedVariables = new List<ASAP2Generator.Ieee695.Variable>();
            /*  Iterate all modules.  */
            foreach (ASAP2Generator.Ieee695.Module module in project.Symbols.Values)
            {
                // Modules with no variables are skipped. Matching starts from the roots in
                // TreeVariables, and InitializeVariableState recurses into the children.
                if (module.Variables.Count > 0)
                {
                   
                    foreach (ASAP2Generator.Ieee695.Variable variable in module.TreeVariables.Values)
                    {
                        InitializeVariableState(variable, selectedVariables);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the parameterless overload, but every matched variable is appended to the
        /// caller's list, possibly more than once.
        /// </summary>
        public void InitializeProjectState(List<ASAP2Generator.Ieee695.Variable> selectedVariables)
        {
            if (project.Symbols == null)
            {
                return;
            }
            if (McdAssociatedItems.Count <= 0)
            {
                return;
            }
            /*  Iterate all modules.  */
            foreach (ASAP2Generator.Ieee695.Module module in project.Symbols.Values)
            {
                if (module.Variables.Count > 0)
                {

                    foreach (ASAP2Generator.Ieee695.Variable variable in module.TreeVariables.Values)
                    {
                        InitializeVariableState(variable, selectedVariables);
                    }
                }
            }
        }



        /// <summary>
        /// Matches one symbol variable, and then its children, against McdAssociatedItems under
        /// three keys. For each matched item it copies address, key name and, for items whose
        /// limits are still unset, data type, limits, bit mask, layout and axis sizes. A CURVE
        /// characteristic also pulls in its companion axis points.
        /// </summary>
        public void InitializeVariableState(ASAP2Generator.Ieee695.Variable variable, List<ASAP2Generator.Ieee695.Variable> selectedVariables)
        {
            // The three candidate keys, for variable x in structure s of module M, are "M|s|x",
            // "M_s_x" (or "s_x" when modules are ignored) and "x".
            string selectedVariableKeyName = GetSelectedVariableKeyName(variable);
            string fullName = GetFullName(variable);
            string name = variable.Name;

            Object obj = null;
            string additionalKeyName = null;
            AxisPoints additionalObj = null;

            double lowerLimit = 0.0;
            double upperLimit = 0.0;
            int bitMask = 0;

            List<Object> objs = new List<object>();//variable Has association with Characteristics or Measurements 

            // The same item can be found under more than one key. It is then processed once per
            // match, and the variable is appended to selectedVariables once per match.
            if (McdAssociatedItems.ContainsKey(selectedVariableKeyName))
            {
                obj = McdAssociatedItems[selectedVariableKeyName];
                objs.Add(obj);
            }
            if (McdAssociatedItems.ContainsKey(fullName))
            {
                obj = McdAssociatedItems[fullName];
                objs.Add(obj);
            }
            if (McdAssociatedItems.ContainsKey(name))
            {
                obj = McdAssociatedItems[name];
                objs.Add(obj);
            }

            foreach (Object o in objs)
            {
                additionalObj = null;

                // A CURVE characteristic's own axis points are stored under the derived keys
                // created by InitializeProjectDictionaryKeyName. The "(Multi)" key is tried first,
                // then fullName + "__", then name + "__".
                if (o is Characteristic && (o as Characteristic).Type == CharacteristicType.CURVE)
                {
                    additionalKeyName = selectedVariableKeyName + "(Multi)";
                    if (McdAssociatedItems.ContainsKey(additionalKeyName))
                    {
                        additionalObj = McdAssociatedItems[additionalKeyName] as AxisPoints;
                    }
                    else
                    {
                        string prefix = fullName + "__";
                        string prefix1 = name + "__";

                        if (!string.IsNullOrEmpty(prefix) && McdAssociatedItems.ContainsKey(prefix))
                        {
                            if (McdAssociatedItems.ContainsKey(prefix))
                            {
                                additionalObj = McdAssociatedItems[prefix] as AxisPoints;
                            }
                        }
                        else if (!string.IsNullOrEmpty(prefix1) && McdAssociatedItems.ContainsKey(prefix1))
                        {
                            if (McdAssociatedItems.ContainsKey(prefix1))
                            {
                                additionalObj = McdAssociatedItems[prefix1] as AxisPoints;
                            }
                        }
                    }
                }

                if (o != null || additionalObj != null )
                {
                    ASAP2Generator.Ieee695.SimpleType simpleType = null;
                    ASAP2Generator.Ieee695.Enumeration enumType = null;
                    ASAP2Generator.Ieee695.BitField bitfiled = null;

                    // For an array, the element type and the dimension sizes drive the data type
                    // and the axis point counts. For a scalar, axisCount stays 0 and the axis
                    // updates below are skipped.
                    ASAP2Generator.Ieee695.CArray carray = variable.Type as ASAP2Generator.Ieee695.CArray;

                    int bitlength = 0;
                    int axisCount = 0;
                    int xaxis = 0;
                    int yaxis = 0;

                    if (carray != null)
                    {
                        ASAP2Generator.Ieee695.Module module = variable.Module;
                        ASAP2Generator.Ieee695.Type arraytype = null;
                        if (module != null)
                        {
                            arraytype = module.GetArrayType(carray);
                            simpleType = arraytype as ASAP2Generator.Ieee695.SimpleType;
                            enumType = arraytype as ASAP2Generator.Ieee695.Enumeration;
                            bitfiled = arraytype as ASAP2Generator.Ieee695.BitField;
                            // axisCount is the number of array dimensions reported by the module.
                            // xaxis and yaxis receive the sizes that the CURVE/MAP code below
                            // assigns to MaxAxisPoints.
                            axisCount = module.GetArrayDimensionByType(carray, out xaxis, out yaxis);
                        }
                    }
                    else
                    {
                        simpleType = variable.Type as ASAP2Generator.Ieee695.SimpleType;
                        enumType = variable.Type as ASAP2Generator.Ieee695.Enumeration;
                        bitfiled = variable.Type as ASAP2Generator.Ieee695.BitField;
                    }

                    if (o != null)
                    {
                        if (o is Measurement)
                        {
                            Measurement measurement = o as Measurement;
                            // The key name and base address are always refreshed, even for manual
                            // items or items whose limits are already set. The address itself is
                            // recomputed by the validators or by UpdateAllA2lAddress.
                            measurement.KeyName = selectedVariableKeyName;
                            measurement.BaseAddress = variable.Address;


                            // Equal lower and upper limits, for example both 0, mark a measurement
                            // whose range was never set. Types and limits are derived only then,
                            // so ranges the user has set are never overwritten.
                            if (!measurement.ManualFlag && measurement.LowerLimit == measurement.UpperLimit)
                            {
                                DataType originalDataType = measurement.DataType;
                                DataType newDataType = DataType.UBYTE;
                                // In NO_TYPE update mode, only the key and the address come from
                                // the symbol file.
                                if ((FileTypeUpdate.UpdateMode & UpdateType.NO_TYPE) == 0)
                                {
                                    if (simpleType != null)
                                    {
                                        newDataType = ConvertDataType(simpleType);
                                        // A FLOAT32_TASKING item whose symbol reports FLOAT32_IEEE
                                        // keeps its TASKING type. Any other difference replaces
                                        // the data type.
                                        if (originalDataType != DataType.FLOAT32_TASKING || newDataType != DataType.FLOAT32_IEEE)
                                        {
                                            measurement.DataType = newDataType;
                                        }
                                        // The limits and mask are computed from the final data
                                        // type, whether it was replaced or kept as TASKING.
                                        lowerLimit = FormFunction.GetLowerLimit(measurement.DataType);
                                        upperLimit = FormFunction.GetUpperLimit(measurement.DataType);
                                        bitMask = FormFunction.GetBitMask(measurement.DataType);
                                    }
                                    else if (enumType != null)
                                    {
                                        // Enumerations are not sized here. The project's default
                                        // data type is used instead.
                                        newDataType = project.DefaultDatatype;
                                        if (originalDataType != DataType.FLOAT32_TASKING || newDataType != DataType.FLOAT32_IEEE)
                                        {
                                            measurement.DataType = newDataType;
                                        }
                                        lowerLimit = FormFunction.GetLowerLimit(measurement.DataType);
                                        upperLimit = FormFunction.GetUpperLimit(measurement.DataType);
                                        bitMask = FormFunction.GetBitMask(measurement.DataType);
                                    }
                                    else if (bitfiled != null)
                                    {
                                        // Typedef names are unwrapped until the underlying scalar
                                        // type is reached.
                                        ASAP2Generator.Ieee695.Type baseType = bitfiled.BaseType;
                                        while (baseType != null && baseType is ASAP2Generator.Ieee695.TypeName)
                                        {
                                            baseType = (baseType as ASAP2Generator.Ieee695.TypeName).UnderlyingType;
                                        }
                                        if (baseType == null || !(baseType is ASAP2Generator.Ieee695.SimpleType))
                                        {
                                            // If a bitfield's base does not unwrap to a simple
                                            // type, the method returns at once. The remaining
                                            // matched items and every child variable are then not
                                            // processed.
                                            return;
                                        }
                                        measurement.DataType = ConvertDataType(baseType as ASAP2Generator.Ieee695.SimpleType);
                                        // For bitfields the range comes from the bit width, and
                                        // the mask from the start bit and the width, instead of
                                        // from the whole data type.
                                        lowerLimit = FormFunction.GetLowerLimit(measurement.DataType, variable.BitSize);
                                        upperLimit = FormFunction.GetUpperLimit(measurement.DataType, variable.BitSize);
                                        bitMask = FormFunction.GetBitMask(measurement.DataType, variable.AddressStartBit, variable.BitSize);
                                    }
                                    // This check repeats the outer gate, so the limits and mask
                                    // are written only while the range is still unset.
                                    if (measurement.LowerLimit == measurement.UpperLimit)
                                    {
                                        measurement.BitMask = bitMask;
                                        measurement.LowerLimit = lowerLimit;
                                        measurement.UpperLimit = upperLimit;
                                    }
                                }
                            }
                        }
                        else if (o is Characteristic)
                        {
                            Characteristic characteristic = o as Characteristic;
                            characteristic.KeyName = selectedVariableKeyName;
                            characteristic.BaseAddress = variable.Address;

                            if (!characteristic.ManualFlag && characteristic.LowerLimit == characteristic.UpperLimit)
                            {
                                DataType originalDataType = characteristic.DataType;
                                DataType newDataType = DataType.UBYTE;
                                if ((FileTypeUpdate.UpdateMode & UpdateType.NO_TYPE) == 0)
                                {
                                    if (simpleType != null)
                                    {
                                        newDataType = ConvertDataType(simpleType);
                                        // ADDRESS_ONLY characteristics keep their data type and
                                        // layout. The limits below are still derived from whatever
                                        // type they have.
                                        if (characteristic.VariableUpdateType != VariableUpdateType.ADDRESS_ONLY)
                                        {
                                            if (originalDataType != DataType.FLOAT32_TASKING || newDataType != DataType.FLOAT32_IEEE)
                                            {
                                                characteristic.DataType = newDataType;
                                                // A new data type gets a layout of matching type
                                                // with FNC_VALUES. This may create and register a
                                                // new layout.
                                                characteristic.Deposit = GetDefaultLayoutName(characteristic.DataType,0);
                                            }
                                        }
                                        lowerLimit = FormFunction.GetLowerLimit(characteristic.DataType);
                                        upperLimit = FormFunction.GetUpperLimit(characteristic.DataType);
                                        bitMask = FormFunction.GetBitMask(characteristic.DataType);
                                    }
                                    else if (enumType != null)
                                    {
                                        newDataType = project.DefaultDatatype;
                                        if (characteristic.VariableUpdateType != VariableUpdateType.ADDRESS_ONLY)
                                        {
                                            if (originalDataType != DataType.FLOAT32_TASKING || newDataType != DataType.FLOAT32_IEEE)
                                            {
                                                characteristic.DataType = newDataType;
                                                characteristic.Deposit = GetDefaultLayoutName(characteristic.DataType,0);
                                            }
                                        }
                                        lowerLimit = FormFunction.GetLowerLimit(characteristic.DataType);
                                        upperLimit = FormFunction.GetUpperLimit(characteristic.DataType);
                                        bitMask = FormFunction.GetBitMask(characteristic.DataType);
                                       
                                    }
                                    else if (bitfiled != null)
                                    {
                                        ASAP2Generator.Ieee695.Type baseType = bitfiled.BaseType;
                                        while (baseType != null && baseType is ASAP2Generator.Ieee695.TypeName)
                                        {
                                            baseType = (baseType as ASAP2Generator.Ieee695.TypeName).UnderlyingType;
                                        }
                                        if (baseType == null || !(baseType is ASAP2Generator.Ieee695.SimpleType))
                                        {
                                            return;
                                        }
                                        characteristic.DataType = ConvertDataType(baseType as ASAP2Generator.Ieee695.SimpleType);
                                        lowerLimit = FormFunction.GetLowerLimit(characteristic.DataType, variable.BitSize);
                                        upperLimit = FormFunction.GetUpperLimit(characteristic.DataType, variable.BitSize);
                                        bitMask = FormFunction.GetBitMask(characteristic.DataType, variable.AddressStartBit, variable.BitSize);
                                    }
                                    // All four limits and the bit mask are written together, so
                                    // the extended range starts equal to the normal range.
                                    characteristic.LowerLimit = lowerLimit;
                                    characteristic.UpperLimit = upperLimit;
                                    characteristic.ExtendedLowerLimit = lowerLimit;
                                    characteristic.ExtendedUpperLimit = upperLimit;
                                    characteristic.BitMask = bitMask;


                                    // Any array gives a CURVE or MAP characteristic X-axis data.
                                    // COM_AXIS axes are skipped because their limits come from the
                                    // referenced axis points.
                                    if (axisCount > 0)
                                    {
                                        if (characteristic.Type == CharacteristicType.CURVE || characteristic.Type == CharacteristicType.MAP)
                                        {
                                            if (characteristic.XAxisDescription.AxisType != AxisType.COM_AXIS)
                                            {
                                                characteristic.XAxisDescription.LowerLimit = lowerLimit;
                                                characteristic.XAxisDescription.UpperLimit = upperLimit;
                                                characteristic.XAxisDescription.ExtendedLowerLimit = lowerLimit;
                                                characteristic.XAxisDescription.ExtendedUpperLimit = upperLimit;
                                            }
                                            if (characteristic.VariableUpdateType != VariableUpdateType.ADDRESS_ONLY)
                                            {
                                                // A CURVE takes its X-axis point count from yaxis,
                                                // while a MAP takes it from xaxis.
                                                if (characteristic.Type == CharacteristicType.CURVE)
                                                {
                                                    characteristic.XAxisDescription.MaxAxisPoints = yaxis;
                                                }
                                                else
                                                {
                                                    characteristic.XAxisDescription.MaxAxisPoints = xaxis;
                                                }
                                                // For a parameterised fixed axis, the list is
                                                // rebuilt as 0, 1 and the point count, matching the
                                                // offset, shift and count order of ASAP2's
                                                // FIX_AXIS_PAR.
                                                if (characteristic.XAxisDescription.AxisType == AxisType.FIX_AXIS &&
                                                    string.Compare(characteristic.XAxisDescription.FixAxisCalc, "FIX_AXIS_PAR") == 0)
                                                {
                                                    characteristic.XAxisDescription.FixedAxisPointsList = new List<double>();
                                                    characteristic.XAxisDescription.FixedAxisPointsList.Add(0.0);
                                                    characteristic.XAxisDescription.FixedAxisPointsList.Add(1.0);
                                                    if (characteristic.Type == CharacteristicType.CURVE)
                                                    {
                                                        characteristic.XAxisDescription.FixedAxisPointsList.Add(yaxis);
                                                    }
                                                    else
                                                    {
                                                        characteristic.XAxisDescription.FixedAxisPointsList.Add(xaxis);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Only a two-dimensional array updates a MAP's Y axis. Its
                                    // point count and FIX_AXIS_PAR count both come from yaxis.
                                    if (axisCount > 1)
                                    {
                                        if (characteristic.Type == CharacteristicType.MAP)
                                        {

                                            if (characteristic.YAxisDescription.AxisType != AxisType.COM_AXIS)
                                            {
                                                characteristic.YAxisDescription.LowerLimit = lowerLimit;
                                                characteristic.YAxisDescription.UpperLimit = upperLimit;
                                                characteristic.YAxisDescription.ExtendedLowerLimit = lowerLimit;
                                                characteristic.YAxisDescription.ExtendedUpperLimit = upperLimit;
                                            }
                                            if (characteristic.VariableUpdateType != VariableUpdateType.ADDRESS_ONLY)
                                            {
                                                characteristic.YAxisDescription.MaxAxisPoints = yaxis;
                                                if (characteristic.YAxisDescription.AxisType == AxisType.FIX_AXIS &&
                                                    string.Compare(characteristic.YAxisDescription.FixAxisCalc, "FIX_AXIS_PAR") == 0)
                                                {
                                                    characteristic.YAxisDescription.FixedAxisPointsList = new List<double>();
                                                    characteristic.YAxisDescription.FixedAxisPointsList.Add(0.0);
                                                    characteristic.YAxisDescription.FixedAxisPointsList.Add(1.0);
                                                    characteristic.YAxisDescription.FixedAxisPointsList.Add(yaxis);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (o is AxisPoints)
                        {
                            // Axis points follow the same unset-limits rule. Deposits are chosen
                            // with LayoutType 1, so they get AXIS_PTS_X layouts, and bitfields are
                            // not handled here.
                            AxisPoints axisPoint = o as AxisPoints;
                            axisPoint.KeyName = selectedVariableKeyName;
                            axisPoint.BaseAddress = variable.Address;

                            if (!axisPoint.ManualFlag && axisPoint.LowerLimit == axisPoint.UpperLimit)
                            {
                                DataType originalDataType = axisPoint.DataType;
                                DataType newDataType = DataType.UBYTE;
                                if ((FileTypeUpdate.UpdateMode & UpdateType.NO_TYPE) == 0)
                                {
                                    if (simpleType != null)
                                    {
                                        newDataType = ConvertDataType(simpleType);
                                        if (originalDataType != DataType.FLOAT32_TASKING || newDataType != DataType.FLOAT32_IEEE)
                                        {
                                            axisPoint.DataType = newDataType;
                                            axisPoint.Deposit = GetDefaultLayoutName(axisPoint.DataType,1);
                                        }
                                    }
                                    else if (enumType != null)
                                    {
                                        newDataType = project.DefaultDatatype;
                                        if (originalDataType != DataType.FLOAT32_TASKING || newDataType != DataType.FLOAT32_IEEE)
                                        {
                                            axisPoint.DataType = newDataType;
                                            axisPoint.Deposit = GetDefaultLayoutName(axisPoint.DataType,1);
                                        }
                                    }
                                    lowerLimit = FormFunction.GetLowerLimit(axisPoint.DataType);
                                    upperLimit = FormFunction.GetUpperLimit(axisPoint.DataType);
                                    bitMask = FormFunction.GetBitMask(axisPoint.DataType);

                                    axisPoint.LowerLimit = lowerLimit;
                                    axisPoint.UpperLimit = upperLimit;
                                    axisPoint.ExtendedLowerLimit = lowerLimit;
                                    axisPoint.ExtendedUpperLimit = upperLimit;

                                    // MaxAxisPoints is taken from yaxis whenever the variable is
                                    // an array and the axis points object is not ADDRESS_ONLY.
                                    if (axisCount > 0 && axisPoint.VariableUpdateType != VariableUpdateType.ADDRESS_ONLY)
                                    {
                                        axisPoint.MaxAxisPoints = yaxis;
                                    }
                                }
                            }
                        }
                        // Appended once for each matched item; companion axis points alone do not
                        // add the variable.
                        selectedVariables.Add(variable);
                    }

                    // The companion axis points of a CURVE share the characteristic's variable.
                    // They get the same address and key name and, when their limits are unset,
                    // their type and limits as well.
                    if (additionalObj != null)
                    {
                        AxisPoints characteristicAxisPoint = additionalObj;
                        characteristicAxisPoint.BaseAddress = variable.Address;
                        characteristicAxisPoint.KeyName = selectedVariableKeyName;
                        if (!characteristicAxisPoint.ManualFlag && characteristicAxisPoint.LowerLimit == characteristicAxisPoint.UpperLimit)
                        {
                            DataType originalDataType = characteristicAxisPoint.DataType;
                            DataType newDataType = DataType.UBYTE;
                            if ((FileTypeUpdate.UpdateMode & UpdateType.NO_TYPE) == 0)
                            {
                                if (simpleType != null)
                                {
                                    newDataType = ConvertDataType(simpleType);
                                    if (originalDataType != DataType.FLOAT32_TASKING || newDataType != DataType.FLOAT32_IEEE)
                                    {
                                        characteristicAxisPoint.DataType = newDataType;
                                        characteristicAxisPoint.Deposit = GetDefaultLayoutName(characteristicAxisPoint.DataType,1);
                                    }
                                }
                                else if (enumType != null)
                                {
                                    newDataType = project.DefaultDatatype;
                                    if (originalDataType != DataType.FLOAT32_TASKING || newDataType != DataType.FLOAT32_IEEE)
                                    {
                                        characteristicAxisPoint.DataType = newDataType;
                                        characteristicAxisPoint.Deposit = GetDefaultLayoutName(characteristicAxisPoint.DataType,1);
                                    }
                                }
                                lowerLimit = FormFunction.GetLowerLimit(characteristicAxisPoint.DataType);
                                upperLimit = FormFunction.GetUpperLimit(characteristicAxisPoint.DataType);
                                bitMask = FormFunction.GetBitMask(characteristicAxisPoint.DataType);

                                characteristicAxisPoint.LowerLimit = lowerLimit;
                                characteristicAxisPoint.UpperLimit = upperLimit;
                                characteristicAxisPoint.ExtendedLowerLimit = lowerLimit;
                                characteristicAxisPoint.ExtendedUpperLimit = upperLimit;

                                if (axisCount > 0 && characteristicAxisPoint.VariableUpdateType != VariableUpdateType.ADDRESS_ONLY)
                                {
                                    characteristicAxisPoint.MaxAxisPoints = yaxis;
                                }
                            }
                        }

                    }
                }
            }

            /* SubTypes. */
            if (variable.childVariables != null)
            {
                // Children are matched by recursion, so nested structure members and array
                // elements can match their own items.
                foreach (ASAP2Generator.Ieee695.Variable childVariable in variable.childVariables)
                {
                    InitializeVariableState(childVariable, selectedVariables);
                }
            }
        }

        /// <summary>
        /// Same lookup-or-create logic as GetRightLayoutName: LayoutType 0 matches FNC_VALUES, any
        /// other value matches AXIS_PTS_X. It is called while symbol data is being applied. Name
        /// clashes are avoided only against names already in LayoutNames, which reflects the most
        /// recent indexing pass.
        /// </summary>
        private string GetDefaultLayoutName(DataType datatype, int LayoutType)
        {
            bool bFoundLayout = false;
            RecordLayout resultLayout = null;
            string strDataType = datatype.ToString();
            if (!string.IsNullOrEmpty(strDataType))
            {
                foreach (RecordLayout layout in this.project.RecordLayouts)
                {
                    if (LayoutType == 0)
                    {
                        if (layout != null && layout.FunctionValues != null && layout.FunctionValues.DataType == datatype)
                        {
                            bFoundLayout = true;
                            resultLayout = layout;
                            break;
                        }
                    }
                    else
                    {
                        if (layout != null && layout.AxisPointsX != null && layout.AxisPointsX.DataType == datatype)
                        {
                            bFoundLayout = true;
                            resultLayout = layout;
                            break;
                        }
                    }
                }

                if (!bFoundLayout)
                {
                    resultLayout = new RecordLayout();
                    if (resultLayout != null)
                    {
                        resultLayout.KeyName = strDataType; 
                        if (LayoutType == 0)
                        {
                            resultLayout.Name = "__" + strDataType + "_S";
                        }
                        else
                        {
                            resultLayout.Name = "SSV__" + strDataType + "_S";
                        }
                        // Same cumulative suffixing: "SSV__UWORD_S" becomes "SSV__UWORD_S1", then
                        // "SSV__UWORD_S12" while the names stay taken.
                        for (int i = 1; LayoutNames.ContainsKey(resultLayout.Name); i++)
                        {
                            resultLayout.Name += i.ToString();
                        }
                        if (LayoutType == 0)
                        {
                            resultLayout.FunctionValues = new FunctionValuesRecordLayoutElement();
                            resultLayout.FunctionValues.DataType = datatype;
                            resultLayout.FunctionValues.Position = 1;
                            resultLayout.FunctionValues.IndexMode = IndexMode.COLUMN_DIR;
                            resultLayout.FunctionValues.AddressType = AddressType.DIRECT;
                        }
                        else
                        {
                            resultLayout.AxisPointsX = new AxisPointsXyzRecordLayoutElement();
                            resultLayout.AxisPointsX.DataType = datatype;
                            resultLayout.AxisPointsX.Position = 1;
                            resultLayout.AxisPointsX.IndexOrder = IndexOrder.INDEX_INCR;
                            resultLayout.AxisPointsX.AddressType = AddressType.DIRECT;
                        }
                        this.LayoutNames.Add(resultLayout.Name, resultLayout);
                        this.project.RecordLayouts.Add(resultLayout);
                    }
                }
            }
            if (resultLayout != null)
            {
                return resultLayout.Name;
            }
            return null;
        }

        /// <summary>
        /// Tests a name against sIdentifierRegex. A new Regex is built on every call.
        /// </summary>
        private static bool IsNameValid(string name)
        {
            Regex regex = new Regex(sIdentifierRegex);
            if (!regex.IsMatch(name))
                return false;
            return true;
        }


        /// <summary>
        /// Maps a symbol scalar type to an ASAP2 data type. Integers of 8, 16 and 32 bits become
        /// BYTE, WORD or LONG, signed or unsigned. Any other size or format throws
        /// InvalidOperationException.
        /// </summary>
        private static DataType ConvertDataType(ASAP2Generator.Ieee695.SimpleType simpleType)
        {
            DataType result;
            switch (simpleType.Format)
            {
                case ASAP2Generator.Ieee695.Format.Integer:
                    switch (simpleType.Size)
                    {
                        case 8:
                            result = simpleType.Signed ? DataType.SBYTE : DataType.UBYTE;
                            break;
                        case 16:
                            result = simpleType.Signed ? DataType.SWORD : DataType.UWORD;
                            break;
                        case 32:
                            result = simpleType.Signed ? DataType.SLONG : DataType.ULONG;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Unsupported integer data size ({0} bits)", simpleType.Size));
                    }
                    break;
                case ASAP2Generator.Ieee695.Format.FloatingPoint:
                    switch (simpleType.Size)
                    {
                        // A 16-bit float is widened to FLOAT32_IEEE, since no 16-bit float data
                        // type is produced here.
                        case 16:
                        case 32:
                            result = DataType.FLOAT32_IEEE;
                            break;
                        case 64:
                            result = DataType.FLOAT64_IEEE;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Unsupported float data size ({0} bits)", simpleType.Size));
                    }
                    break;
                default:
                    throw new InvalidOperationException(string.Format("Unsupported data type ({0})", simpleType.Format));
            }
            return result;
        }

        /// <summary>
        /// Maps an enumeration's size to a signed data type. Size 0 is treated like size 2 (SWORD),
        /// 1 gives SBYTE and 4 gives SLONG. Any other size throws.
        /// </summary>
        private static DataType ConvertDataType(ASAP2Generator.Ieee695.Enumeration enumeration)
        {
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

        /// <summary>
        /// Builds the underscore-joined key for a variable, for example "M_s_x" for member x of s
        /// in module M. The module prefix is left out when NO_MODULE is set. When the variable or
        /// an ancestor has array association info, the key is built from that variable's alias
        /// instead.
        /// </summary>
        private static string GetFullName(ASAP2Generator.Ieee695.Variable variable)
        {
            if (variable == null)
                return null;
            string fullname = variable.Name;
            string simpleName = variable.AliasName;
            // The alias is cut one character before the first "{". For example "arr[{Color&RED}]",
            // with the brace at index 4, becomes "arr".
            int indexBrace = simpleName.IndexOf('{');
            if (indexBrace != -1)
            {
                simpleName = simpleName.Substring(0, indexBrace-1);
            }
            
            string moduleName = variable.Module.Name;
            // A variable with association info is identified by its trimmed alias alone, with no
            // parents and no module.
            if (variable.ArrayInformation != null && !string.IsNullOrEmpty(variable.ArrayInformation.associationInfo))
            {
                return String.Format("{0}", simpleName);
            }
            // Walking up the parents prefixes each parent name. The walk stops at the first
            // ancestor with association info, whose alias then replaces the rest of the prefix.
            variable = variable.ParentVarialbe;
            while (variable != null)
            {
                if (variable.ArrayInformation != null && !string.IsNullOrEmpty(variable.ArrayInformation.associationInfo))
                {
                    return String.Format("{0}_{1}", variable.AliasName, fullname);
                }
                fullname = string.Format("{0}_{1}", variable.Name, fullname);
                variable = variable.ParentVarialbe;
            }
            if ((FileTypeUpdate.UpdateMode & UpdateType.NO_MODULE) == 0)
            {
                fullname = string.Format("{0}_{1}", moduleName, fullname);
            }
            return String.Format("{0}", fullname);
        }

        /// <summary>
        /// Builds the "|"-separated path key from module, parents and name, for example "M|s|x".
        /// This is the same format GetProjectItemKeyNameFromOriginalName produces, which lets the
        /// association map match exactly.
        /// </summary>
        private static string GetSelectedVariableKeyName(ASAP2Generator.Ieee695.Variable currentVariable)
        {
            string fullname = currentVariable.Name;
            ASAP2Generator.Ieee695.Variable temp = currentVariable.ParentVarialbe;
            while (temp != null)
            {
                fullname = string.Format("{0}|{1}", temp.Name, fullname);
                temp = temp.ParentVarialbe;
            }
            fullname = string.Format("{0}|{1}", currentVariable.Module.Name, fullname);
            return String.Format("{0}", fullname);
        }



    }
}
