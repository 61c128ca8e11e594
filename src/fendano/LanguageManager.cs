using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace fendano
{
    /// <summary>
    /// Converts the texts of a form, its controls and its menu items to Config.MyLanguage.
    /// </summary>
    class LanguageManager
    {
        public static void ChangeLanguage(Form form)
        {
            // The texts are written in simplified Chinese, so they stay as they are for it (and
            // StrConv, which Mono doesn't support, is not called).
            if (Config.MyLanguage == VbStrConv.SimplifiedChinese)
                return;
            ChangeControl(form);
            FieldInfo field = form.GetType().GetField("components", BindingFlags.Instance | BindingFlags.NonPublic);
            IContainer components = field == null ? null : field.GetValue(form) as IContainer;
            if (components == null)
                return;
            foreach (Component component in components.Components)
            {
                ToolStrip strip = component as ToolStrip;
                if (strip != null)
                    ChangeItems(strip.Items);
            }
        }

        private static void ChangeControl(Control control)
        {
            control.Text = Convert(control.Text);
            foreach (Control child in control.Controls)
                ChangeControl(child);
        }

        private static void ChangeItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = Convert(item.Text);
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                    ChangeItems(dropDown.DropDownItems);
            }
        }

        private static string Convert(string text)
        {
            return string.IsNullOrEmpty(text) ? text : Strings.StrConv(text, Config.MyLanguage, 2052);
        }
    }
}
