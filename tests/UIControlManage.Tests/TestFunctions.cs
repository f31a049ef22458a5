/*
 * Stands in for host modules: configured functions and listeners write to the static Calls list,
 * which tests clear and then compare. Because every test shares that list, the assembly attribute
 * turns off parallel test runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ModuleInterface.EventCenter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UIControlManage.Tests
{
    /// <summary>
    /// The functions that UIData names, where a host program's modules would stand.
    /// </summary>
    public static class TestFunctions
    {
        public static readonly List<string> Calls = new List<string>();

        public static void Record(string what)
        {
            Calls.Add(what);
        }

        public static void Check(bool isChecked, BarItem item)
        {
            // Joins the new state and the caption, giving "False C2" when check 2 is clicked off.
            Calls.Add(isChecked + " " + item.Caption);
        }

        public static string Pair(object first, object second)
        {
            return first + "," + second;
        }

        public static Control LogBox()
        {
            return new TextBox();
        }
    }

    public class Listener : IListener
    {
        public void OnEvent(int eventID, object eventArgs)
        {
            // GetType gives the runtime type, so an OtherListener records its own name.
            TestFunctions.Calls.Add(this.GetType().Name + " " + eventID + " " + eventArgs);
        }
    }

    public class OtherListener : Listener
    {
    }
}
