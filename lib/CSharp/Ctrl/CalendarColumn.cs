/*
 * Provides a DataGridView date column. Each cell holds a DateTime shown as yyyy-MM-dd, and editing
 * swaps in a DateTimePicker that the grid drives through IDataGridViewEditingControl. When editing
 * starts, the cell seeds the picker from its formatted text. Every picker change marks the cell
 * dirty so the grid commits it. The grid reads the value back as a yyyy-MM-dd string.
 */
using System;
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 日期列：显示 yyyy-MM-dd，用日期选择框编辑
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn() : base(new CalendarCell())
        {
            // The column format and the picker's custom format are the same pattern. Because of
            // that, text the picker returns parses back to the same day the cell displays.
            DefaultCellStyle.Format = "yyyy-MM-dd";
        }
    }

    public class CalendarCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // If the formatted text does not parse as a date, as in an empty new row, the picker
            // starts at midnight of today.
            DateTime value;
            ((CalendarEditingControl)DataGridView.EditingControl).Value =
                DateTime.TryParse(Convert.ToString(initialFormattedValue), out value) ? value : DateTime.Now.Date;
        }
    }

    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "yyyy-MM-dd";
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Value.ToString("yyyy-MM-dd"); }
            // The cast and parse throw on input that is not a string or not a date. The grid
            // passes back the text the getter above produced.
            set { Value = DateTime.Parse((string)value); }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Modifiers are masked off, so Shift+Left counts as Left. Arrow, Home, End and paging
            // keys stay with the picker so the user can move between date parts. Any other key
            // reaches the picker only when the grid does not claim it.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Up: case Keys.Down: case Keys.Right:
                case Keys.Home: case Keys.End: case Keys.PageDown: case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // The cell is marked dirty before ValueChanged is raised, so the change is committed
            // when the user leaves the cell. The null check covers a picker that is not hosted by
            // a grid.
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(e);
        }
    }
}
