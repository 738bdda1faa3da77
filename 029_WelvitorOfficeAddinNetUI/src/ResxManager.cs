/*
 * Loads localized UI strings from a per-language .resx file and applies them to Windows Forms
 * controls. A caller gets one named group of entries from LoadResourcesFromResX, then passes that
 * dictionary and a root control to ApplyResources. ApplyResources finds each target control by
 * name in the control tree and sets its Text through reflection. The shared static instance is
 * whichever ResxManager was constructed last, or one built on first access from application data
 * and the current culture.
 */
namespace Welvitor.OfficeAddin.Net.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using Welvitor.OfficeAddin.Net.Common.Utils;

    [Serializable]
    public class ResxManager
    {
        private const string UIResourcesFile = "Welvitor.OfficeAddin.Net.UI.resx";

        /// <summary>
        /// Shared by all callers; every constructor call overwrites it, so Current returns the most
        /// recently built manager.
        /// </summary>
        private static ResxManager instance;

        private readonly string resourcesDir;

        public ResxManager(string resourcesBaseDir, string lang)
        {
            // For example, base "C:\res" and lang "en" give "C:\res\en", which is where the UI
            // .resx file is expected.
            this.resourcesDir = Path.Combine(resourcesBaseDir, lang);
            instance = this;
        }

        public static ResxManager Current
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResxManager(WelvitorAppData.ApplicationResourcesPath, CultureHelper.CurrentCultureLangName);
                }

                return instance;
            }
        }

        public Dictionary<string, object> LoadResourcesFromResX(string baseName)
        {
            // Returned unchanged when the file is missing, when the group is absent, or when any
            // read or cast fails, since the catch below swallows every exception.
            var fragments = new Dictionary<string, object>();
            
            try
            {
                ResXResourceReader rr = null;
                using (rr = new ResXResourceReader(Path.Combine(this.resourcesDir, UIResourcesFile)))
                {
                    foreach (DictionaryEntry entry in rr)
                    {
                        // The key match ignores case and the first match wins; its value must
                        // itself be a Dictionary<string, object>, otherwise the cast throws and
                        // the empty result is returned.
                        if (string.Equals(entry.Key.ToString(), baseName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            fragments = (Dictionary<string, object>)entry.Value;
                            break;
                        }
                    }
                    
                    rr.Close();
                }
            }
            catch (Exception)
            {}

            return fragments;
        }

        private Control GetControl(Control parent, string controlName)
        {
            // Depth-first: each child is checked, then its whole subtree, before the next sibling,
            // so the first matching name in that order is returned. Names compare
            // case-sensitively, and null is returned when none matches.
            foreach (Control c in parent.Controls)
            {
                if (c.Name.Equals(controlName))
                {
                    return c;
                }

                Control child = this.GetControl(c, controlName);
                if (child != null)
                {
                    return child;
                }
            }

            return null;
        }

        public void ApplyResources(Control component, Dictionary<string, object> resources)
        {
            foreach (var fragment in resources)
            {
                // Keys are split as "control.property". A key with no dot makes the [1] index below
                // throw, and nothing here catches it, so one malformed entry stops the whole apply
                // loop.
                string controlName = fragment.Key.Split('.')[0];
                // For example, "okButton.Text" gives control "okButton" and key "Text", while
                // "a.b.Text" gives key "b" and is skipped below.
                string resourceKey = fragment.Key.Split('.')[1];

                // Only Text values are applied, and names starting with ">>" are ignored.
                if (!controlName.StartsWith(">>") && "Text".Equals(resourceKey))
                {
                    Control control = this.GetControl(component, controlName);
                    if (control != null)
                    {
                        try
                        {
                            PropertyInfo propInfo = control.GetType().GetProperty(resourceKey);
                            if (propInfo != null)
                            {
                                // A value of the wrong type makes SetValue throw; the catch skips
                                // just this entry.
                                propInfo.SetValue(control, fragment.Value, null);
                            }
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                    else if ("$this".Equals(controlName))
                    {
                        // "$this" addresses the root component itself and is used only when no
                        // descendant control has that name.
                        try
                        {
                            PropertyInfo propInfo = component.GetType().GetProperty(resourceKey);
                            if (propInfo != null)
                            {
                                propInfo.SetValue(component, fragment.Value, null);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
    }
}
