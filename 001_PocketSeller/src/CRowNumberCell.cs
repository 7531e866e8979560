/*
 * Shows each row's one-based position in the parent list, so the row at index 0 displays "1".
 */
using System;
using Renvaren.Controls.AdvancedList;

namespace Pocket_Seller
{
	public class CRowNumberCell : Renvaren.Controls.AdvancedList.TextCell
	{
		public CRowNumberCell()
		{
		}

		protected override string GetText(object data)
		{
			int pos;
			pos = Parent.DataRows.IndexOf(CurrentRow);
			return (pos + 1).ToString();		
		}
	}
}
