/*
 * The items of a DetailView, in display order; an added item is attached to the view at once.
 */
using System.Collections.Generic;

namespace Renvaren.Controls.DetailView
{
	public class ItemCollection
	{
		private readonly DetailView m_owner;
		internal readonly List<Item> m_list = new List<Item>();

		internal ItemCollection(DetailView owner)
		{
			m_owner = owner;
		}

		public void Add(Item item)
		{
			m_list.Add(item);
			item.Attach(m_owner);
			m_owner.Relayout();
		}

		public Item this[string name]
		{
			get
			{
				foreach (Item item in m_list)
					if (item.Name == name)
						return item;
				return null;
			}
		}
	}
}
