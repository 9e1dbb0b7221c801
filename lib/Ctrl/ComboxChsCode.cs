/*
 * A dictionary combo box that loads Bind items for one MdcType and NodeType pair and narrows its
 * list as the user types. Nothing loads until both properties are set, in either order, and each
 * later set reloads from the database. Filtering rebuilds Items from the cached all array. OnLeave
 * picks the first match so that typed text ends as a real item.
 */
using System.Linq;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Ctrl
{
    /// <summary>
    /// 按名称或拼音码检索的基础字典下拉框：MdcType（'X' 西药 / 'Z' 中药）和 NodeType（如 "GY" 供应厂商）决定字典
    /// </summary>
    public class ComboxChsCode : Combox
    {
        private char mdcType;
        private string nodeType;
        /// <summary>
        /// Holds the full list from the last load. Filtering always starts from it, never from the
        /// current Items.
        /// </summary>
        private Bind[] all = new Bind[0];
        /// <summary>
        /// Guards against re-entry, because clearing Items and restoring Text inside the filter
        /// raise TextChanged again.
        /// </summary>
        private bool filtering;

        public char MdcType
        {
            get { return mdcType; }
            set
            {
                mdcType = value;
                Reload();
            }
        }

        public string NodeType
        {
            get { return nodeType; }
            set
            {
                nodeType = value;
                Reload();
            }
        }

        private void Reload()
        {
            if (mdcType == '\0' || string.IsNullOrEmpty(nodeType)) return;
            all = CommonFCD.GetDictionary(mdcType, nodeType);
            Items.Clear();
            Items.AddRange(all);
        }

        /// <summary>
        /// 选中项的代码放入 Tag
        /// </summary>
        public void SelectTagCode()
        {
            Bind bind = SelectedItem as Bind;
            if (bind != null) Tag = bind.Code;
        }

        /// <summary>
        /// 输入时只列出名称或拼音码以输入的文字开头的项
        /// </summary>
        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Bind selected = SelectedItem as Bind;
            // Skips text changed in code while unfocused. Also skips text equal to the selected
            // item's name, which is the case right after the user picks an item.
            if (filtering || !Focused || (selected != null && selected.Name == Text)) return;
            filtering = true;
            string text = Text;
            int caret = SelectionStart;
            Items.Clear();
            // Name matches are case-sensitive and initials matches are not, so "amx" and "AMX"
            // find the same items. ToChsCode runs for every item on every keystroke.
            Items.AddRange(all.Where(b => b.Name.StartsWith(text) || Tool.ToChsCode(b.Name).StartsWith(text.ToUpperInvariant())).ToArray());
            // Clearing Items can reset the text, so the typed text and caret position are put
            // back.
            Text = text;
            SelectionStart = caret;
            filtering = false;
        }

        /// <summary>
        /// 离开时若还没有选中项，选中检索出的第一项
        /// </summary>
        protected override void OnLeave(System.EventArgs e)
        {
            // A selection is filled in only when text was typed and at least one item still
            // matches. The typed text is then replaced by that item's name.
            if (SelectedIndex < 0 && Text != "" && Items.Count > 0) SelectedIndex = 0;
            base.OnLeave(e);
        }
    }
}
