// Stand-in for XLabs.Ioc.Resolver: the app-wide resolver.
namespace XLabs.Ioc
{
    using System;

    /// <summary>
    /// The resolver the whole app resolves its services from.
    /// </summary>
    public static class Resolver
    {
        private static IResolver instance;

        public static void SetResolver(IResolver resolver)
        {
            instance = resolver;
        }

        public static void ResetResolver()
        {
            instance = null;
        }

        /// <summary>
        /// Resolves T; null when nothing is registered for it.
        /// </summary>
        public static T Resolve<T>() where T : class
        {
            if (instance == null)
            {
                throw new InvalidOperationException("IResolver instance has not been set.");
            }

            return instance.Resolve<T>();
        }
    }
}
