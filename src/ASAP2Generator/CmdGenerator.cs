/*
 * Builds an ASAP2 (A2L) file from a project and a linker map file. GenerateA2l runs LoadPrj,
 * LoadMapfile and GenerateA2lfile in that order, and each step shows a message box and returns
 * false to stop the chain. Later steps rely on the project and dictionary fields that LoadPrj
 * sets. When the project comes from existing A2L files, GetIfDatas saves their module-level
 * IF_DATA and MOD_COMMON lines into instance lists, and UpdateIfDatas splices those lines back
 * into the generated file at the end.
 */
using System;
using System.Collections.Generic;
using ASAP2Generator.Ieee695;
using GarraLix.Documents;
using System.Collections;
using System.IO;
using Type = ASAP2Generator.Ieee695.Type;

namespace ASAP2Generator
{
    public class CmdGenerator
    {
        private Project project = null;
        private ProjectItemDictionary projectDictionary = null;

        private Dictionary<string, Module> modules = null;
        private Dictionary<string, Type> enumTypes = null;
        private List<string> enumNames = null;
        private List<EnumAssociation> enumAssociations = null;

        /// <summary>
        /// Updated as the steps run. status holds the text of the current step, and progress is set
        /// to 0 when the project load starts, then to 40, 80 and 100 after each successful step.
        /// </summary>
        public string status;
        public int progress = 0;

        /// <summary>
        /// Left set after LoadMapfile, so callers can reach the parser that read the last map file.
        /// </summary>
        public MapFileParser mapFileParser = null;

        /// <summary>
        /// Saved module-level IF_DATA lines and MOD_COMMON block lines. LoadPrj fills them, and
        /// UpdateIfDatas clears ifDatas after using it. modCommon is never cleared here.
        /// </summary>
        List<string> ifDatas = new List<string>();
        List<string> modCommon = new List<string>();

        /// <summary>
        /// Scans an A2L file as text and appends to the two lists. It collects every line of the
        /// IF_DATA blocks and the MOD_COMMON block that appear between the MODULE begin line and
        /// the first other /begin block.
        /// </summary>
        static internal void GetIfDatas(string filePath, ref List<string> ifDatas, ref List<string> modCommon)
        {
            Stack<string> stack = new Stack<string>();

            using (TextReader stream = new StreamReader(filePath))
            {
                String line = "";
                bool bModuleBegin = false;
                bool bModCommon = false;

                while ((line = stream.ReadLine()) != null)
                {
                    // Nothing is collected before the first line holding both "/begin" and
                    // "MODULE", and that line itself is skipped.
                    if (line.IndexOf("/begin") >= 0 && line.IndexOf("MODULE") >= 0)
                    {
                        bModuleBegin = true;
                        continue;
                    }
                    if (!bModuleBegin) continue;

                    // A stack tracks how deeply IF_DATA blocks are nested. The pushed key is never
                    // compared on pop, so any "/end" line containing IF_DATA closes the innermost
                    // block. Such a line with an empty stack makes Pop throw
                    // InvalidOperationException.
                    int i = line.IndexOf("IF_DATA");
                    if (i >= 0)
                    {
                        String key = line.Substring(i + 7).Trim();
                        if (line.IndexOf("/begin") >= 0)
                        {
                            stack.Push(key);
                        }
                        else if (line.IndexOf("/end") >= 0)
                        {
                            stack.Pop();
                        }

                        ifDatas.Add(line);
                    }
                    else if (stack.Count > 0)
                    {
                        // Lines inside an open IF_DATA block, such as its parameters, are kept
                        // with it.
                        ifDatas.Add(line);
                    }
                    else if (bModCommon || line.IndexOf("/begin") >= 0 && line.IndexOf("MOD_COMMON") >= 0)
                    {
                        bModCommon = true;
                        modCommon.Add(line);
                        if (line.IndexOf("/end") >= 0) bModCommon = false;
                    }
                    else if (line.IndexOf("/begin") >= 0 && line.IndexOf("MOD_PAR") < 0 && line.IndexOf("A2ML") < 0)
                    {
                        break;
                    }

                }
            }
        }
        /// <summary>
        /// Rewrites the generated file through a temporary copy at filePath + ".ifd". It drops the
        /// IF_DATA blocks already in the file and writes the saved lines in front of the first
        /// MOD_COMMON or MOD_PAR block. Returns true at once when nothing was saved; otherwise it
        /// returns whether saved lines were written.
        /// </summary>
        internal bool UpdateIfDatas(String filePath)
        {
            if (ifDatas.Count == 0)
            {
                return true;
            }

            bool modified = false;
            Stack<string> stack = new Stack<string>();
            String tempFilePath = filePath + ".ifd";
            using (TextReader reader = new StreamReader(filePath))
            {
                using (TextWriter writer = new StreamWriter(tempFilePath))
                {
                    String line = "";

                    while ((line = reader.ReadLine()) != null)
                    {
                        // IF_DATA lines only move the stack. Neither they nor, through the
                        // stack.Count == 0 test below, the lines inside them are copied.
                        int i = line.IndexOf("IF_DATA");
                        if (i >= 0)
                        {
                            String key = line.Substring(i + 7).Trim();
                            if (line.IndexOf("/begin") >= 0)
                            {
                                stack.Push(key);
                            }
                            else if (line.IndexOf("/end") >= 0)
                            {
                                stack.Pop();
                            }
                        }
                        else if (line.IndexOf("/begin") >= 0 && line.IndexOf("MOD_COMMON") >= 0)
                        {
                            foreach (String ifData in ifDatas)
                            {
                                writer.WriteLine(ifData);
                            }

                            // insert empty line
                            if (ifDatas.Count > 0)
                            {
                                writer.WriteLine("");
                                modified = true;
                            }

                            foreach (String other in modCommon)
                            {
                                writer.WriteLine(other);
                            }

                            // insert empty line
                            writer.WriteLine("");
                            // Clearing here makes a later MOD_PAR branch write no IF_DATA, so the
                            // saved lines appear only once.
                            ifDatas.Clear();
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (line.IndexOf("/end") >= 0) break;
                            }
                        }
                        else if (line.IndexOf("/begin") >= 0 && line.IndexOf("MOD_PAR") >= 0)
                        {
                            // Saved IF_DATA lands before MOD_PAR when no MOD_COMMON came first.
                            // The MOD_PAR begin line and the lines up to its first "/end" are then
                            // copied without IF_DATA checks.
                            foreach (String ifData in ifDatas)
                            {
                                writer.WriteLine(ifData);
                            }

                            // insert empty line
                            if (ifDatas.Count > 0)
                            {
                                writer.WriteLine("");
                                modified = true;
                            }

                            ifDatas.Clear();
                            writer.WriteLine(line);

                            while ((line = reader.ReadLine()) != null)
                            {
                                writer.WriteLine(line);
                                if (line.IndexOf("/end") >= 0) break;
                            }
                        }
                        else if (stack.Count == 0)
                        {
                            writer.WriteLine(line);
                        }
                    }
                }
            }

            // File.Replace with no backup puts the temporary file in place of the original. When
            // neither MOD_COMMON nor MOD_PAR was found, modified stays false and the original is
            // kept as generated, IF_DATA blocks included.
            if (modified)
            {
                System.IO.File.Replace(tempFilePath, filePath, null);
            }
            else
            {
                System.IO.File.Delete(tempFilePath);
            }
            return modified;
        }

        // Returns false if could not load file
        private bool LoadPrj(String pathName)
        {
            // The loader is chosen from the path: a single file with a case-insensitive ".a2l"
            // extension, a directory of .a2l files, or otherwise an XML project file. Any
            // exception becomes a message box and false.
            status = "Loading project file...";
            progress = 0;

            try
            {
                if (System.IO.Path.GetExtension(pathName).Equals(".a2l", StringComparison.OrdinalIgnoreCase))
                {
                    project = new Project();
                    project.Name = null;
                    projectDictionary = new ProjectItemDictionary(project);

                    ImportA2L importer = new ImportA2L(project, projectDictionary);
                    bool successful = importer.LoadA2L(pathName, false);

                    if (!successful)
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("Failed to load a2l file '{0}'", pathName));
                        return false;
                    }

                    // This appends to the instance lists rather than replacing them.
                    GetIfDatas(pathName, ref ifDatas, ref modCommon);
                }
                else if (System.IO.Directory.Exists(pathName))
                {
                    // try to load every a2l file in given directory
                    project = new Project();
                    projectDictionary = new ProjectItemDictionary(project);

                    ImportA2L importer = new ImportA2L(project, projectDictionary);

                    System.IO.DirectoryInfo dirInfo = new DirectoryInfo(pathName);
                    // Each file that imports successfully is merged into the same project. The
                    // IF_DATA and MOD_COMMON lists are picked separately, each from the file with
                    // the most lines. For example, with a.a2l holding 10 IF_DATA and 3 MOD_COMMON
                    // lines and b.a2l holding 6 and 5, ifDatas comes from a and modCommon from b.
                    // Because the test is strictly greater, the earlier-listed file wins a tie.
                    System.IO.FileInfo[] fileInfos = dirInfo.GetFiles("*.a2l");

                    int count = 0;
                    foreach (System.IO.FileInfo fileInfo in fileInfos)
                    {

                        project.Name = null;
                        if (importer.LoadA2L(fileInfo.FullName, false))
                        {
                            List<string> tmpIfDatas = new List<string>();
                            List<string> tmpModCommon = new List<string>();
                            GetIfDatas(fileInfo.FullName, ref tmpIfDatas, ref tmpModCommon);
                            if (tmpIfDatas.Count > ifDatas.Count) ifDatas = tmpIfDatas;
                            if (tmpModCommon.Count > modCommon.Count) modCommon = tmpModCommon;
                            count++;
                        }
                    }

                    // Files that fail to import are skipped silently, and only a directory where
                    // every file failed is an error.
                    if (count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("Failed to load any a2l files from directory: '{0}'", pathName));
                        return false;
                    }

                }
                else
                {
                    XmlFileType prjFile = new XmlFileType(typeof(Project), null, "prj", "project");
                    // A null result from Open is reported the same way as an exception.
                    project = (Project)prjFile.Open(pathName);

                    if (project != null)
                        projectDictionary = new ProjectItemDictionary(project);
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("Failed to load prj file '{0}'", pathName));
                        return false;
                    }
                }
            }

            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Failed to load prj file '{0}',\nException: '{1}' ", pathName, ex.Message));

                return false;
            }

            progress = 40;

            return true;
        }

        // Returns false if could not load mapfile
        private bool LoadMapfile(LoadFileType fileType, String pathName)
        {
            // LoadPrj must have succeeded first, because the parsed symbols and enum data are
            // stored on project. progress is not reset here.
            status = "Loading map file...";

            try
            {
                mapFileParser = new MapFileParser();
                // Parse returns the modules and fills enumTypes and enumNames through out
                // parameters. A null result means the map file could not be read.
                modules = mapFileParser.Parse(pathName, fileType, out enumTypes, out enumNames);

                if (modules == null)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("Failed to load map file '{0}' ", pathName), "Error");
                    return false;
                }

                project.EnumNames = enumNames;
                project.EnumTypes = enumTypes;
                project.Symbols = modules;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Failed to load map file '{0}',\nException: '{1}' ", pathName, ex.Message), "Error");
                return false;
            }

            progress = 80;
            return true;
        }

        private bool GenerateA2lfile(String pathName)
        {
            status = "Updating the project file...";

            try
            {
                // The dictionary's key names and conversion table are prepared before any address
                // update or build uses them.
                projectDictionary.InitializeProjectDictionaryKeyName();
                projectDictionary.InitializeUpdateConversionTable();

                List<EnumAssociation> enumAssociationHelpers = new List<EnumAssociation>();

                // Remove invalid entries
                foreach (EnumAssociation enumAssociation in project.EnumAssociatioans)
                {
                    if (!String.IsNullOrEmpty(enumAssociation.ArrayName) && !String.IsNullOrEmpty(enumAssociation.EnumName))
                        enumAssociationHelpers.Add(enumAssociation);
                }
                project.EnumAssociatioans = enumAssociationHelpers;

                // Update addresses
                {
                    // Addresses are refreshed from the map symbols only when some items are
                    // associated, and the project state is initialised first.
                    if (projectDictionary.McdAssociatedItems.Count > 0)
                    {
                        projectDictionary.InitializeProjectState();
                        projectDictionary.UpdateAllA2lAddress();
                    }
                }


                status = "Building the whole project...";

                projectDictionary.BuildAllItems();

                int errors = 0;
                int warnings = 0;

                String firstError = "";

                // Only errors stop generation; warnings are counted but have no effect. With one
                // error its text is shown, and with 3 errors the box reports the count.
                foreach (GarraLix.UserMessages.UserMessage message in projectDictionary.Messages)
                {
                    if (message.Category == GarraLix.UserMessages.UserMessageCategory.Error)
                    {
                        if (errors == 0) firstError = message.Text;
                        errors++;
                    }
                    else if (message.Category == GarraLix.UserMessages.UserMessageCategory.Warning)
                    {
                        warnings++;
                    }
                }

                if (errors > 0)
                {
                    if (errors == 1)
                    {
                        System.Windows.Forms.MessageBox.Show(firstError, "Error");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("'{0}' errors were encountered while building the project", errors), "Error");
                    }
                    return false;
                }

                status = "Generating a2l file...";

                // Errors reported by the generator also fail the step, even though the file at
                // pathName has already been written.
                using (Asap2Generator generator = new Asap2Generator(pathName))
                {
                    generator.Generate(project);

                    if (generator.Errors > 0)
                    {
                        if (generator.Errors > 0)
                        {
                            System.Windows.Forms.MessageBox.Show(String.Format("Errors were encountered when generating the ASAP2 file to '{0}'. The file is probably not valid. Check the messages list for more details.", pathName), "Generate ASAP2", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }

                        return false;
                    }
                }


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Failed to generate a2l file '{0}',\n Exception:'{1}'", pathName, ex.Message), "Error");
                return false;
            }
            // This runs after the generator is disposed and outside the try, so an I/O exception
            // from it reaches the caller instead of a message box.
            UpdateIfDatas(pathName);

            status = "Successfully generated a2l file...";
            progress = 100;

            return true;
        }


        public bool GenerateA2l(LoadFileType fileType, String prjFilepath, String mapFilePath, String a2lFilePath)
        {
            if (!LoadPrj(prjFilepath))
            {
                return false;
            }

            // With no map path given, the path and file type stored in the project are used, and
            // the passed fileType is overridden.
            if (String.IsNullOrEmpty(mapFilePath))
            {
                mapFilePath = project.AssociatedFileName;
                fileType = project.AssociatedFiletype;

                if (String.IsNullOrEmpty(mapFilePath))
                {
                    System.Windows.Forms.MessageBox.Show("Invalid map file", "Error", System.Windows.Forms.MessageBoxButtons.OK);
                    return false;
                }
            }

            if (!LoadMapfile(fileType, mapFilePath))
            {
                return false;
            }
            if (!GenerateA2lfile(a2lFilePath))
            {
                return false;
            }
            return true;
        }
    }
}
