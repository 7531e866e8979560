/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
using System.Windows.Forms;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.AdvancedTemplates;
using System.Data.SqlServerCe;
using System.Xml.XPath;

namespace Pocket_Seller
{
	class CSynchronizacja
	{
		public CSynchronizacja()
		{

		}
	}
}
