/*
 * Creates one instance of each exported, non-abstract class implementing IPlug in every .dll of
 * the Plugs folder under the application base directory. A missing folder gives an empty array.
 * Load or construction failures throw from the constructor, since nothing here catches them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace PlugInterface
{
    /// <summary>
    /// 从程序所在目录下的Plugs文件夹加载所有插件
    /// </summary>
    public class PlugLoader
    {
        public IPlug[] Items { get; private set; }

        public PlugLoader()
        {
            List<IPlug> items = new List<IPlug>();
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugs");
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir, "*.dll"))
                {
                    foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                    {
                        if (type.IsClass && !type.IsAbstract && typeof(IPlug).IsAssignableFrom(type))
                            items.Add((IPlug)Activator.CreateInstance(type));
                    }
                }
            }
            Items = items.ToArray();
        }
    }
}
