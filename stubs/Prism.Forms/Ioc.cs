// Stand-in for Prism's container abstraction, handing on to the Unity container.
using System;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);
    }

    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance);
        IContainerRegistry RegisterSingleton(Type from, Type to);
        IContainerRegistry Register(Type from, Type to);
        /// <summary>A page that navigation finds by name (the class name unless given).</summary>
        IContainerRegistry RegisterForNavigation(Type view, string name);
    }

    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
        /// <summary>Resolves the type, handing the given objects to the constructor parameters of their types.</summary>
        object Resolve(Type type, params (Type Type, object Instance)[] overrides);
        Type PageType(string name);
    }

    public static class ContainerRegistryExtensions
    {
        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance) => registry.RegisterInstance(typeof(T), instance);
        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.RegisterSingleton(typeof(TFrom), typeof(TTo));
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.Register(typeof(TFrom), typeof(TTo));
        public static IContainerRegistry RegisterForNavigation<TView>(this IContainerRegistry registry, string name = null) where TView : Page =>
            registry.RegisterForNavigation(typeof(TView), name ?? typeof(TView).Name);
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));
    }

    public class UnityContainerExtension : IContainerExtension
    {
        public IUnityContainer Instance { get; } = new UnityContainer();

        public object Resolve(Type type) => Instance.Resolve(type);

        public object Resolve(Type type, params (Type Type, object Instance)[] overrides) =>
            Instance.Resolve(type, Array.ConvertAll(overrides, o => (ResolverOverride)new DependencyOverride(o.Type, o.Instance)));

        public IContainerRegistry RegisterInstance(Type type, object instance) { Instance.RegisterInstance(type, instance); return this; }
        public IContainerRegistry RegisterSingleton(Type from, Type to) { Instance.RegisterType(from, to, new ContainerControlledLifetimeManager()); return this; }
        public IContainerRegistry Register(Type from, Type to) { Instance.RegisterType(from, to); return this; }
        /// <summary>
        /// Only the page type is kept under the name; unlike Prism, no view model can be paired
        /// with the page when it is registered.
        /// </summary>
        public IContainerRegistry RegisterForNavigation(Type view, string name) { Instance.RegisterInstance(typeof(Type), name, view); return this; }
        public Type PageType(string name) => Instance.IsRegistered(typeof(Type), name) ? Instance.Resolve<Type>(name)
            : throw new InvalidOperationException("No page is registered for navigation as " + name);
    }
}
