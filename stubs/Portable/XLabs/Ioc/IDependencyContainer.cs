// Stand-in for XLabs.Ioc.IDependencyContainer: registers instances, types and factories.
namespace XLabs.Ioc
{
    using System;

    /// <summary>
    /// Registers what the resolver hands out for a type.
    /// </summary>
    public interface IDependencyContainer
    {
        IResolver GetResolver();

        IDependencyContainer Register<T>(T instance) where T : class;

        IDependencyContainer Register<T, TImpl>() where T : class where TImpl : class, T;

        IDependencyContainer Register<T>(Func<IResolver, T> func) where T : class;
    }
}
