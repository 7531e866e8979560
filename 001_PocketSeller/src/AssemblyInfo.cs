/*
 * Assembly attributes. CAssembly hands them out: the title is the window caption and the name of
 * the update CAB, the configuration is the registry key under HKEY_CURRENT_USER that holds every
 * setting of COptions, and the version is what the settings' "About" tab shows.
 */
using System.Reflection;

[assembly: AssemblyTitle("Pocket Seller")]
[assembly: AssemblyConfiguration(@"Software\Pocket Seller")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PocketSeller.Tests")]
