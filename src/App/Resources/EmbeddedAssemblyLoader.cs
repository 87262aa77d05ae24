/*
 * Loads an assembly stored as an encoded manifest resource of the executing assembly and serves it
 * to the runtime. The static constructor hooks AssemblyResolve and ResourceResolve before loading
 * that assembly by name, so the load is satisfied by OnAssemblyResolve, which decodes the resource
 * of the same name. OnResourceResolve then hands out the loaded assembly for any resource name it
 * contains.
 */
namespace App.Resources {
    using System;
    using System.IO;
    using System.Reflection;
    
    internal class EmbeddedAssemblyLoader
    {
        static readonly Assembly resourceAssembly;

        static EmbeddedAssemblyLoader()
        {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            Assembly assembly = Assembly.GetExecutingAssembly();
            string embeddedName = GetEmbeddedName(assembly);
            resourceAssembly = Assembly.Load(embeddedName);
        }
        /// <summary>
        /// Has no body of its own; the first call triggers the static constructor, which installs
        /// the handlers and loads the embedded assembly.
        /// </summary>
        internal static void Initialize()
        {
            return;
        }
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string embeddedName = GetEmbeddedName(assembly);
            if (args.Name.StartsWith(embeddedName)) {
                Stream stream = assembly.GetManifestResourceStream(embeddedName);
                byte[] data = ResourceDecoder.DecodeWithFallback(97, stream);
                return Assembly.Load(data);
            }
            return null;
        }

        /// <summary>
        /// Example: a full name beginning "App, Version=" gives "App&amp;", used both as the
        /// assembly name to load and as the resource name.
        /// </summary>
        private static string GetEmbeddedName(Assembly assembly)
        {
            string name = assembly.FullName;
            int comma = name.IndexOf(',');
            if (comma >= 0)
                name = name.Substring(0, comma);
            return (name + '&');
        }

        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            // Null while the static constructor is still loading the assembly, so resource
            // requests during that load find nothing.
            if (resourceAssembly == null)
                return null;
            string[] resourceNames = resourceAssembly.GetManifestResourceNames();
            foreach (string resourceName in resourceNames)
                if (resourceName == args.Name)
                    return resourceAssembly;
            return null;
        }
    }
}
