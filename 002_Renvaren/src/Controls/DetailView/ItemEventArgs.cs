/*
 * Event data of the DetailView item events: the item concerned, in the field 'item'.
 */
using System;

namespace Renvaren.Controls.DetailView
{
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public class ItemEventArgs : EventArgs
	{
		public Item item;

		public ItemEventArgs(Item item)
		{
			this.item = item;
		}
	}
}
