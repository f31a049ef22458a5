/*
 * Checks MethodManage.InvokeMethod, event routing through EventHelper, and the fallbacks of
 * DataManage and ResMng when nothing is stored. Function and event IDs refer to configured entries
 * that lead to TestFunctions and the listener classes.
 */
using System.Collections.Generic;
using BAS.Resources;
using ModuleInterface.EventCenter;
using UIDataManage;
using UIDataManage.Entity;
using Xunit;

namespace UIControlManage.Tests
{
    public class MethodManageTests
    {
        [Fact]
        public void InvokeMethodPutsCallerArgumentsBeforeParamAndDropsOneForFewerParameters()
        {
            Assert.Equal("a,p", MethodManage.Instance.InvokeMethod(11, "a"));
            // With one argument too many, the expected output leaves out the caller's b and keeps
            // the stored p.
            Assert.Equal("a,p", MethodManage.Instance.InvokeMethod(11, "a", "b"));
            Assert.Equal("a,b", MethodManage.Instance.InvokeMethod(12, "a", "b", "c"));
        }

        [Fact]
        public void InvokeMethodGivesNullForAnUnknownFunctionOrType()
        {
            Assert.Null(MethodManage.Instance.InvokeMethod(99));
            Assert.Null(MethodManage.Instance.InvokeMethod(13));
        }

        [Fact]
        public void EventsReachEachListenerConfiguredForTheirID()
        {
            Assert.NotNull(MethodManage.Instance);
            TestFunctions.Calls.Clear();

            // Only ID 7 has listeners, so SendEvent returns true for it and false for 8. Each
            // listener records its own type name once, in the order shown.
            Assert.True(EventHelper.Instance.SendEvent(7, "saved"));
            Assert.False(EventHelper.Instance.SendEvent(8, "lost"));
            Assert.Equal(new[] { "Listener 7 saved", "OtherListener 7 saved" }, TestFunctions.Calls);
        }

        [Fact]
        public void RecordsAndResourcesFallBackWhereNoneAreStored()
        {
            List<UIMenu> menus = null;
            Assert.False(DataManage<UIMenu>.GetAllEntityList(ref menus));
            Assert.Null(menus);

            Assert.Equal("Hello", ResMng.StrRes().GetString("Greeting"));
            // An unknown string key is expected to come back as the key itself.
            Assert.Equal("Unknown", ResMng.StrRes().GetString("Unknown"));
            Assert.Null(ResMng.ImgRes().GetImage(""));
            Assert.Null(ResMng.ImgRes().GetImage("unknown.png"));
        }
    }
}
