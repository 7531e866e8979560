/*
 * Attributes of the program's assembly (AssemblyInfo.cs). COptions reads them during its own
 * static initialisation, so nothing here may use COptions.
 */
using System;
using System.Reflection;

namespace Pocket_Seller
{
    public static class CAssembly
    {
        static Assembly assembly = typeof(CAssembly).Assembly;

        public static string AssemblyTitle
        {
            get { return ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title; }
        }

        public static string AssemblyName
        {
            get { return assembly.GetName().Name; }
        }

        /// <summary>
        /// Registry key, relative to HKEY_CURRENT_USER, of the settings.
        /// </summary>
        public static string AssemblyConfiguration
        {
            get { return ((AssemblyConfigurationAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyConfigurationAttribute))).Configuration; }
        }
    }
}
