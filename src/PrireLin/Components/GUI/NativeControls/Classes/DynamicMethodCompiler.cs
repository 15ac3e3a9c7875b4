using System;
using System.Reflection;
using System.Reflection.Emit;

namespace PrireLin.Components.GUI.NativeControls.Classes
{
    /// <summary>
    /// Compiles fast accessors for members that are reached by reflection.
    /// </summary>
    public static class DynamicMethodCompiler
    {
        /// <summary>
        /// Reads a member of the source object.
        /// </summary>
        public delegate object GetHandler(object source);

        /// <summary>
        /// Compiles a reader of the (also non-public) field of the type.
        /// </summary>
        public static GetHandler CreateGetHandler(Type type, FieldInfo fieldInfo)
        {
            var method = new DynamicMethod("Get" + fieldInfo.Name, typeof(object), new[] { typeof(object) }, type, true);
            ILGenerator il = method.GetILGenerator();
            if (fieldInfo.IsStatic)
            {
                il.Emit(OpCodes.Ldsfld, fieldInfo);
            }
            else
            {
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(type.IsValueType ? OpCodes.Unbox : OpCodes.Castclass, type);
                il.Emit(OpCodes.Ldfld, fieldInfo);
            }
            if (fieldInfo.FieldType.IsValueType)
                il.Emit(OpCodes.Box, fieldInfo.FieldType);
            il.Emit(OpCodes.Ret);
            return (GetHandler)method.CreateDelegate(typeof(GetHandler));
        }
    }
}
