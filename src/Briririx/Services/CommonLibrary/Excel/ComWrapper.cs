/*
 * Gives the Excel wrappers late-bound access to COM objects: each helper takes the object's
 * runtime type and calls InvokeMember with one binding flag, always with an en-US culture instead
 * of the thread's culture, for property reads, property writes or method calls.
 */
using System;
using System.Reflection;
using System.Globalization;

namespace Briririx.Services.CommonLibrary.Excel
{
    /// <summary>
    /// Wraps COM invocation methods used to communicate with Excel.
    /// </summary>
    public static class ComWrapper
    {
        /// <summary>
        /// The specifier values become the property's arguments; Worksheet.Cells passes a row and a
        /// column here, while an empty array reads a plain property.
        /// </summary>
        public static Object GetProperty(Object targetObject, String propertyName, params Object[] specifier)
        {
            Type objectType;

            objectType = targetObject.GetType();
            return objectType.InvokeMember(propertyName,
                                            BindingFlags.GetProperty,
                                            null,
                                            targetObject,
                                            specifier,
                                            new CultureInfo("en-US"));
        }

        public static void SetProperty(Object targetObject, String propertyName, Object value)
        {
            Type objectType;

            objectType = targetObject.GetType();
            // The new value goes in as a one-element argument array.
            objectType.InvokeMember(propertyName,
                                     BindingFlags.SetProperty,
                                     null,
                                     targetObject,
                                     new Object[] { value },
                                     new CultureInfo("en-US"));
        }

        public static Object InvokeMethod(Object targetObject, String methodName, params Object[] arguments)
        {
            Type objectType;

            objectType = targetObject.GetType();
            // Worksheet.Copy sends Missing.Value here to leave the first argument out.
            return objectType.InvokeMember(methodName,
                                            BindingFlags.InvokeMethod,
                                            null,
                                            targetObject,
                                            arguments,
                                            new CultureInfo("en-US"));
        }
    }
}
