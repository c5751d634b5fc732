// Stand-in for XLabs.Ioc.SimpleContainer: a container that creates registered types with their constructor's dependencies.
namespace XLabs.Ioc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A dependency container that is also its own resolver.
    /// </summary>
    public class SimpleContainer : IDependencyContainer, IResolver
    {
        private readonly Dictionary<Type, Func<IResolver, object>> services = new Dictionary<Type, Func<IResolver, object>>();

        public IResolver GetResolver()
        {
            return this;
        }

        public IDependencyContainer Register<T>(T instance) where T : class
        {
            return this.Add(typeof(T), r => instance);
        }

        /// <summary>
        /// Registers TImpl for T: each resolve creates a TImpl with the registered services its largest constructor asks for.
        /// </summary>
        public IDependencyContainer Register<T, TImpl>() where T : class where TImpl : class, T
        {
            return this.Add(typeof(T), r => this.Create(typeof(TImpl)));
        }

        public IDependencyContainer Register<T>(Func<IResolver, T> func) where T : class
        {
            return this.Add(typeof(T), func);
        }

        public T Resolve<T>() where T : class
        {
            return (T)this.Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            Func<IResolver, object> create;
            lock (this.services)
            {
                if (!this.services.TryGetValue(type, out create))
                {
                    return null;
                }
            }

            return create(this);
        }

        private IDependencyContainer Add(Type type, Func<IResolver, object> create)
        {
            lock (this.services)
            {
                this.services[type] = create;
            }

            return this;
        }

        private object Create(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(p => this.Resolve(p.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
