/*
 * Loads UI object, function and listener records, and uses reflection to call configured static
 * methods and create event listeners. Object records map ids to type names. Function records name
 * an object, a method and an optional string parameter. The shared instance loads the
 * configuration in its constructor, and a reload clears the cached types. It also answers the
 * event center's listener requests by creating fresh listener objects for the records bound to an
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using UIDataManage.Entity;
using UIDataManage;

using DotNetUtility.Reflection;
using ModuleInterface.EventCenter;
using DotNetUtility;


namespace UIControlManage
{
    public class MethodManage
    {
        /// <summary>
        /// Creating this instance at type initialization loads the configuration from the data
        /// layer.
        /// </summary>
        public static MethodManage Instance = new MethodManage();

        private Dictionary<int, string> uiObjectList = new Dictionary<int, string>();
        private Dictionary<int, UIFuncation> uiFuncationList = new Dictionary<int, UIFuncation>();
        /// <summary>
        /// Stays null until listener records load, and keeps its old value if a reload of them
        /// fails.
        /// </summary>
        private ILookup<int, UIListener> uiListeners;

        // [objID, type]
        private Dictionary<int, Type> instanceMap = new Dictionary<int, Type>();

        private MethodManage()
        {
            LoadMethodConfig();
        }
        
        /// <summary>
        /// Each call builds new listener instances by class name. Records whose object id is
        /// unknown, or whose creation throws, are skipped. The result is true only if at least one
        /// listener was created.
        /// </summary>
        private bool Instance_FetechListener(int eventID, out List<ModuleInterface.EventCenter.IListener> listeners)
        {
            listeners = null;
            if (!this.uiListeners.Contains(eventID))
                return false;

            listeners = new List<ModuleInterface.EventCenter.IListener>();
            foreach (var ls in this.uiListeners[eventID])
            {
                string className;
                if (this.uiObjectList.TryGetValue(ls.ObjID, out className))
                {
                    try
                    {
                        var listener = ReflectCreator.CreateObject<ModuleInterface.EventCenter.IListener>(className);
                        if (null != listener)
                            listeners.Add(listener);
                    }
                    catch (Exception e)
                    {
                        LogHelper.Instance.Error("创建事件监听对象失败！", e);
                    }
                }
            }

            return listeners.Count > 0;
        }

        /// <summary>
        /// Returns false if the object records cannot be read, and the maps are left already
        /// cleared. Duplicate object or function ids make ToDictionary throw.
        /// </summary>
        public bool LoadMethodConfig()
        {
            this.ClearAllObjAndMethod();
            List<UIObject> uiObjects = null;
            if (!DataManage<UIObject>.GetAllEntityList(ref uiObjects))
                return false;
            this.uiObjectList = uiObjects.ToDictionary(p => p.ID, p => p.ClassName.Trim());

            this.LoadFunctionConfig();

            List<UIListener> listeners = null;
            if (DataManage<UIListener>.GetAllEntityList(ref listeners))
            {
                this.uiListeners = listeners.ToLookup(p => p.EventID);
                // Detached first, so a reload leaves the handler attached at most once.
                EventHelper.Instance.FetechListener -= this.Instance_FetechListener;
                // With no listener records the handler stays detached, so this class answers no
                // listener requests.
                if (listeners.Count > 0)
                    EventHelper.Instance.FetechListener += this.Instance_FetechListener;
            }

            return true;
        }

        public void LoadFunctionConfig()
        {
            List<UIFuncation> uiFuncations = null;
            if (!DataManage<UIFuncation>.GetAllEntityList(ref uiFuncations))
                return;
            this.uiFuncationList = uiFuncations.ToDictionary(p => p.ID);
        }

        /// <summary>
        /// Returns null for an unknown id, an unresolvable type, or any exception during the call,
        /// which is logged.
        /// </summary>
        public object InvokeMethod(int funcID, params object[] funcParams)
        {
            if (!this.uiFuncationList.ContainsKey(funcID))
                return null;
            var function = this.uiFuncationList[funcID];

            var paramObjList = new List<object>();
            if (null != funcParams) paramObjList.AddRange(funcParams);
            // A non-empty configured Param is appended after the caller's arguments.
            if (!String.IsNullOrEmpty(function.Param)) paramObjList.Add(function.Param);

            Type type = null;
            // Resolved types are cached per object id. A failed lookup is not cached and is
            // retried on the next call.
            if (!this.instanceMap.TryGetValue(function.ObjID, out type))
            {
                if (!this.CreateObjToMap(function.ObjID, out type)) return null;
                this.instanceMap.Add(function.ObjID, type);
            }

            try
            {
                // GetMethod finds only public methods and Invoke gets a null target, so the method
                // must be public and static. A missing or ambiguous name throws inside the try and
                // is logged.
                var m = type.GetMethod(function.MethodName);
                // When the method takes fewer parameters than supplied, one argument is dropped:
                // the last caller argument, keeping Param. Example: with caller argument form,
                // Param "x" and a one-parameter method, [form, "x"] becomes ["x"].
                if (m.GetParameters().Length < paramObjList.Count)
                {
                    if (String.IsNullOrEmpty(function.Param))
                        paramObjList.RemoveAt(paramObjList.Count - 1);
                    else 
                        paramObjList.RemoveAt(paramObjList.Count - 2);
                }
                return m.Invoke(null, paramObjList.ToArray());
            }
            catch (Exception e)
            {
                LogHelper.Instance.Error(string.Format("调用界面响应方法出错: function_id = {0}", function.ID), e);
                return null;
            }
        }

        private bool CreateObjToMap(int objID, out Type type)
        {
            type = null;
            if (!this.uiObjectList.ContainsKey(objID))
                return false;
            try
            {
                // The one-argument Type.GetType returns null for a name it cannot find, and that
                // is reported as false.
                type = Type.GetType(this.uiObjectList[objID]);
                return null != type;
            }
            catch (Exception e)
            {
                LogHelper.Instance.Error("创建界面响应事件对象失败!", e);
                return false;
            }
        }

        private bool ClearAllObjAndMethod()
        {
            this.uiObjectList.Clear();
            this.uiFuncationList.Clear();
            this.instanceMap.Clear();
            return true;
        }
    }
}
