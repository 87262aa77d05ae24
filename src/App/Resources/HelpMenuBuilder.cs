/*
 * Builds a two-level help menu under a given menu item and opens a help target when one of its
 * entries is clicked. PopulateMenu fills three string lists from the resource lookup: localized
 * category captions, item captions, and item targets, with the last two lined up index for index.
 * It then walks the item lists group by group, one group per category, where an entry equal to the
 * string fetched with key 3877 ends a group. Each built item keeps its target in Tag and is wired
 * to OnHelpItemClick, which hands that target to Process.Start.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace App.Resources
{
	internal class HelpMenuBuilder
	{ 
		/// <summary>
		/// Fills the lists, then builds the submenus. Categories are added to
		/// parentMenu.DropDownItems in list order, and items to their category's DropDownItems, so
		/// the order of the Add calls below is the display order.
		/// </summary>
		public void PopulateMenu(ToolStripMenuItem parentMenu)
		{
			this.parentMenu = parentMenu;
			// Nine captions, one per item group below and in the same order; only these pass
			// through GetLocalizedString.
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1126)));
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1163)));
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1200)));
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1233)));
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1290)));
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1323)));
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1368)));
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1411)));
			this.categoryNames.Add(StringResources.GetLocalizedString(StringResources3.GetString(1452)));
			// Targets are taken as stored; each one is the string later handed to Process.Start
			// for the item at the same index in itemNames. The 3877 entries sit at the same
			// indexes as the group ends in itemNames, so the two lists stay aligned.
			this.itemTargets.Add(StringResources3.GetString(1489));
			this.itemTargets.Add(StringResources3.GetString(1592));
			this.itemTargets.Add(StringResources3.GetString(1713));
			this.itemTargets.Add(StringResources3.GetString(1808));
			this.itemTargets.Add(StringResources3.GetString(1915));
			this.itemTargets.Add(StringResources3.GetString(2020));
			this.itemTargets.Add(StringResources3.GetString(2125));
			this.itemTargets.Add(StringResources3.GetString(2230));
			this.itemTargets.Add(StringResources3.GetString(2335));
			this.itemTargets.Add(StringResources3.GetString(2444));
			this.itemTargets.Add(StringResources3.GetString(2561));
			this.itemTargets.Add(StringResources3.GetString(2680));
			this.itemTargets.Add(StringResources3.GetString(2789));
			this.itemTargets.Add(StringResources3.GetString(2894));
			this.itemTargets.Add(StringResources3.GetString(3003));
			this.itemTargets.Add(StringResources3.GetString(3112));
			this.itemTargets.Add(StringResources3.GetString(3221));
			this.itemTargets.Add(StringResources3.GetString(3330));
			this.itemTargets.Add(StringResources3.GetString(3439));
			this.itemTargets.Add(StringResources3.GetString(3550));
			this.itemTargets.Add(StringResources3.GetString(3659));
			this.itemTargets.Add(StringResources3.GetString(3768));
			this.itemTargets.Add(StringResources3.GetString(3877));
			this.itemTargets.Add(StringResources3.GetString(3880));
			this.itemTargets.Add(StringResources3.GetString(3989));
			this.itemTargets.Add(StringResources3.GetString(3877));
			this.itemTargets.Add(StringResources3.GetString(4100));
			this.itemTargets.Add(StringResources3.GetString(4211));
			this.itemTargets.Add(StringResources3.GetString(4318));
			this.itemTargets.Add(StringResources3.GetString(4413));
			this.itemTargets.Add(StringResources3.GetString(4522));
			this.itemTargets.Add(StringResources3.GetString(4631));
			this.itemTargets.Add(StringResources3.GetString(4732));
			this.itemTargets.Add(StringResources3.GetString(4823));
			this.itemTargets.Add(StringResources3.GetString(3877));
			this.itemTargets.Add(StringResources3.GetString(4934));
			this.itemTargets.Add(StringResources3.GetString(5033));
			this.itemTargets.Add(StringResources3.GetString(5142));
			this.itemTargets.Add(StringResources3.GetString(5245));
			this.itemTargets.Add(StringResources3.GetString(5342));
			this.itemTargets.Add(StringResources3.GetString(5427));
			this.itemTargets.Add(StringResources3.GetString(5518));
			this.itemTargets.Add(StringResources3.GetString(5623));
			this.itemTargets.Add(StringResources3.GetString(3877));
			this.itemTargets.Add(StringResources3.GetString(5722));
			this.itemTargets.Add(StringResources3.GetString(5831));
			this.itemTargets.Add(StringResources3.GetString(3877));
			this.itemTargets.Add(StringResources3.GetString(5932));
			this.itemTargets.Add(StringResources3.GetString(6029));
			this.itemTargets.Add(StringResources3.GetString(6134));
			this.itemTargets.Add(StringResources3.GetString(6227));
			this.itemTargets.Add(StringResources3.GetString(6330));
			this.itemTargets.Add(StringResources3.GetString(3877));
			this.itemTargets.Add(StringResources3.GetString(6441));
			this.itemTargets.Add(StringResources3.GetString(6538));
			this.itemTargets.Add(StringResources3.GetString(6633));
			this.itemTargets.Add(StringResources3.GetString(3877));
			this.itemTargets.Add(StringResources3.GetString(6728));
			this.itemTargets.Add(StringResources3.GetString(6817));
			this.itemTargets.Add(StringResources3.GetString(3877));
			this.itemTargets.Add(StringResources3.GetString(6920));
			// Item captions, not localized. An entry equal to the 3877 string closes the current
			// category's group: the first group runs from index 0 to 21 and ends at 22, the second
			// covers 23 and 24 and ends at 25.
			this.itemNames.Add(StringResources3.GetString(7013));
			this.itemNames.Add(StringResources3.GetString(7054));
			this.itemNames.Add(StringResources3.GetString(7117));
			this.itemNames.Add(StringResources3.GetString(7152));
			this.itemNames.Add(StringResources3.GetString(7201));
			this.itemNames.Add(StringResources3.GetString(7248));
			this.itemNames.Add(StringResources3.GetString(7295));
			this.itemNames.Add(StringResources3.GetString(7342));
			this.itemNames.Add(StringResources3.GetString(7389));
			this.itemNames.Add(StringResources3.GetString(7440));
			this.itemNames.Add(StringResources3.GetString(7499));
			this.itemNames.Add(StringResources3.GetString(7560));
			this.itemNames.Add(StringResources3.GetString(7611));
			this.itemNames.Add(StringResources3.GetString(7658));
			this.itemNames.Add(StringResources3.GetString(7709));
			this.itemNames.Add(StringResources3.GetString(7760));
			this.itemNames.Add(StringResources3.GetString(7811));
			this.itemNames.Add(StringResources3.GetString(7862));
			this.itemNames.Add(StringResources3.GetString(7913));
			this.itemNames.Add(StringResources3.GetString(7966));
			this.itemNames.Add(StringResources3.GetString(8017));
			this.itemNames.Add(StringResources3.GetString(8068));
			this.itemNames.Add(StringResources3.GetString(3877));
			this.itemNames.Add(StringResources3.GetString(8119));
			this.itemNames.Add(StringResources3.GetString(8168));
			this.itemNames.Add(StringResources3.GetString(3877));
			this.itemNames.Add(StringResources3.GetString(8219));
			this.itemNames.Add(StringResources3.GetString(8270));
			this.itemNames.Add(StringResources3.GetString(8317));
			this.itemNames.Add(StringResources3.GetString(8352));
			this.itemNames.Add(StringResources3.GetString(8401));
			this.itemNames.Add(StringResources3.GetString(8450));
			this.itemNames.Add(StringResources3.GetString(8499));
			this.itemNames.Add(StringResources3.GetString(8548));
			this.itemNames.Add(StringResources3.GetString(3877));
			this.itemNames.Add(StringResources3.GetString(8601));
			this.itemNames.Add(StringResources3.GetString(8638));
			this.itemNames.Add(StringResources3.GetString(8685));
			this.itemNames.Add(StringResources3.GetString(8726));
			this.itemNames.Add(StringResources3.GetString(8761));
			this.itemNames.Add(StringResources3.GetString(8780));
			this.itemNames.Add(StringResources3.GetString(8809));
			this.itemNames.Add(StringResources3.GetString(8854));
			this.itemNames.Add(StringResources3.GetString(3877));
			this.itemNames.Add(StringResources3.GetString(8891));
			this.itemNames.Add(StringResources3.GetString(8940));
			this.itemNames.Add(StringResources3.GetString(3877));
			this.itemNames.Add(StringResources3.GetString(8979));
			this.itemNames.Add(StringResources3.GetString(9012));
			this.itemNames.Add(StringResources3.GetString(9055));
			this.itemNames.Add(StringResources3.GetString(9084));
			this.itemNames.Add(StringResources3.GetString(9125));
			this.itemNames.Add(StringResources3.GetString(3877));
			this.itemNames.Add(StringResources3.GetString(9176));
			this.itemNames.Add(StringResources3.GetString(9213));
			this.itemNames.Add(StringResources3.GetString(9242));
			this.itemNames.Add(StringResources3.GetString(3877));
			this.itemNames.Add(StringResources3.GetString(9273));
			this.itemNames.Add(StringResources3.GetString(9298));
			this.itemNames.Add(StringResources3.GetString(3877));
			this.itemNames.Add(StringResources3.GetString(9341));
			{
				int categoryIndex;
				// itemIndex is the shared cursor into itemNames and itemTargets; it carries over
				// between categories, so each category picks up right after the previous group's
				// end marker.
				int itemIndex = categoryIndex = 0;
				// Runs once per category; if the item list runs out before the categories do, the
				// remaining categories get empty submenus.
				while (categoryIndex < this.categoryNames.Count)
				{
					ToolStripMenuItem categoryItem = new ToolStripMenuItem(this.categoryNames[categoryIndex]);
					parentMenu.DropDownItems.Add(categoryItem);
					{
						// position starts at itemIndex and both advance together on each item, so
						// they stay equal; position bounds the loop while itemIndex selects the
						// target.
						int position = itemIndex;
						while (position < this.itemNames.Count)
						{
							// The 3877 string is looked up again on each pass; a match means the
							// current group is over.
							if (this.itemNames[position] != StringResources3.GetString(3877))
							{
								ToolStripMenuItem item = new ToolStripMenuItem(this.itemNames[position]);
								categoryItem.DropDownItems.Add(item);
								// Tag holds the target that OnHelpItemClick reads. Indexing
								// itemTargets with itemIndex relies on itemTargets having its end
								// markers at the same indexes as itemNames.
								item.Tag = this.itemTargets[itemIndex];
								item.Click += this.OnHelpItemClick;
								itemIndex++;
							}
							else
							{
								// Steps past the end marker so the next category starts on its
								// first real item, for example from 22 to 23. The break skips
								// position++ below, which has no effect because position is reset
								// from itemIndex for the next category.
								itemIndex++;
								break;
							}
							position++;
						}
					}
					categoryIndex++;
				}
			}
		}

		public HelpMenuBuilder()
		{
		}

		/// <summary>
		/// Attached only to items built in PopulateMenu, so sender is one of those
		/// ToolStripMenuItems and its Tag is the target string set there. Process.Start receives
		/// that string as is, and any exception it throws is not caught here.
		/// </summary>
		private void OnHelpItemClick(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			Process.Start(toolStripMenuItem.Tag.ToString());
		}

		private ToolStripMenuItem parentMenu = null;

		/// <summary>
		/// Filled and read only by PopulateMenu; each call appends to this list and the two below
		/// without clearing them.
		/// </summary>
		private List<string> categoryNames = new List<string>();

		/// <summary>
		/// Same length and order as itemTargets, including the group end markers.
		/// </summary>
		private List<string> itemNames = new List<string>();

		private List<string> itemTargets = new List<string>();
	}
}
