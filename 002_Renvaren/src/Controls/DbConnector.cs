/*
 * Holds the command a data-bound control (AdvancedList, SmartGrid) runs to load its rows.
 * The command carries its own connection; the control executes it on Reload/LoadData.
 */
using System.Data.Common;

namespace Renvaren.Controls
{
	public class DbConnector
	{
		private DbCommand m_command;

		public DbCommand Command
		{
			get { return m_command; }
			set { m_command = value; }
		}
	}
}
