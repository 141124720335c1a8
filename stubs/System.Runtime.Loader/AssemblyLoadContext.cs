// Stand-in for System.Runtime.Loader under Mono, which has no AssemblyLoadContext: the managed
// build of Microsoft.Data.SqlClient calls only these members. Mono has one load context, the
// AppDomain, so they hand on to it. Public-signed with the framework's public key (msft.pub) so
// that the reference to version 4.0.0.0 binds to it.
using System;
using System.Reflection;

namespace System.Runtime.Loader
{
    public abstract class AssemblyLoadContext
    {
        public static AssemblyLoadContext Default { get; } = new DefaultContext();

        public static AssemblyLoadContext? GetLoadContext(Assembly assembly) => Default;

        public event Func<AssemblyLoadContext, AssemblyName, Assembly?>? Resolving;

        public event Action<AssemblyLoadContext>? Unloading;

        protected AssemblyLoadContext()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) => Resolving?.Invoke(this, new AssemblyName(e.Name));
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Unloading?.Invoke(this);
        }

        protected abstract Assembly? Load(AssemblyName assemblyName);

        public Assembly LoadFromAssemblyPath(string assemblyPath) => Assembly.LoadFrom(assemblyPath);

        private sealed class DefaultContext : AssemblyLoadContext
        {
            protected override Assembly? Load(AssemblyName assemblyName) => null;
        }
    }
}
