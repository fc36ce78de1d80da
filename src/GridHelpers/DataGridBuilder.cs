/*
 * Builds DataGridView controls with plain, unsortable text columns, and maps each DataTypeEnum
 * value to a display label and its size in 16-bit words. CreateDataGrid calls CreateTextColumn
 * once per header, so the column order matches the header array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LabelListUI;

namespace GridHelpers
{
    class DataGridBuilder
    {
        /// <summary>
        /// The grid fills its parent and stops the user from adding, deleting or resizing rows. A
        /// null header array gives a grid with no columns.
        /// </summary>
        public static void CreateDataGrid(out DataGridView grid, string[] headers)
        {
            grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            if (headers != null)
            {
                // The columns are collected into an array first, so they go into the grid with a
                // single AddRange call.
                DataGridViewColumn[] columns = new DataGridViewColumn[headers.Length];
                for (int i = 0; i < headers.Length; i++)
                {
                    CreateTextColumn(out columns[i], headers[i]);
                }
                grid.Columns.AddRange(columns);
            }
        }
        
        public static void CreateTextColumn(out DataGridViewColumn column, string headerText)
        {
            column = new DataGridViewTextBoxColumn();
            column.HeaderText = headerText;
            // Sorting is off, so clicking a header never reorders the rows.
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }
        
        /// <summary>
        /// The count is in 16-bit words: Bit32Signed gives 2, Float64 gives 4 and Enum gives 1. Any
        /// value with no case here returns an empty name and a count of zero.
        /// </summary>
        public static string GetDataTypeName(ELSAREL.LorsaTix.WinForms.DataTypeEnum dataType, out int wordCount)
        {
            string name = "";
            wordCount = 0;
            switch (dataType)
            {
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Bit16Signed:
                    name = "整数(16Bit)";
                    wordCount = 1;
                    break;
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Bit16Unsigned:
                    name = "无符号整数(16Bit)";
                    wordCount = 1;
                    break;
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Bit32Signed:
                    name = "整数(32Bit)";
                    wordCount = 2;
                    break;
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Bit32Unsigned:
                    name = "无符号整数(32Bit)";
                    wordCount = 2;
                    break;
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Float32:
                    name = "小数(32Bit,单精度)";
                    wordCount = 2;
                    break;
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Bit64Signed:
                    name = "整数(64Bit)";
                    wordCount = 4;
                    break;
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Bit64Unsigned:
                    name = "无符号整数(64Bit)";
                    wordCount = 4;
                    break;
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Float64:
                    name = "小数(64Bit,双精度)";
                    wordCount = 4;
                    break;
                case ELSAREL.LorsaTix.WinForms.DataTypeEnum.Enum:
                    name = "枚举";
                    wordCount = 1;
                    break;
            }
            return name;
        }
        
    }
}
