using System;
using System.Collections.Generic;

namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// Makes instances of IAllocatable classes: one prototype a class, made on first use, hands
    /// out each new instance (IAllocatable.CreateNewInstance).
    /// </summary>
    public static class AllocationCache
    {
        private static readonly Dictionary<Type, IAllocatable> _prototypes = new Dictionary<Type, IAllocatable>();

        /// <summary>
        /// A new instance of the class; the class must be IAllocatable and have a constructor without
        /// parameters.
        /// </summary>
        public static IAllocatable Create(Type type)
        {
            IAllocatable prototype;
            lock (_prototypes)
            {
                if (!_prototypes.TryGetValue(type, out prototype))
                {
                    prototype = (IAllocatable)Activator.CreateInstance(type);
                    _prototypes[type] = prototype;
                }
            }
            return prototype.CreateNewInstance();
        }
    }
}
