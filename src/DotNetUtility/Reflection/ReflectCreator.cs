using System;

namespace DotNetUtility.Reflection
{
    public class ReflectCreator
    {
        /// <summary>
        /// Creates the type of the assembly-qualified name with its parameterless constructor;
        /// throws where no such type exists or it is not a T.
        /// </summary>
        public static T CreateObject<T>(string typeName)
        {
            return (T)Activator.CreateInstance(Type.GetType(typeName, true));
        }
    }
}
