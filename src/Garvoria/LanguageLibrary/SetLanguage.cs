/*
 * Switches the current thread's UI culture and re-applies localized resources to an open form.
 * SetLang sets the culture first. It then walks the form's control tree with RecursionControls and
 * descends into menu strips with RecursionMenu. Each component gets the values keyed by its Name,
 * taken from the resources of the given form type.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Localization;

namespace Garvoria.LanguageLibrary
{ 
    public class SetLanguage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLang(string lang, Form form, Type frmtype)
        {
            // This must come first, because ApplyResources without an explicit culture looks up
            // CurrentUICulture. An unknown culture name makes the CultureInfo constructor throw.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            // With a null form, only the thread culture changes.
            if (form != null)
            {
                new LanguageHolder().SetLanguage(lang);
                ComponentResourceManager componentResourceManager = new ComponentResourceManager(frmtype);
                // "$this" is the resource key for the form's own properties, such as its caption.
                componentResourceManager.ApplyResources(form, "$this");
                RecursionControls(form, componentResourceManager);
            }
        }//主函数入口

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RecursionControls(Control c, ComponentResourceManager ctrResources)
        {
            //当c为菜单控件时递归子菜单 
            if (c is MenuStrip)
            {
                ctrResources.ApplyResources(c, c.Name);
                MenuStrip menuStrip1 = (MenuStrip)c;
                if (menuStrip1.Items.Count > 0)
                {
                    foreach (ToolStripItem item in menuStrip1.Items)
                    {
                        // Items that are not ToolStripMenuItem become null through the as cast,
                        // and RecursionMenu skips them.
                        RecursionMenu(item as ToolStripMenuItem, ctrResources);
                    }
                }
            }
            // This runs for every control, including menu strips, so nested containers are reached
            // depth-first.
            foreach (Control control in c.Controls)
            {
                ctrResources.ApplyResources(control, control.Name);
                RecursionControls(control, ctrResources);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RecursionMenu(ToolStripMenuItem tsmi, ComponentResourceManager ctrResources)
        {
            if (tsmi != null)
            {
                ctrResources.ApplyResources(tsmi, tsmi.Name);
                if (tsmi.DropDownItems.Count > 0)
                {
                    foreach (ToolStripItem item1 in tsmi.DropDownItems)
                    {
                        RecursionMenu(item1 as ToolStripMenuItem, ctrResources);
                    }
                }
            }
        }//递归菜单
        
    }
} 
