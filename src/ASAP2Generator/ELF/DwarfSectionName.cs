/*
 * Gives the names of five DWARF debug sections as static string fields, which are writable rather
 * than constant.
 */
namespace ASAP2Generator.ELF
{
    public class DwarfSectionName
    {
        public static string INFO_SECTION = ".debug_info";
        public static string ABBREV_SECTION = ".debug_abbrev";
        public static string LINE_SECTION = ".debug_line";
        public static string LOC_SECTION = ".debug_loc";
        public static string DBGSTR_SECTION = ".debug_str";
    }
}
