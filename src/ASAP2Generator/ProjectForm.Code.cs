/*
 * Holds the nested helper types of the project form. The comparer orders conversion methods by
 * name. The enums name the view mode, the sort state, the kinds of group reference and the
 * selected group panel. The filterNode struct bundles a tree node with its module and variable.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using PrineTro;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraLix.Documents;
using GarraLix.IO;
using ASAP2Generator.SoftuneAbsParse;
using ASAP2Generator.Ieee695;
using System.Reflection;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace ASAP2Generator
{
    partial class ProjectForm
    {
        /// <summary>
        /// Orders by Name with string.Compare, which is culture-sensitive and case-sensitive and
        /// sorts a null name before any other.
        /// </summary>
        public class ConversionMethodComparer : IComparer<ConversionMethod>
        {
            public int Compare(ConversionMethod x, ConversionMethod y)
            {
                return string.Compare(x.Name, y.Name);
            }
        }

        public enum ShowModeEnum
        {
            TreeMode,
            FlatMode
        }

        public enum SortTypeEnum
        {
            SortNull,
            SortAsc,
            SortDesc
        }

        /// <summary>
        /// A mutable value type: copies taken from a list or array are independent, so changes to a
        /// copy are not seen in the stored element.
        /// </summary>
        public struct filterNode
        {
            public bool isAppended;
            public string name;
            public TreeListNode node;
            public Ieee695.Module module;
            public Ieee695.Variable variable;
        }

        /// <summary>
        /// The reference lists of a group, in the order UpdateGroupElement numbers them.
        /// </summary>
        public enum GroupElementKind
        {
            Measurement,
            Characteristic,
            Group
        }

        public enum grouppanelselected
        {
            NONE,
            MEASUREMNT,
            CHARACTERISTIC,
            SUBGROUP
        }
    }
}
