/*
 * Base for the settings panes. It hosts a top-down, non-wrapping flow panel and has helpers that
 * add a checkbox, an enum drop-down or a number box, each already showing a setting's current
 * value. Each helper attaches a change handler that passes the new value to an apply callback, so
 * the setting is written on every change. The initial value is set before the handler is attached,
 * so building a pane writes nothing.
 */
using System;
using System.Windows.Forms;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    /// <summary>
    /// A pane of labelled controls bound to settings: each control writes its setting back when it changes.
    /// </summary>
    public class SettingsPaneBase : UserControl
    {
        /// <summary>
        /// Protected so subclasses can add their own controls straight into the flow.
        /// </summary>
        protected readonly FlowLayoutPanel Panel;

        public SettingsPaneBase()
        {
            Panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Dock = DockStyle.Fill, AutoSize = true, WrapContents = false, Padding = new Padding(8) };
            Controls.Add(Panel);
            Size = new System.Drawing.Size(360, 280);
        }

        protected CheckBox AddCheckBox(string text, bool value, Action<bool> apply)
        {
            var box = new CheckBox { Text = text, Checked = value, AutoSize = true };
            box.CheckedChanged += (s, e) => apply(box.Checked);
            Panel.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// T must be an enum type; the struct constraint also lets other structs through, and
        /// Enum.GetNames throws for those.
        /// </summary>
        protected ComboBox AddComboBox<T>(string text, T value, Action<T> apply) where T : struct
        {
            Panel.Controls.Add(new Label { Text = text, AutoSize = true });
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            combo.Items.AddRange(Enum.GetNames(typeof(T)));
            combo.SelectedItem = value.ToString();
            // For an enum with members A and B, picking "B" parses to the value B and passes it to
            // apply.
            combo.SelectedIndexChanged += (s, e) => apply((T)Enum.Parse(typeof(T), (string)combo.SelectedItem));
            Panel.Controls.Add(combo);
            return combo;
        }

        protected NumericUpDown AddNumber(string text, int value, int max, Action<int> apply)
        {
            Panel.Controls.Add(new Label { Text = text, AutoSize = true });
            // The initializer sets Minimum and Maximum before Value, and clamps Value, because
            // NumericUpDown throws on an out-of-range Value. For example, -5 shows as 0, and 5000
            // with max 2400 shows as 2400.
            var number = new NumericUpDown { Minimum = 0, Maximum = max, Value = Math.Min(Math.Max(value, 0), max), Width = 80 };
            number.ValueChanged += (s, e) => apply((int)number.Value);
            Panel.Controls.Add(number);
            return number;
        }
    }
}
