// Stand-in for XLabs.Ioc.IResolver: hands out registered instances.
namespace XLabs.Ioc
{
    using System;

    /// <summary>
    /// Hands out the instances registered for a type.
    /// </summary>
    public interface IResolver
    {
        T Resolve<T>() where T : class;

        object Resolve(Type type);
    }
}
