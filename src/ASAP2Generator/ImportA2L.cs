/*
 * Imports the contents of an A2L file into an existing Project through the native parser wrapped
 * by A2LParserDllEntry. LoadA2L runs the parse once and then pulls each kind of element out of the
 * parser in a fixed order: project info, record layouts, conversion tables, conversion methods,
 * axis points, measurements, characteristics, events and finally groups. Each loader turns the
 * parser's marshalled structures into project objects, adds them to the Project lists and
 * registers them in the shared ProjectItemDictionary. Name clashes with existing items are
 * resolved per item by a Yes/No/Cancel dialog, or replaced without asking when no dialog exists. A
 * Cancel sets a flag that stops every later stage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ASAP2Generator
{
    /// <summary>
    /// Importer bound to one Project and its name dictionary; the loaders read the parser's state
    /// left by the last Parse call, so they only make sense after LoadA2L has parsed a file.
    /// </summary>
    public class ImportA2L
    {
        /// <summary>
        /// Target project whose element lists receive the imported items.
        /// </summary>
        private Project project;
        /// <summary>
        /// Name lookups for existing layouts, MCD items, conversion methods, tables and groups,
        /// used to detect duplicates and resolve record layouts by name; must be set for LoadA2L to
        /// do anything.
        /// </summary>
        ProjectItemDictionary projectItemDictionary;
        /// <summary>
        /// Dialog used to ask about duplicates; when it stays null every duplicate is treated as a
        /// Yes and replaced without asking.
        /// </summary>
        private MessageDlg messageDlgBox = null;
        /// <summary>
        /// Set when the user picks Cancel in a duplicate dialog; LoadA2L checks it before each
        /// stage so the remaining stages are skipped.
        /// </summary>
        private bool bBreak;

        /// <summary>
        /// With this constructor projectItemDictionary stays null, so LoadA2L returns false at its
        /// first check.
        /// </summary>
        public ImportA2L(Project project)
        {
            this.project = project;
        }

        /// <summary>
        /// Constructor for a full import: clears the dialog and the cancel flag so a fresh importer
        /// starts with every stage enabled.
        /// </summary>
        public ImportA2L(Project project, ProjectItemDictionary projectItemDictionary)
        {
            this.project = project;
            this.projectItemDictionary = projectItemDictionary;
            this.messageDlgBox = null;
            this.bBreak = false;
        }

        /// <summary>
        /// This method loads all contents from a specified .a2l file. At first, the parse() function in A2LParserDll is called.
        /// Then all elements are gotten from the Dll and the repeated items are filtered.
        /// </summary>
        /// <param name="a2lFilePath">the path of a2l file to be loaded</param>
        public bool LoadA2L(string a2lFilePath,bool bShowDuplicates)
        {
            // Both the project and the dictionary are required; without them the method returns
            // false before the parser is touched.
            if (project == null || projectItemDictionary == null)
            {
                return false;
            }

            // The parser keeps the parsed file internally; -1 is the only result treated as
            // failure, any other value lets the import continue.
            int nResult = A2LParserDllEntry.Parse(a2lFilePath);
            if (nResult == -1)
            {
                return false;
            }
            // Only when duplicates are to be shown is a dialog created; otherwise each loader sees
            // a null dialog and replaces existing items silently.
            if (bShowDuplicates == true)
            {
                messageDlgBox = new MessageDlg();
            }

            // The stage order matters: record layouts must be loaded before axis points and
            // characteristics, because those look up their record layout by name in LayoutNames to
            // choose a data type, and groups come last so their key checks see every other item.
            LoadProjectInfo();
            if (bBreak == false)
            {
                LoadRecordLayouts();
            }
            if (bBreak == false)
            {
                LoadVTable();
            }
            if (bBreak == false)
            {
                LoadConversionMethod();
            }
            if (bBreak == false)
            {
                LoadAxisPoints();
            }
            if (bBreak == false)
            {
                LoadMeasurement();
            }
            if (bBreak == false)
            {
                LoadCharacteristic();
            }
            if (bBreak == false)
            {
                LoadEvent();
            }

            if (bBreak == false)
            {
                LoadGroups();
            }

            // Returns true even when a stage was cancelled or an element could not be read; false
            // comes only from the null checks or a failed parse.
            return true;
        }

        /// <summary>
        /// Empties the project's lists of groups, layouts, tables, conversion methods,
        /// measurements, axis points and characteristics; events are not cleared here.
        /// </summary>
        private void ClearProjectElements()
        {
            project.Groups.Clear();
            project.RecordLayouts.Clear();
            project.VerbalConversionTables.Clear();
            project.ConversionMethods.Clear();
            project.Measurements.Clear();
            project.AxisPoints.Clear();
            project.Characteristics.Clear();
         
        }
        /// <summary>
        /// Copies project and module names, the calibration protocol, the CCP identifiers and the
        /// seed-key settings from the parser into the project, asking before overwriting values
        /// that differ.
        /// </summary>
        private void LoadProjectInfo()
        {
            string strProjName = null;
            string strProjDesp = null;
            string strModuleName = null;
            string strModuleDesp = null;

            // Get Project Information
            a2lProjectInfo projectInfo = new a2lProjectInfo();
            A2LParserDllEntry.GetProjectInfo(ref projectInfo);
            strProjName = A2LParserDllEntry.ByteToString(projectInfo.Name);
            strProjDesp = A2LParserDllEntry.ByteToString(projectInfo.LongIdentifier);
            // A CalibrationProtocol of 0 maps to CCP; every other value, not just one specific
            // code, maps to XCP.
            Project.CALIBRATION_PROTOCOL protocol = projectInfo.CalibrationProtocol == 0 ? Project.CALIBRATION_PROTOCOL.CCP : Project.CALIBRATION_PROTOCOL.XCP;

            // Get Module Information
            a2lModuleInfo moduleInfo = new a2lModuleInfo();
            A2LParserDllEntry.GetModuleInfo(ref moduleInfo);
            strModuleName = A2LParserDllEntry.ByteToString(moduleInfo.Name);
            strModuleDesp = A2LParserDllEntry.ByteToString(moduleInfo.LongIdentifier);
            // The protocol is always taken over; names and descriptions are only touched when the
            // file supplies both a project and a module name.
            if (project != null)
            {
                project.Protocol = protocol;
                if (!String.IsNullOrEmpty(strProjName) && !String.IsNullOrEmpty(strModuleName))
                {
                    // A project missing either name takes the file's names and descriptions
                    // without a prompt; the descriptions may be empty.
                    if (String.IsNullOrEmpty(project.Name) || String.IsNullOrEmpty(project.ModuleName))
                    {
                        project.Name = strProjName;
                        project.Description = strProjDesp;
                        project.ModuleName = strModuleName;
                        project.ModuleDescription = strModuleDesp;
                    }
                    else if (strProjName != project.Name || strModuleName != project.ModuleName)
                    {
                        DialogResult result = MessageBox.Show(String.Format("Do you want to replace the current project parameters:\r\n    Project Name:'{0}'\r\n    Module Name:'{1}'\r\nwith\r\n    Project Name:'{2}'\r\n    Module Name:'{3}' ?",
                                                     project.Name, project.ModuleName, strProjName, strModuleName), "Project Information",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            project.Name = strProjName;
                            project.Description = strProjDesp;
                            project.ModuleName = strModuleName;
                            project.ModuleDescription = strModuleDesp;
                            // Accepting the new names also resets the global offset address to 0,
                            // so a previously set offset does not carry over to the replaced
                            // project identity.
                            project.GlobalOffsetAddress = 0;
                        }
                    }
                }
            }

            // The CCP identifiers are read regardless of the protocol chosen above; the prompt
            // appears only when the parser reports success and at least one of CRO, DTO or station
            // address differs.
            a2lCCPID ccpIdInfo = new a2lCCPID();
            bool bResult = A2LParserDllEntry.GetCCPID(ref ccpIdInfo);
            if (bResult && project != null)
            {
                if (project.CRO != (int)ccpIdInfo.CRO || project.DTO != (int)ccpIdInfo.DTO 
                    || project.StationAddress != (int)ccpIdInfo.stationID)
                {
                    // All six values are shown as eight-digit hex, e.g. a CRO of 1784 prints as
                    // 0x000006F8.
                    DialogResult result = MessageBox.Show(String.Format("Do you want to replace the current project ccp id:\r\n    CRO:0x{0:X8}\r\n    DTO:0x{1:X8}\r\n    Station address:0x{2:X8}\r\nwith\r\n    CRO:0x{3:X8}\r\n    DTO:0x{4:X8}\r\n    Station address:0x{5:X8} ?",
                                                    project.CRO, project.DTO, project.StationAddress, ccpIdInfo.CRO, ccpIdInfo.DTO, ccpIdInfo.stationID), "CCP ID Information",
                                  MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (result == DialogResult.Yes)
                    {
                        // The parser values are cast to int before storing; all three are replaced
                        // together or none of them.
                        project.CRO = (int)ccpIdInfo.CRO;
                        project.DTO = (int)ccpIdInfo.DTO;
                        project.StationAddress = (int)ccpIdInfo.stationID;
                    }
                }
            }
           
            // Security settings are copied without a prompt whenever the parser reports a seed-key
            // entry.
            a2lSeedKey seedKeyInfo = new a2lSeedKey();
            bResult = A2LParserDllEntry.GetSeedKey(ref seedKeyInfo);
            if (bResult && project != null)
            {
                // For CCP the three security strings map to the calibration, DAQ and programming
                // fields; for XCP only the CALSecurity string is used, stored as the security DLL
                // name.
                if (protocol == Project.CALIBRATION_PROTOCOL.CCP)
                {
                    project.CalSecurity = A2LParserDllEntry.ByteToString(seedKeyInfo.CALSecurity);
                    project.DaqSecurity = A2LParserDllEntry.ByteToString(seedKeyInfo.DAQSecurity);
                    project.PgmSecurity = A2LParserDllEntry.ByteToString(seedKeyInfo.PGMSecurity);
                }
                else
                {
                    project.SecurityDll = A2LParserDllEntry.ByteToString(seedKeyInfo.CALSecurity);
                }
            }
        }

        /// <summary>
        /// Builds a Characteristic per parser entry, including up to two axis descriptions read
        /// from an unmanaged buffer, and merges it into the project with the duplicate rules shared
        /// by the other loaders.
        /// </summary>
        private void LoadCharacteristic()
        {
            int nCharacteristicCount = A2LParserDllEntry.GetCharacteristicCount();
            if (nCharacteristicCount < 1 )
            {
                return;
            }
            // One structure instance is reused for every index; each GetCharacteristic call
            // overwrites its fields.
            a2lCharacteristic charactersticInfo = new a2lCharacteristic();
            // The buffer is sized for exactly two axis descriptions, matching the X and Y slots
            // below.
            int nSize = Marshal.SizeOf(typeof(a2lAxisDesc)) * 2;
            int nAxisDescNum = 0;
            IntPtr pInfo;

            for (int i = 0; i < nCharacteristicCount; i++)
            {
                // A fresh buffer is allocated per characteristic; pInfo_Saved keeps its start
                // because pInfo is advanced while reading the axis descriptions.
                pInfo = Marshal.AllocHGlobal(nSize);
                IntPtr pInfo_Saved = pInfo;
                // The parser fills the characteristic structure, writes its axis descriptions into
                // the buffer and reports how many it wrote in nAxisDescNum.
                bool bResult = A2LParserDllEntry.GetCharacteristic(i, ref charactersticInfo, pInfo, ref nAxisDescNum);
                if (bResult)
                {
                    Characteristic curMCD = new Characteristic();
                    curMCD.Name = A2LParserDllEntry.ByteToString(charactersticInfo.Name);
                    // OriginalName keeps the name as imported, separate from Name which may be
                    // changed later.
                    curMCD.OriginalName = curMCD.Name;
                    curMCD.LongIdentifier = A2LParserDllEntry.ByteToString(charactersticInfo.LongIdentifier);
                    curMCD.Type = A2LParserDllEntry.ByteToCharacteristicType(charactersticInfo.Type);
                    curMCD.Address = charactersticInfo.Address;
                    // The imported address becomes both the current and the base address with an
                    // individual offset of 0, so Address equals BaseAddress right after import.
                    curMCD.BaseAddress = charactersticInfo.Address;
                    curMCD.IndividualOffsetAddress = 0;
                    curMCD.Deposit = A2LParserDllEntry.ByteToString(charactersticInfo.Deposit);
                    curMCD.MaxDiff = charactersticInfo.Maxdiff;
                    curMCD.Conversion = A2LParserDllEntry.ByteToString(charactersticInfo.Conversion);
                    curMCD.LowerLimit = charactersticInfo.LowerLimit;
                    curMCD.UpperLimit = charactersticInfo.UpperLimit;
                    curMCD.DisplayIdentifier = A2LParserDllEntry.ByteToString(charactersticInfo.DisplayIdentifier);
                    curMCD.CalibrationAccess = A2LParserDllEntry.ByteToString(charactersticInfo.CalibrationAccess);
                    curMCD.BitMask = charactersticInfo.BitMask;
                    curMCD.Format = A2LParserDllEntry.ByteToString(charactersticInfo.Format);
                    curMCD.ExtendedLowerLimit = charactersticInfo.ExtendedLowerLimit;
                    curMCD.ExtendedUpperLimit = charactersticInfo.ExtendedUpperLimit;
                    // The data type starts as UBYTE and keeps that value when the characteristic
                    // names no deposit or its record layout is unknown.
                    curMCD.DataType = DataType.UBYTE;
                    // The deposit names a record layout; since layouts were loaded in an earlier
                    // stage, LayoutNames already holds both the project's and the file's layouts.
                    if (!String.IsNullOrEmpty(curMCD.Deposit) && projectItemDictionary.LayoutNames.ContainsKey(curMCD.Deposit))
                    {
                        RecordLayout refRecordLayout = projectItemDictionary.LayoutNames[curMCD.Deposit] as RecordLayout;
                        // A function-values element takes priority; the AXIS_PTS_X element is used
                        // only when the layout has no function values.
                        if (refRecordLayout != null && refRecordLayout.FunctionValues != null)
                        {
                            curMCD.DataType = refRecordLayout.FunctionValues.DataType;
                        }
                        else if (refRecordLayout != null && refRecordLayout.AxisPointsX != null)
                        {
                            curMCD.DataType = refRecordLayout.AxisPointsX.DataType;
                        }
                        // The TASKING float variant is chosen only when the layout gives
                        // FLOAT32_IEEE and the parser flags the entry; any other type ignores the
                        // flag.
                        if (curMCD.DataType == DataType.FLOAT32_IEEE && charactersticInfo.bTASKING_FLOAT)
                        {
                            curMCD.DataType = DataType.FLOAT32_TASKING;
                        }
                    }

                    int nAxisDescSize = Marshal.SizeOf(typeof(a2lAxisDesc));
                    // The first description becomes the X axis and the second the Y axis; each one
                    // is read from the buffer at an offset of j times the structure size.
                    for (int j = 0; j < nAxisDescNum; j++)
                    {
                        AxisDescription curAxisDescription = null;
                        if (j == 0)
                        {
                            curMCD.XAxisDescription = new AxisDescription();
                            curAxisDescription = curMCD.XAxisDescription;
                        }
                        else if (j == 1)
                        {
                            curMCD.YAxisDescription = new AxisDescription();
                            curAxisDescription = curMCD.YAxisDescription;
                        }
                        a2lAxisDesc Info = (a2lAxisDesc)Marshal.PtrToStructure(pInfo, typeof(a2lAxisDesc));
                        curAxisDescription.AxisType = A2LParserDllEntry.ByteToAxisType(Info.Attribute);
                        curAxisDescription.AxisFormat = A2LParserDllEntry.ByteToString(Info.Format);
                        curAxisDescription.Conversion = A2LParserDllEntry.ByteToString(Info.Conversion);
                        curAxisDescription.MaxAxisPoints = (int)Info.MaxPoints;
                        curAxisDescription.LowerLimit = Info.LowerLimit;
                        curAxisDescription.UpperLimit = Info.UpperLimit;
                        curAxisDescription.AxisPointsReference = A2LParserDllEntry.ByteToString(Info.axisPtsRef);
                        curAxisDescription.AxisDeposit = A2LParserDllEntry.ByteToString(Info.deposit);
                        curAxisDescription.ExtendedLowerLimit = Info.ExtendedLowerLimit;
                        curAxisDescription.ExtendedUpperLimit = Info.ExtendedUpperLimit;
                        curAxisDescription.FixAxisCalc = A2LParserDllEntry.ByteToString(Info.FixAxisName);
                        curAxisDescription.InputQuantity = A2LParserDllEntry.ByteToString(Info.inputQuality);
                        // Fixed axis points are copied in order, capped at 10 entries: with
                        // FixAxisPointNum of 12, indices 0 to 9 are added and the loop breaks at
                        // 10; with 0 the list stays unset.
                        for (int k = 0; k < Info.FixAxisPointNum; k++)
                        {
                            if (k == 0)
                            {
                                curAxisDescription.FixedAxisPointsList = new List<double>();
                            }

                            if (k >= 10)
                            {
                                break;
                            }
                            curAxisDescription.FixedAxisPointsList.Add(Info.FixAxisPoint[k]);
                        }
                        // Advances to the next axis description; the start address for freeing is
                        // kept in pInfo_Saved.
                        pInfo = (IntPtr)((long)pInfo + nAxisDescSize);
                    }
                    
                    // pInfo has only been advanced from a non-zero allocation, so this frees the
                    // buffer through its saved start before the item is merged or skipped.
                    if (pInfo != (IntPtr)0)
                    {
                        Marshal.FreeHGlobal(pInfo_Saved);
                        pInfo = (IntPtr)0;
                    }

                    // Imported items are marked as not manually created.
                    curMCD.ManualFlag = false;
                    if (project != null)
                    {
                        // McdNames holds measurements, axis points and characteristics in one map;
                        // if the name belongs to an item of another kind, the cast gives null and
                        // the new characteristic is neither added nor prompted for.
                        if (projectItemDictionary.McdNames.ContainsKey(curMCD.Name))
                        {
                            Characteristic curExistMCD = projectItemDictionary.McdNames[curMCD.Name] as Characteristic;
                            if (curExistMCD != null)
                            {
                                MessageDlgResult result;
                                // Without a dialog the answer is Yes, so the imported
                                // characteristic replaces the existing one.
                                if (messageDlgBox == null)
                                {
                                    result = MessageDlgResult.Yes;
                                }
                                else
                                {
                                    result = messageDlgBox.ShowMemoryDialog(String.Format("Characteristic '{0}' \r\nexisted in the current project.\r\nDo you want to replace it?", curExistMCD.Name), "Duplication Characteristic");
                                }
                                if (result == MessageDlgResult.Yes)
                                {
                                    // The old entry leaves the name map and the project list
                                    // first, then the new one is added and registered, so the name
                                    // refers to the imported object afterwards.
                                    projectItemDictionary.McdNames.Remove(curMCD.Name);
                                    project.Characteristics.Remove(curExistMCD);
                                    project.Characteristics.Add(curMCD);
                                    projectItemDictionary.UpdateCharacteristicState(curMCD); 
                                }
                                else if (result == MessageDlgResult.No)
                                {
                                    // No keeps the existing characteristic and moves on to the
                                    // next parser index.
                                    continue;
                                }
                                else if (result == MessageDlgResult.Cancel)
                                {
                                    // Cancel stops this loader at once and, through bBreak, every
                                    // later stage of LoadA2L; items already merged stay in the
                                    // project.
                                    bBreak = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // A new name is added and registered without any prompt.
                            project.Characteristics.Add(curMCD);
                            projectItemDictionary.UpdateCharacteristicState(curMCD);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies every event the parser reports into the project's event list; events have no
        /// duplicate check, so repeated imports add the same events again.
        /// </summary>
        private void LoadEvent()
        {
            int nEventCount = A2LParserDllEntry.GetEventCount();
            if (nEventCount < 1 )
            {
                return;
            }

            for (int i = 0; i < nEventCount; i++)
            {
                a2lEvent eventInfo = new a2lEvent();
                bool bResult = A2LParserDllEntry.GetEvent(i, ref eventInfo);
                if (bResult)
                {
                    Event newEvent = new Event();
                    newEvent.EventName = A2LParserDllEntry.ByteToString(eventInfo.EventName);
                    newEvent.ShortName = A2LParserDllEntry.ByteToString(eventInfo.ShortName);
                    newEvent.EventNumber = eventInfo.EventNumber;
                    newEvent.Period = eventInfo.Period;
                    newEvent.SampleRate = eventInfo.SampleRate;
                    if (project != null)
                    {
                        project.Events.Add(newEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Measurement per parser entry, with the data type taken directly from the entry,
        /// and merges it into the project under the shared duplicate rules.
        /// </summary>
        private void LoadMeasurement()
        {
            int nMeasurementCount = A2LParserDllEntry.GetMeasurementCount();
            if (nMeasurementCount < 1 )
            {
                return;
            }

            for (int i = 0; i < nMeasurementCount; i++)
            {
                a2lMeasurement measurementInfo = new a2lMeasurement();
                bool bResult = A2LParserDllEntry.GetMeasurement(i, ref measurementInfo);
                if (bResult)
                {
                    Measurement curMCD = new Measurement();
                    curMCD.Name = A2LParserDllEntry.ByteToString(measurementInfo.Name);
                    curMCD.OriginalName = curMCD.Name;
                    curMCD.LongIdentifier = A2LParserDllEntry.ByteToString(measurementInfo.LongIdentifier); 
                    // Unlike characteristics and axis points, a measurement's data type comes from
                    // its own entry rather than from a record layout.
                    curMCD.DataType = A2LParserDllEntry.ByteToDataType(measurementInfo.DataType);
                    curMCD.Conversion = A2LParserDllEntry.ByteToString(measurementInfo.Conversion); 
                    curMCD.Resolution = measurementInfo.Resolution;
                    curMCD.Accuracy = measurementInfo.Accuracy;
                    curMCD.LowerLimit = measurementInfo.LowerLimit;
                    curMCD.UpperLimit = measurementInfo.UpperLimit;
                    curMCD.Format = A2LParserDllEntry.ByteToString(measurementInfo.Format); 
                    curMCD.Address = measurementInfo.ECUAddress;
                    // Current and base address start equal, with an individual offset of 0.
                    curMCD.BaseAddress = measurementInfo.ECUAddress;
                    curMCD.IndividualOffsetAddress = 0;
                    curMCD.BitMask = measurementInfo.BitMask;
                    curMCD.ManualFlag = false;

                    // Only an IEEE 32-bit float whose entry carries the TASKING flag is turned
                    // into the TASKING float type.
                    if (curMCD.DataType == DataType.FLOAT32_IEEE && measurementInfo.bTASKING_FLOAT)
                    {
                        curMCD.DataType = DataType.FLOAT32_TASKING;
                    }

                    if (project != null)
                    {
                        // A name already used by a measurement leads to a prompt; a name used by
                        // another kind of item makes the cast null and the measurement is dropped.
                        if (projectItemDictionary.McdNames.ContainsKey(curMCD.Name))
                        {
                            Measurement curExistMCD = projectItemDictionary.McdNames[curMCD.Name] as Measurement;
                            if (curExistMCD != null)
                            {
                                MessageDlgResult result;
                                if (messageDlgBox == null)
                                {
                                    // No dialog means automatic replacement.
                                    result = MessageDlgResult.Yes;
                                }
                                else
                                {
                                    result = messageDlgBox.ShowMemoryDialog(String.Format("Measurement '{0}' \r\nexisted in the current project.\r\nDo you want to replace it?", curExistMCD.Name), "Duplication Measurement");
                                }
                                if (result == MessageDlgResult.Yes)
                                {
                                    // The old measurement is removed from both the name map and
                                    // the project list before the new one is added and registered.
                                    projectItemDictionary.McdNames.Remove(curMCD.Name);
                                    project.Measurements.Remove(curExistMCD);
                                    project.Measurements.Add(curMCD);
                                    projectItemDictionary.UpdateMeasurementState(curMCD);
                                }
                                else if (result == MessageDlgResult.No)
                                {
                                    // No keeps the existing measurement and continues with the
                                    // next index.
                                    continue;
                                }
                                else if (result == MessageDlgResult.Cancel)
                                {
                                    // Cancel ends this loader and, through bBreak, all later
                                    // stages.
                                    bBreak = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            project.Measurements.Add(curMCD);
                            projectItemDictionary.UpdateMeasurementState(curMCD);
                        }                     
                    }
                }
            }
        }

        /// <summary>
        /// Builds AxisPoints objects from the parser, resolves their data type through the
        /// referenced record layout and merges them into the project under the shared duplicate
        /// rules.
        /// </summary>
        private void LoadAxisPoints()
        {
            int nAxisPointsCount = A2LParserDllEntry.GetAxisPointsCount();
            if (nAxisPointsCount < 1 )
            {
                return;
            }
            // One structure instance is reused for every index and overwritten by each call.
            a2lAxisPoint axisPointsInfo = new a2lAxisPoint();

            for (int i = 0; i < nAxisPointsCount; i++)
            {
                bool bResult = A2LParserDllEntry.GetAxisPoints(i, ref axisPointsInfo);
                if (bResult)
                {
                    AxisPoints curAxisPoints = new AxisPoints();
                    curAxisPoints.Name = A2LParserDllEntry.ByteToString(axisPointsInfo.Name);
                    curAxisPoints.OriginalName = curAxisPoints.Name;
                    curAxisPoints.LongIdentifier = A2LParserDllEntry.ByteToString(axisPointsInfo.LongIdentifier);
                    curAxisPoints.Address = axisPointsInfo.Address;
                    // Current and base address start equal, with an individual offset of 0.
                    curAxisPoints.BaseAddress = axisPointsInfo.Address;
                    curAxisPoints.IndividualOffsetAddress = 0;
                    curAxisPoints.InputQuantity = A2LParserDllEntry.ByteToString(axisPointsInfo.inputQuality);
                    curAxisPoints.Deposit = A2LParserDllEntry.ByteToString(axisPointsInfo.Deposit);
                    curAxisPoints.MaxDiff = axisPointsInfo.Maxdiff;
                    curAxisPoints.Conversion = A2LParserDllEntry.ByteToString(axisPointsInfo.Conversion);
                    curAxisPoints.MaxAxisPoints = axisPointsInfo.MaxAxisPoints;
                    curAxisPoints.LowerLimit = axisPointsInfo.LowerLimit;
                    curAxisPoints.UpperLimit = axisPointsInfo.UpperLimit;
                    curAxisPoints.DataType = A2LParserDllEntry.ByteToDataType(axisPointsInfo.DepositType);
                    curAxisPoints.ExtendedLowerLimit = axisPointsInfo.ExtendedLowerLimit;
                    curAxisPoints.ExtendedUpperLimit = axisPointsInfo.ExtendedUpperLimit;
                    curAxisPoints.ManualFlag = false;
                    // The data type that ends up stored is UBYTE unless the deposit names a known
                    // record layout, in which case the function-values element and then the
                    // AXIS_PTS_X element supply it.
                    curAxisPoints.DataType = DataType.UBYTE;
                    if (!String.IsNullOrEmpty(curAxisPoints.Deposit) && projectItemDictionary.LayoutNames.ContainsKey(curAxisPoints.Deposit))
                    {
                        RecordLayout refRecordLayout = projectItemDictionary.LayoutNames[curAxisPoints.Deposit] as RecordLayout;
                        if (refRecordLayout != null && refRecordLayout.FunctionValues != null)
                        {
                            curAxisPoints.DataType = refRecordLayout.FunctionValues.DataType;
                        }
                        else if (refRecordLayout != null && refRecordLayout.AxisPointsX != null)
                        {
                            curAxisPoints.DataType = refRecordLayout.AxisPointsX.DataType;
                        }
                        // The TASKING float variant applies only on top of a layout-derived
                        // FLOAT32_IEEE with the parser flag set.
                        if (curAxisPoints.DataType == DataType.FLOAT32_IEEE && axisPointsInfo.bTASKING_FLOAT)
                        {
                            curAxisPoints.DataType = DataType.FLOAT32_TASKING;
                        }
                    }
                 
                    if (project != null)
                    {
                        // Axis points share the McdNames map with measurements and
                        // characteristics; a clash with another kind of item makes the cast null
                        // and the axis points are not added.
                        if (projectItemDictionary.McdNames.ContainsKey(curAxisPoints.Name))
                        {
                            AxisPoints curExistMCD = projectItemDictionary.McdNames[curAxisPoints.Name] as AxisPoints;
                            if (curExistMCD != null)
                            {
                                MessageDlgResult result;
                                if (messageDlgBox == null)
                                {
                                    // No dialog means automatic replacement.
                                    result = MessageDlgResult.Yes;
                                }
                                else
                                {
                                    result = messageDlgBox.ShowMemoryDialog(String.Format("AxisPoints '{0}' \r\nexisted in the current project.\r\nDo you want to replace it?", curAxisPoints.Name), "Duplication AxisPoints");
                                }
                                if (result == MessageDlgResult.Yes)
                                {
                                    // Removal from the map and the list precedes adding and
                                    // registering the new object.
                                    projectItemDictionary.McdNames.Remove(curAxisPoints.Name);
                                    project.AxisPoints.Remove(curExistMCD);
                                    project.AxisPoints.Add(curAxisPoints);
                                    projectItemDictionary.UpdateAxisPointsState(curAxisPoints);
                                }
                                else if (result == MessageDlgResult.No)
                                {
                                    // No keeps the existing axis points and continues with the
                                    // next index.
                                    continue;
                                }
                                else if (result == MessageDlgResult.Cancel)
                                {
                                    // Cancel ends this loader and, through bBreak, all later
                                    // stages.
                                    bBreak = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            project.AxisPoints.Add(curAxisPoints);
                            projectItemDictionary.UpdateAxisPointsState(curAxisPoints);
                        }                
                    }
                }
            }
        }

        /// <summary>
        /// Converts each parser conversion method into a ConversionMethod with its six
        /// coefficients, formulas and table reference, then merges it by name into the project.
        /// </summary>
        private void LoadConversionMethod()
        {
            int nConvertMethodCount = A2LParserDllEntry.ConversionMethodCount();
            if (nConvertMethodCount < 1 )
            {
                return;
            }

            for (int i = 0; i < nConvertMethodCount; i++)
            {
                // A new structure is created for every index, so no field carries over from the
                // previous method.
                a2lConversionMethod convertMethodInfo = new a2lConversionMethod();
                bool bResult = A2LParserDllEntry.GetConversionMethod(i, ref convertMethodInfo);
                if (bResult)
                {
                    ConversionMethod curCM = new ConversionMethod();
                    curCM.Name = A2LParserDllEntry.ByteToString(convertMethodInfo.Name);
                    curCM.LongIdentifier = A2LParserDllEntry.ByteToString(convertMethodInfo.LongIdentifier);
                    curCM.ConversionType = A2LParserDllEntry.ByteToConversionType(convertMethodInfo.ConversionType);
                    curCM.Format = A2LParserDllEntry.ByteToString(convertMethodInfo.Format);
                    curCM.Unit = A2LParserDllEntry.ByteToString(convertMethodInfo.Unit);
                    // CoEffs is read by index 0 to 5 and mapped in order to coefficients A through
                    // F.
                    curCM.CoefficientA = convertMethodInfo.CoEffs[0];
                    curCM.CoefficientB = convertMethodInfo.CoEffs[1];
                    curCM.CoefficientC = convertMethodInfo.CoEffs[2];
                    curCM.CoefficientD = convertMethodInfo.CoEffs[3];
                    curCM.CoefficientE = convertMethodInfo.CoEffs[4];
                    curCM.CoefficientF = convertMethodInfo.CoEffs[5];
                    curCM.Formula = A2LParserDllEntry.ByteToString(convertMethodInfo.Formula);
                    curCM.Formula_Inv = A2LParserDllEntry.ByteToString(convertMethodInfo.Formula_Inv);
                    // The table reference is kept only as a name; the table itself was loaded by
                    // the earlier table stage.
                    curCM.ConversionTable = A2LParserDllEntry.ByteToString(convertMethodInfo.CompuTabRef);
                
                    if (project != null)
                    {
                        // Conversion methods have their own name map, so they cannot clash with
                        // measurement or characteristic names.
                        if (projectItemDictionary.ConvertMethodNames.ContainsKey(curCM.Name))
                        {
                            ConversionMethod curExistCM = projectItemDictionary.ConvertMethodNames[curCM.Name] as ConversionMethod;
                            if (curExistCM != null)
                            {
                                MessageDlgResult result;
                                if (messageDlgBox == null)
                                {
                                    // No dialog means automatic replacement.
                                    result = MessageDlgResult.Yes;
                                }
                                else
                                {
                                    result = messageDlgBox.ShowMemoryDialog(String.Format("ConversionMethod '{0}' \r\nexisted in the current project.\r\nDo you want to replace it?", curCM.Name), "Duplication ConversionMethod");
                                }
                               
                                if (result == MessageDlgResult.Yes)
                                {
                                    // The old method leaves the name map and the project list
                                    // before the new one is added and registered.
                                    projectItemDictionary.ConvertMethodNames.Remove(curCM.Name);
                                    project.ConversionMethods.Remove(curExistCM);
                                    project.ConversionMethods.Add(curCM);
                                    projectItemDictionary.UpdateConversionMethodState(curCM);
                                }
                                else if (result == MessageDlgResult.No)
                                {
                                    // No keeps the existing method and continues with the next
                                    // index.
                                    continue;
                                }
                                else if (result == MessageDlgResult.Cancel)
                                {
                                    // Cancel ends this loader and, through bBreak, all later
                                    // stages.
                                    bBreak = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            project.ConversionMethods.Add(curCM);
                            projectItemDictionary.UpdateConversionMethodState(curCM);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Turns parser record layouts into RecordLayout objects holding a function-values or an
        /// AXIS_PTS_X element and merges them by name; it runs before the loaders that look layouts
        /// up.
        /// </summary>
        private void LoadRecordLayouts()
        {
            int nRecordLayOutCount = A2LParserDllEntry.GetRecordLayOutCount();
            if ( nRecordLayOutCount < 1 )
            {
                return;
            }

            // One structure instance is reused for every index and overwritten by each call.
            a2lRecordLayout recordLayoutInfo = new a2lRecordLayout();
            for (int i = 0; i < nRecordLayOutCount; i++)
            {
                bool bResult = A2LParserDllEntry.GetRecordLayOut(i, ref recordLayoutInfo);
                if (bResult)
                {
                    RecordLayout recordLayout = new RecordLayout();
                    recordLayout.Name = A2LParserDllEntry.ByteToString(recordLayoutInfo.Name);
                    string strType = A2LParserDllEntry.ByteToString(recordLayoutInfo.valueType);
                    // An entry with an empty type string is skipped entirely and never added to
                    // the project or the name map.
                    if (!String.IsNullOrEmpty(strType))
                    {
                        // Only the FNC_VALUES and AXIS_PTS_X type strings create an element; any
                        // other non-empty type still adds a layout with neither element, which
                        // later gives characteristics and axis points the UBYTE default.
                        if (strType.Equals("FNC_VALUES"))
                        {
                            FunctionValuesRecordLayoutElement functionValuesRLE = new FunctionValuesRecordLayoutElement();
                            functionValuesRLE.AddressType = A2LParserDllEntry.ByteToAddressType(recordLayoutInfo.eAddressType);
                            functionValuesRLE.DataType = A2LParserDllEntry.ByteToDataType(recordLayoutInfo.eDataType);
                            functionValuesRLE.IndexMode = A2LParserDllEntry.ByteToIndexMode(recordLayoutInfo.eIndexMode);
                            functionValuesRLE.Position = (int)(recordLayoutInfo.ulPosition);
                            recordLayout.FunctionValues = functionValuesRLE;
                        }
                        else if (strType.Equals("AXIS_PTS_X"))
                        {
                            AxisPointsXyzRecordLayoutElement axisPointXRLE = new AxisPointsXyzRecordLayoutElement();
                            axisPointXRLE.AddressType = A2LParserDllEntry.ByteToAddressType(recordLayoutInfo.eAddressType);
                            axisPointXRLE.DataType = A2LParserDllEntry.ByteToDataType(recordLayoutInfo.eDataType);
                            // For the axis element the parser's index-mode value is converted to
                            // an index order instead of an index mode.
                            axisPointXRLE.IndexOrder = A2LParserDllEntry.ByteToIndexOrder(recordLayoutInfo.eIndexMode);
                            axisPointXRLE.Position = (int)(recordLayoutInfo.ulPosition);
                            recordLayout.AxisPointsX = axisPointXRLE;
                        }
                        if (project != null)
                        {
                            // A layout name already in LayoutNames leads to a prompt or, without a
                            // dialog, an automatic replacement.
                            if (projectItemDictionary.LayoutNames.ContainsKey(recordLayout.Name))
                            {
                                RecordLayout existRecordLayout = projectItemDictionary.LayoutNames[recordLayout.Name] as RecordLayout;
                                if (existRecordLayout != null)
                                {
                                    MessageDlgResult result;
                                    if (messageDlgBox == null)
                                    {
                                        result = MessageDlgResult.Yes;
                                    }
                                    else
                                    {
                                        result = messageDlgBox.ShowMemoryDialog(String.Format("RecordLayout '{0}' \r\nexisted in the current project.\r\nDo you want to replace it?", recordLayout.Name), "Duplication RecordLayout");
                                    }
                                   
                                    if (result == MessageDlgResult.Yes)
                                    {
                                        // The old layout leaves the name map and the project list
                                        // before the new one is added and registered.
                                        projectItemDictionary.LayoutNames.Remove(recordLayout.Name);
                                        project.RecordLayouts.Remove(existRecordLayout);
                                        project.RecordLayouts.Add(recordLayout);
                                        projectItemDictionary.UpdateRecordLayoutState(recordLayout);
                                    }
                                    else if (result == MessageDlgResult.No)
                                    {
                                        // No keeps the existing layout, so later characteristics
                                        // with that deposit use the existing layout's data type.
                                        continue;
                                    }
                                    else if (result == MessageDlgResult.Cancel)
                                    {
                                        // Cancel ends this loader and, through bBreak, all later
                                        // stages.
                                        bBreak = true;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                project.RecordLayouts.Add(recordLayout);
                                projectItemDictionary.UpdateRecordLayoutState(recordLayout);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads each group with its referenced characteristics, measurements and subgroups from
        /// unmanaged buffers, merges the groups by name and then refreshes the state of every group
        /// in the project.
        /// </summary>
        private void LoadGroups()
        {
            int nGroupCount = A2LParserDllEntry.GetGroupCount();
            if (nGroupCount < 1 )
            {
                return;
            }
            // The checks on the other keys and the reset of RefSubGroup happen once before the
            // loop, so RefSubGroup ends up holding only subgroup names from this file.
            projectItemDictionary.CheckAllKeysButGroups();
            projectItemDictionary.RefSubGroup.Clear();
            for (int i = 0; i < nGroupCount; i++)
            {
                a2lGroupInfo groupInfo = new a2lGroupInfo();
                bool bResult = A2LParserDllEntry.GetGroupInfo(i, ref groupInfo);
                if (bResult)
                {
                    Group curGroup = new Group();
                    curGroup.Name = A2LParserDllEntry.ByteToString(groupInfo.Name);
                    curGroup.Root = groupInfo.bRoot;
                    IntPtr pCharacteristicGroupRef = new IntPtr();
                    IntPtr pMeasurementGroupRef = new IntPtr();
                    IntPtr pSubGroupRef = new IntPtr();
                    IntPtr pFunctionListGroupRef = new IntPtr();
                    IntPtr pInfo = new IntPtr();
                    // Every reference list uses the same record size; a buffer is count times that
                    // size, e.g. 3 referenced characteristics need 3 records.
                    int nInfoSize = Marshal.SizeOf(typeof(a2lGroupRef));
                    int nGroupRefC = groupInfo.numRefCharacteristics;
                    int nGroupRefM = groupInfo.numRefMeasurements;
                    int nGroupRef = groupInfo.numSubGroups;
                    
                    int nGroupRefF = groupInfo.numFunctionLists;
                    // A list with zero entries gets a zero pointer instead of a buffer; the later
                    // free checks skip zero pointers.
                    if (nGroupRefC > 0)
                    {
                        pCharacteristicGroupRef = Marshal.AllocHGlobal(nInfoSize * nGroupRefC);
                    }
                    else
                    {
                        pCharacteristicGroupRef = (IntPtr)0;
                    }
                    if (nGroupRefM > 0)
                    {
                        pMeasurementGroupRef = Marshal.AllocHGlobal(nInfoSize * nGroupRefM);
                    }
                    else
                    {
                        pMeasurementGroupRef = (IntPtr)0;
                    }
                    nGroupRef = groupInfo.numSubGroups;
                    if (nGroupRef > 0)
                    {
                        pSubGroupRef = Marshal.AllocHGlobal(nInfoSize * nGroupRef);
                    }
                    else
                    {
                        pSubGroupRef = (IntPtr)0;
                    }
                    if (nGroupRefF > 0)
                    {
                        pFunctionListGroupRef = Marshal.AllocHGlobal(nInfoSize * nGroupRefF);
                    }
                    else
                    {
                        pFunctionListGroupRef = (IntPtr)0;
                    }
                    // One call fills all four buffers for group i; the reference lists are read
                    // only when it succeeds.
                    bResult = A2LParserDllEntry.GetGroupRef(i, pCharacteristicGroupRef, pMeasurementGroupRef, pSubGroupRef, pFunctionListGroupRef);

                    if (bResult)
                    {
                        // Each loop walks its buffer record by record, advancing pInfo by the
                        // record size after reading a name.
                        pInfo = pCharacteristicGroupRef;
                        for (int j = 0; j < nGroupRefC; j++)
                        {
                            GroupElement newGroupElement = new GroupElement();
                            a2lGroupRef sGroupElement = (a2lGroupRef)Marshal.PtrToStructure(pInfo, typeof(a2lGroupRef));
                            newGroupElement.Name = A2LParserDllEntry.ByteToString(sGroupElement.Name);
                            pInfo = (IntPtr)((long)pInfo + nInfoSize);
                            curGroup.RefCharacteristis.Add(newGroupElement);
                        }
                        pInfo = pMeasurementGroupRef;
                        for (int j = 0; j < nGroupRefM; j++)
                        {
                            GroupElement newGroupElement = new GroupElement();
                            a2lGroupRef sGroupElement = (a2lGroupRef)Marshal.PtrToStructure(pInfo, typeof(a2lGroupRef));
                            newGroupElement.Name = A2LParserDllEntry.ByteToString(sGroupElement.Name);
                            pInfo = (IntPtr)((long)pInfo + nInfoSize);
                            curGroup.RefMeasurements.Add(newGroupElement);
                        }
                        pInfo = pSubGroupRef;
                        for (int j = 0; j < nGroupRef; j++)
                        {
                            GroupElement newGroupElement = new GroupElement();
                            a2lGroupRef sGroupElement = (a2lGroupRef)Marshal.PtrToStructure(pInfo, typeof(a2lGroupRef));
                            newGroupElement.Name = A2LParserDllEntry.ByteToString(sGroupElement.Name);
                            pInfo = (IntPtr)((long)pInfo + nInfoSize);
                            curGroup.SubGroups.Add(newGroupElement);
                            // Every non-empty subgroup name is recorded once in RefSubGroup with
                            // the value 0; duplicates across groups are ignored by the ContainsKey
                            // check.
                            if (!String.IsNullOrEmpty(newGroupElement.Name) && 
                                !projectItemDictionary.RefSubGroup.ContainsKey(newGroupElement.Name))
                            {
                                projectItemDictionary.RefSubGroup.Add(newGroupElement.Name, 0);
                            }
                        }
                                       
                        if (project != null)
                        {
                            // Groups have their own name map; an existing group of the same name
                            // leads to a prompt or, without a dialog, an automatic replacement.
                            if (projectItemDictionary.GroupNames.ContainsKey(curGroup.Name))
                            {
                                Group existGroup = projectItemDictionary.GroupNames[curGroup.Name] as Group;
                                if (existGroup != null)
                                {
                                    MessageDlgResult result;
                                    if (messageDlgBox == null)
                                    {
                                        result = MessageDlgResult.Yes;
                                    }
                                    else
                                    {
                                        result = messageDlgBox.ShowMemoryDialog(String.Format("Group '{0}' \r\nexisted in the current project.\r\nDo you want to replace it?", curGroup.Name), "Duplication Group");
                                    }
                                    if (result == MessageDlgResult.Yes)
                                    {
                                        // The old group leaves the name map and the project list
                                        // and the new one is added; its state is updated after the
                                        // loop together with all other groups.
                                        projectItemDictionary.GroupNames.Remove(curGroup.Name);
                                        project.Groups.Remove(existGroup);
                                        project.Groups.Add(curGroup);
                                    }
                                    else if (result == MessageDlgResult.No)
                                    {
                                        // No keeps the existing group and moves on to the next
                                        // index.
                                        continue;
                                    }
                                    else if (result == MessageDlgResult.Cancel)
                                    {
                                        // Cancel ends group loading at once, so the final key
                                        // check and state updates below do not run.
                                        bBreak = true;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                project.Groups.Add(curGroup);
                            }
                        }

                    }
                    // Each non-zero buffer is freed and its pointer zeroed, whether or not
                    // GetGroupRef succeeded.
                    if (pCharacteristicGroupRef != (IntPtr)0)
                    {
                        Marshal.FreeHGlobal(pCharacteristicGroupRef);
                        pCharacteristicGroupRef = (IntPtr)0;
                    }
                    if (pMeasurementGroupRef != (IntPtr)0)
                    {
                        Marshal.FreeHGlobal(pMeasurementGroupRef);
                        pMeasurementGroupRef = (IntPtr)0;
                    }
                    if (pSubGroupRef != (IntPtr)0)
                    {
                        Marshal.FreeHGlobal(pSubGroupRef);
                        pSubGroupRef = (IntPtr)0;
                    }
                    if (pFunctionListGroupRef != (IntPtr)0)
                    {
                        Marshal.FreeHGlobal(pFunctionListGroupRef);
                        pFunctionListGroupRef = (IntPtr)0;
                    }

                }
            }
            // Runs only after all groups are merged, then updates every group in the project, both
            // kept and imported, with false as the second argument.
            projectItemDictionary.CheckAllGroupKeys();
            foreach (Group curGroup in project.Groups)
            {
                projectItemDictionary.UpdateGroupState(curGroup, false);
            }
        }

        /// <summary>
        /// Loads value-to-text tables and then range tables, each through
        /// LoadVerbalConversionTable; a Cancel in either pass stops the stage.
        /// </summary>
        private void LoadVTable()
        {
            int nConversionVTableCount = A2LParserDllEntry.GetConversionVTableCount();
            int nConversionRangeTableCount = A2LParserDllEntry.GetConversionVTableRangeCount();
            // The stage is skipped only when both counts are below 1; a file with only range
            // tables still runs the second loop.
            if (nConversionVTableCount < 1 && nConversionRangeTableCount < 1)
            {
                return;
            }

            for (int i = 0; i < nConversionVTableCount; i++)
            {
                a2lConversionTableInfo cvsInfo = new a2lConversionTableInfo();
                int nNumberValuePairs = 0;
                // The parser fills the table header and returns how many value pairs the table
                // has; that count sizes the buffer inside LoadVerbalConversionTable.
                bool bResult = A2LParserDllEntry.GetConversionVTablesInfo(i, ref cvsInfo, ref nNumberValuePairs);
                if (bResult)
                {
                    // The header is copied into unmanaged memory so LoadVerbalConversionTable can
                    // take either header type through one pointer and read it back with the
                    // matching type.
                    IntPtr pInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(a2lConversionTableInfo)));
                    Marshal.StructureToPtr(cvsInfo, pInfo, true);
                    bResult = LoadVerbalConversionTable(i, nNumberValuePairs, pInfo, true);
                    // A false result only comes from Cancel, so the method returns and bBreak is
                    // already set.
                    if (!bResult)
                    {
                        return;
                    }
                }
            }
            // Range tables use the same index range starting at 0 but are fetched from the
            // parser's separate range list.
            for (int i = 0; i < nConversionRangeTableCount; i++)
            {
                a2lConversionTableRangeInfo cvsInfo = new a2lConversionTableRangeInfo();
                int nNumberValuePairs = 0;
                bool bResult = A2LParserDllEntry.GetConversionVTableRangesInfo(i, ref cvsInfo, ref nNumberValuePairs);
                if (bResult)
                {
                    IntPtr pInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(a2lConversionTableRangeInfo)));
                    Marshal.StructureToPtr(cvsInfo, pInfo, true);
                    // Passing false tells the loader to read the pointer as a range header and the
                    // pairs as range values.
                    bResult = LoadVerbalConversionTable(i, nNumberValuePairs, pInfo, false);
                    if (!bResult)
                    {
                        return;
                    }
                }
            }
            
        }

        /// <summary>
        /// Builds one VerbalConversionTable from a header at pInfo and the index-th set of value
        /// pairs, then merges it by name; returns false only when the user cancels.
        /// </summary>
        private bool LoadVerbalConversionTable(int index, int numberValuePairs, IntPtr pInfo, bool bConversionTableInfo)
        {
            VerbalConversionTable curVerbalConversionTable = new VerbalConversionTable();
            curVerbalConversionTable.ManualFlag = false;
            IntPtr pConversionVTableValue = new IntPtr();
            
            // The flag selects how pInfo and the pair buffer are read: true for plain value pairs
            // with a content type, false for range pairs with a lower and upper input.
            if (bConversionTableInfo)
            {
                a2lConversionTableInfo curInfo = (a2lConversionTableInfo)Marshal.PtrToStructure(pInfo, typeof(a2lConversionTableInfo));
                curVerbalConversionTable.Name = A2LParserDllEntry.ByteToString(curInfo.Name);
                curVerbalConversionTable.OriginalName = curVerbalConversionTable.Name;
                curVerbalConversionTable.LongIdentifier = A2LParserDllEntry.ByteToString(curInfo.LongIdentifier);
                curVerbalConversionTable.DefaultValue = A2LParserDllEntry.ByteToString(curInfo.DefaultValue);
                int nValuePairSize = Marshal.SizeOf(typeof(a2lConversionVTableValue));
                // The pair buffer holds numberValuePairs records; with 0 pairs the read loop below
                // does nothing.
                pConversionVTableValue = Marshal.AllocHGlobal(numberValuePairs * nValuePairSize);
                // The content type is read into a 10-byte buffer and converted to a string for the
                // switch below.
                byte[] contentType = new byte[10];
                A2LParserDllEntry.GetConversionVTablesContent(index, pConversionVTableValue, contentType);
                // TAB_INTP and TAB_NOINTP both mark the table numerical and differ only in
                // Interpolation; TAB_VERB marks it verbal; any other string leaves both properties
                // at their defaults.
                switch (A2LParserDllEntry.ByteToString(contentType))
                {
                    case "TAB_INTP":
                        curVerbalConversionTable.Numerical = true;
                        curVerbalConversionTable.Interpolation = true;
                        break;
                    case "TAB_NOINTP":
                        curVerbalConversionTable.Numerical = true;
                        curVerbalConversionTable.Interpolation = false;
                        break;
                    case "TAB_VERB":
                        curVerbalConversionTable.Numerical = false;
                        break;
                    default:
                        break;
                }
                IntPtr pInfo_Temp = pConversionVTableValue;
                for (int i = 0; i < numberValuePairs; i++)
                {
                    VerbalConversionTableValue newVerbalConversionValue = new VerbalConversionTableValue();
                    a2lConversionVTableValue valuePairs = (a2lConversionVTableValue)Marshal.PtrToStructure(pInfo_Temp, typeof(a2lConversionVTableValue));
                    // The input value is cast to int before storing.
                    newVerbalConversionValue.Input = (int)valuePairs.inValue;
                    newVerbalConversionValue.Output = A2LParserDllEntry.ByteToString(valuePairs.outValue);
                    curVerbalConversionTable.Values.Add(newVerbalConversionValue);
                    pInfo_Temp = (IntPtr)((long)pInfo_Temp + nValuePairSize);
                }
            }
            else
            {
                a2lConversionTableRangeInfo curInfo = (a2lConversionTableRangeInfo)
                    Marshal.PtrToStructure(pInfo, typeof(a2lConversionTableRangeInfo));
                curVerbalConversionTable.Name = A2LParserDllEntry.ByteToString(curInfo.Name);
                curVerbalConversionTable.OriginalName = curVerbalConversionTable.Name;
                curVerbalConversionTable.LongIdentifier = A2LParserDllEntry.ByteToString(curInfo.LongIdentifier);
                curVerbalConversionTable.DefaultValue = A2LParserDllEntry.ByteToString(curInfo.DefaultValue);
                int nValuePairSize = Marshal.SizeOf(typeof(a2lConversionVTableRangeValue));
                pConversionVTableValue = Marshal.AllocHGlobal(numberValuePairs * nValuePairSize);
                A2LParserDllEntry.GetConversionVTableRangesContent(index, pConversionVTableValue);
                IntPtr pInfo_Temp = pConversionVTableValue;
                for (int i = 0; i < numberValuePairs; i++)
                {
                    VerbalConversionTableValue newVerbalConversionValue = new VerbalConversionTableValue();
                    a2lConversionVTableRangeValue valuePairs =
                        (a2lConversionVTableRangeValue)Marshal.PtrToStructure(pInfo_Temp, typeof(a2lConversionVTableRangeValue));
                    // A range pair stores its lower bound in Input and its upper bound in Input2,
                    // both cast to int.
                    newVerbalConversionValue.Input = (int)valuePairs.inValue_S;
                    newVerbalConversionValue.Input2 = (int)valuePairs.inValue_L;
                    newVerbalConversionValue.Output = A2LParserDllEntry.ByteToString(valuePairs.outValue);
                    curVerbalConversionTable.Values.Add(newVerbalConversionValue);
                    pInfo_Temp = (IntPtr)((long)pInfo_Temp + nValuePairSize);
                }
            }
            // The pair buffer is freed after all pairs are copied and before the duplicate check,
            // so it is released in every return path below.
            if (pConversionVTableValue != (IntPtr)0)
            {
                Marshal.FreeHGlobal(pConversionVTableValue);
                pConversionVTableValue = (IntPtr)0;
            }
    
            if (project != null)
            {
                // Tables have their own name map; an existing table of the same name leads to a
                // prompt or, without a dialog, an automatic replacement.
                if (projectItemDictionary.ConvertTableNames.ContainsKey(curVerbalConversionTable.Name))
                {
                    VerbalConversionTable existVerbalConversionTable = projectItemDictionary.ConvertTableNames[curVerbalConversionTable.Name] as VerbalConversionTable;
                    if (existVerbalConversionTable != null)
                    {
                        MessageDlgResult result;
                        if (messageDlgBox == null)
                        {
                            result = MessageDlgResult.Yes;
                        }
                        else
                        {
                            result = messageDlgBox.ShowMemoryDialog(String.Format("VerbalConversionTable '{0}' \r\nexisted in the current project.\r\nDo you want to replace it?", curVerbalConversionTable.Name), "Duplication VerbalConversionTable");
                        }

                        if (result == MessageDlgResult.Yes)
                        {
                            // The old table leaves the name map and the project list before the
                            // new one is added and registered.
                            projectItemDictionary.ConvertTableNames.Remove(curVerbalConversionTable.Name);
                            project.VerbalConversionTables.Remove(existVerbalConversionTable);
                            project.VerbalConversionTables.Add(curVerbalConversionTable);
                            projectItemDictionary.UpdateConversionTableState(curVerbalConversionTable);
                        }
                        else if (result == MessageDlgResult.No)
                        {
                            // No keeps the existing table and returns true, so LoadVTable
                            // continues with the next table.
                            return true;
                        }
                        else if (result == MessageDlgResult.Cancel)
                        {
                            // Cancel sets bBreak and returns false, which makes LoadVTable stop
                            // both loops.
                            bBreak = true;
                            return false;
                        }
                    }
                }
                else
                {
                    project.VerbalConversionTables.Add(curVerbalConversionTable);
                    projectItemDictionary.UpdateConversionTableState(curVerbalConversionTable);
                }
            }
            return true;
        }
    }
}
