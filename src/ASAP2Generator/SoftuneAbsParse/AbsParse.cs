/*
 * Loads a file by reading all of its bytes, wrapping them in a BinaryScanner and letting
 * SoftuneAbsFile parse them. It returns false only for an empty path or a missing file. Any
 * exception while loading is shown in a message box, and the method still returns true.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GarraLix.IO;

namespace ASAP2Generator.SoftuneAbsParse
{
    class AbsParse
    {
        public bool Parse(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }

            try
            {
                BinaryScanner scanner = new BinaryScanner(File.ReadAllBytes(filePath));
                SoftuneAbsFile abs = new SoftuneAbsFile(scanner);
                abs.LoadAbsFile();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return true;
        }
    }
}
