// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.CommandBarControls); Office is the host program, state is kept in memory.
using System;
using System.Linq;
using NetOffice.OfficeApi.Enums;

namespace NetOffice.OfficeApi
{
    public partial class CommandBarControls : NetOffice.ComCollection<CommandBarControl>
    {
        public CommandBarControl Add(object type = null, object id = null, object parameter = null, object before = null, object temporary = null)
        {
            CommandBarControl control = type is MsoControlType && (MsoControlType)type == MsoControlType.msoControlPopup
                ? (CommandBarControl)new CommandBarPopup()
                : new CommandBarButton();
            control.Owner = this;
            if (before is int && (int)before >= 1 && (int)before <= Count)
                Items.Insert((int)before - 1, control);
            else
                Items.Add(control);
            return control;
        }

        /// <summary>The control with this caption; throws when there is none.</summary>
        public CommandBarControl this[string caption]
        {
            get
            {
                var control = Items.FirstOrDefault(c => c.Caption == caption);
                if (control == null)
                    throw new System.Runtime.InteropServices.COMException("The control " + caption + " does not exist.");
                return control;
            }
        }

        /// <summary>The control whose tag or caption is text, here or in a popup below.</summary>
        internal CommandBarControl Find(string text)
        {
            foreach (var control in Items)
            {
                if (text == null || control.Tag == text || control.Caption == text)
                    return control;
                var popup = control as CommandBarPopup;
                var found = popup == null ? null : popup.Controls.Find(text);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal void Remove(CommandBarControl control)
        {
            Items.Remove(control);
        }
    }
}
