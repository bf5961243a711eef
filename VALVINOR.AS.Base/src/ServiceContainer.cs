using System;
using System.Collections.Generic;
using System.Reflection;

namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Holds one service per type for the whole process.
    /// </summary>
    public class ServiceContainer
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static ServiceContainer Instance { get; } = new ServiceContainer();

        /// <summary>
        /// Returns the service registered for T, or null when there is none.
        /// </summary>
        public T GetService<T>() where T : class
        {
            lock (_services)
            {
                object service;
                return _services.TryGetValue(typeof(T), out service) ? (T)service : null;
            }
        }

        /// <summary>
        /// Creates the named type from the named assembly and registers it for T.
        /// </summary>
        public void AddService<T>(string assemblyName, string typeName) where T : class
        {
            var service = (T)Assembly.Load(assemblyName).CreateInstance(typeName, false);
            lock (_services)
            {
                _services[typeof(T)] = service;
            }
        }
    }
}
