/*
 * Exposes the four predefined registry roots as static RegistryKey objects. Each is built from its
 * predefined root handle value and display name, so callers can reach subkeys from
 * Registry.CurrentUser, LocalMachine, Users or ClassesRoot.
 */
namespace Pocket_Seller
{
#pragma warning disable 1591

	public sealed class Registry
	{
		/// <summary>
		/// Each root is created once, when the class is first used, and the same instance is shared
		/// by every caller.
		/// </summary>
		private static RegistryKey m_CurrentUser = new RegistryKey(0x80000001u, "HKEY_CURRENT_USER");
		private static RegistryKey m_Users = new RegistryKey(0x80000003u, "HKEY_USERS");
		private static RegistryKey m_LocalMachine = new RegistryKey(0x80000002u, "HKEY_LOCAL_MACHINE");
		private static RegistryKey m_ClassesRoot = new RegistryKey(0x80000000u, "HKEY_CLASSES_ROOT");

		public static RegistryKey CurrentUser
		{
			get { return m_CurrentUser; }
		}

		public static RegistryKey Users
		{
			get { return m_Users; }
		}

		public static RegistryKey LocalMachine
		{
			get { return m_LocalMachine; }
		}

		public static RegistryKey ClassesRoot
		{
			get { return m_ClassesRoot; }
		}
	}

#pragma warning restore 1591
}
