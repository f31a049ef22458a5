/*
 * Builds and runs the demo window from the UIData XML files. Main reads every record list through
 * Read<T> and bundles them into a RibbonConfigInfos. It builds the form's ribbon from the first
 * UIRibbon record and that bundle, then creates dock panels from the panel group and dock panel
 * records through a DockManager bound to the form. Functions keeps the log text box shared by its
 * methods: Write only has a target once LogBox has run. Send raises event 1 through the event
 * center, and LogListener writes each event it receives into that same box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using ModuleInterface.EventCenter;
using UIControlManage;
using UIDataManage;
using UIDataManage.Entity;

namespace RibbonDemo
{
    /// <summary>
    /// The host program's part: a form with the ribbon and dock panels that UIData describes.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var ris = new RibbonConfigInfos()
            {
                ribbonInfList = Read<UIRibbon>(),
                pageInfList = Read<UIPage>(),
                groupInfList = Read<UIGroup>(),
                ctrlInfList = Read<UIControl>(),
                buttonList = Read<UIButton>(),
                checkList = Read<UICheck>(),
                menuList = Read<UIMenu>(),
                quickList = Read<UIQuickAccessToolbar>(),
                startBtnList = Read<UIStartButton>(),
                appbtnBackstageItems = Read<UIBackstageItem>(),
            };
            var form = new Form() { Text = "RibbonDemo", Width = 900, Height = 600 };
            // Needs at least one UIRibbon record; with UIRibbon.xml missing or empty, Read gives
            // an empty list and indexing [0] throws.
            form.Controls.Add(CreateControl.CreateRibbonControl(ris.ribbonInfList[0], ris));
            // The manager is bound to the form before any panel is created, so CreateDockPanels
            // can attach panels to it.
            var dockManager = new DockManager() { Form = form };
            DockPanelCreator.CreateDockPanels(Read<UIPanelGroup>(), Read<UIDockPanel>(), dockManager);
            Application.Run(form);
        }

        static List<T> Read<T>()
        {
            var list = new List<T>();
            // GetAllEntityList leaves the list untouched when the file is missing or cannot be
            // read, so a type without data yields an empty list, not null.
            DataManage<T>.GetAllEntityList(ref list);
            return list;
        }
    }

    /// <summary>
    /// The functions that UIData/UIFuncation.xml names.
    /// </summary>
    public static class Functions
    {
        private static TextBox log;

        public static Control LogBox()
        {
            // Each call replaces the shared field, so Write goes to the box created last.
            log = new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            return log;
        }

        public static void Write(string line)
        {
            // Lines written before LogBox has run are dropped.
            if (null != log) log.AppendText(line + Environment.NewLine);
        }

        public static void Checked(bool isChecked, BarItem item)
        {
            Write(item.Caption + ": " + (isChecked ? "on" : "off"));
        }

        public static void Send(string text)
        {
            // Reaches only the listeners that the event center's FetechListener handler returns
            // for ID 1; with no handler attached, nothing is written.
            EventHelper.Instance.SendEvent(1, text);
        }
    }

    /// <summary>
    /// Listens to event 1, as UIData/UIListener.xml says.
    /// </summary>
    public class LogListener : IListener
    {
        public void OnEvent(int eventID, object eventArgs)
        {
            Functions.Write("Event " + eventID + ": " + eventArgs);
        }
    }
}
