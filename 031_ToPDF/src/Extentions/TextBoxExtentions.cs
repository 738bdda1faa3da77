/*
 * Binds a WinForms TextBox's Text to a BindingSource member, writing back on every change, and
 * binds Enabled to a second member only when one is named.
 */
using System.Windows.Forms;

namespace ToPDF.Extentions
{
    public static class TextBoxExtentions
    {
        public static void AddBindings(this TextBox my, BindingSource bs, string dataMember, string enableMember = "")
        {
            // ReSharper disable once PossibleNullReferenceException
            my.DataBindings.Add("Text", bs, dataMember, true, DataSourceUpdateMode.OnPropertyChanged);
            if (!string.IsNullOrEmpty(enableMember))
            {
                my.DataBindings.Add("Enabled", bs, enableMember, true, DataSourceUpdateMode.OnPropertyChanged);
            }
        }
    }
}
