using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace ASAP2Generator {
    /// <summary>
    /// this class  defines method to operate registry.
    /// </summary>
    public class OperateRegistry
    {
        #region initialize Elroren registry items function

        /// <summary>
        /// Makes sure HKCU\SOFTWARE\ELROREN\A2lEditor exists. It is called before every read,
        /// write and delete. Names are compared upper-cased because registry key names are
        /// case-insensitive, so an existing "Elroren" key is reused.
        /// </summary>
        public static void InlitializeA2lRegistry()
        {
            bool bExist=false;
            string[] subkeyNames;
            RegistryKey currentUser = Registry.CurrentUser;
            RegistryKey TMP_Soft = currentUser.OpenSubKey("SOFTWARE", true);
            subkeyNames = TMP_Soft.GetSubKeyNames();
            foreach (string keyName in subkeyNames)
            {
                if (keyName.ToUpper() == "ELROREN")
                {
                    bExist = true;
                    break;
                }     
            }
            if (!bExist)
            {
                TMP_Soft.CreateSubKey("ELROREN");
            }


            // The lookup uses "Elroren" although the key may have been created as "ELROREN".
            // This works because registry lookups ignore case.
            RegistryKey TMP_Soft2 = TMP_Soft.OpenSubKey("Elroren",true);
            bExist = false;
            subkeyNames = TMP_Soft2.GetSubKeyNames();
            foreach (string keyName in subkeyNames)
            {
                if (keyName.ToUpper() == "A2LEDITOR")
                {
                    bExist = true;
                    break;
                }     
            }
            if (!bExist)
            {
                TMP_Soft2.CreateSubKey("A2lEditor");
            }
        }

        #endregion

        #region check whether a registry value exists

       /// <summary>
       /// Value names are compared case-insensitively. A missing settings key gives false.
       /// </summary>
       private static bool IsExistKey(string keyName)
        {
            bool bExisted=false;
            RegistryKey currentUser = Registry.CurrentUser;
            RegistryKey TMP_Soft = currentUser.OpenSubKey("Software\\Elroren\\A2lEditor", true); 
            if (TMP_Soft == null)
            {
                return false;
            }
            string[] valueNames=TMP_Soft.GetValueNames();
            foreach (string name in valueNames)
            {
                if (name.ToUpper() == keyName.ToUpper())
                {
                    bExisted = true;
                    break;
                }
     
            }
            return bExisted;
        }
        #endregion
        #region write option information to registry and
         /// <summary>
        /// add a item of information to registry.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="tovalue">parameter value</param>
        public static void WriteA2lRegistryValue(string name, string tovalue) 
        {
            InlitializeA2lRegistry();
            RegistryKey currentUser = Registry.CurrentUser;
            RegistryKey TMP_Soft = currentUser.OpenSubKey("Software\\Elroren\\A2lEditor", true);
            TMP_Soft.SetValue(name, tovalue);     
        }

        /// <summary>
        /// delete information specified by parameter name
        /// </summary>
        /// <param name="name">parameter name</param>
        public static void DeleteA2lRegistryValue(string name)
        {
            InlitializeA2lRegistry();
            RegistryKey currentUser = Registry.CurrentUser;
            RegistryKey TMP_Soft = currentUser.OpenSubKey("Software\\Elroren\\A2lEditor", true);
            if (TMP_Soft!=null)
            {
                TMP_Soft.DeleteValue(name);
            }
        }
        #endregion

        #region read option information from registry
        /// <summary>
        ///  get information from registry .
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <returns>returns value specified by parameter name</returns>
        public static string ReadA2lRegistryValue(string name)
        {
            InlitializeA2lRegistry();
            RegistryKey currentUser = Registry.CurrentUser;

            //maybe can not open the specified path......//

            RegistryKey TMP_Soft = currentUser.OpenSubKey("Software\\Elroren\\A2lEditor", true);
          
            if (TMP_Soft == null)
            {
                return null;
            }
            object objRegistry = TMP_Soft.GetValue(name);
            if (objRegistry == null)
            {
                return null; 
            }
            return objRegistry.ToString();
        }
        #endregion
    }
  
    #region class  that record version message

    /// <summary>
    /// this class stores information about version.
    /// </summary>
    public class Version {
        public static string mainVersion="(1.3.4.0)";
    }
    
  
    #endregion
    public class LoadInformation
    {
        private string fileName;
        private LoadFileType fileType;

        public LoadInformation(string fileName, LoadFileType fileType)
        {
            this.fileName = fileName;
            this.fileType = fileType;
        }
        public LoadInformation()
        { 
        }
       public string FileName
        {
            set { fileName = value; }
            get { return fileName; }
        }
       public LoadFileType FileType
        {
            set { fileType = value; }
            get { return fileType; }
        }
    }



}
