/*
 * Finds and creates a UI plug-in by reflection. It starts from the assemblies already loaded and
 * adds each weldaVo*.dll from this assembly's folder that is not loaded yet. It then returns a new
 * instance of the first exported concrete type that has a public parameterless constructor and can
 * be assigned to T. Assemblies are searched in list order, so a type already loaded wins over one
 * in a newly loaded file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Finds a UI plug-in: the first public class implementing T in the loaded assemblies or in the
    /// weldaVo*.dll files beside this one. Null when there is none.
    /// </summary>
    public static class WUIPluginLoader
    {
        public static T Load<T>() where T : class
        {
            try
            {
                var folder = Path.GetDirectoryName(typeof(WUIPluginLoader).Assembly.Location);
                var assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
                if (!string.IsNullOrEmpty(folder))
                {
                    foreach (var file in Directory.GetFiles(folder, "weldaVo*.dll"))
                    {
                        // A file whose path matches a loaded assembly, ignoring case, is skipped
                        // so it is not loaded twice; dynamic assemblies are filtered out first
                        // because they have no file location.
                        if (assemblies.Any(a => !a.IsDynamic && string.Equals(a.Location, file, StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }

                        try
                        {
                            assemblies.Add(Assembly.LoadFrom(file));
                        }
                        catch (Exception e)
                        {
                            // A file that fails to load is only logged, so one bad DLL does not
                            // end the search.
                            Log.Debug("plug-in not loaded: " + file, e);
                        }
                    }
                }

                foreach (var assembly in assemblies.Where(a => !a.IsDynamic))
                {
                    Type[] types;
                    try
                    {
                        types = assembly.GetExportedTypes();
                    }
                    catch
                    {
                        continue;
                    }

                    var type = types.FirstOrDefault(t => typeof(T).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
                    if (type != null)
                    {
                        return (T)Activator.CreateInstance(type);
                    }
                }
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.Warning, e, "load UI plug-in " + typeof(T).Name);
            }

            return null;
        }
    }
}
