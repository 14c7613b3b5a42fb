/*
 * Switches the shifting behaviour of a support-library bottom navigation bar. It writes the menu
 * view's private mShiftingMode field through Java reflection, then sets each item's own shifting
 * mode and asks the menu view to rebuild. Any exception, such as a missing field, is caught and
 * ignored.
 */
using System;
using Android.Support.Design.Internal;
using Android.Support.Design.Widget;
using Java.Lang.Reflect;


namespace Pelberel
{
	public static class BottomNavigationViewUtils
	{
		public static void SetShiftMode(this BottomNavigationView bottomNavigationView, bool enableShiftMode, bool enableItemShiftMode)
		{
			try
			{
				// Returns without any change when the bar's first child is not a menu view.
				var menuView = bottomNavigationView.GetChildAt(0) as BottomNavigationMenuView;
				if (menuView == null)
				{
					return;
				}
				var shiftMode = menuView.Class.GetDeclaredField("mShiftingMode");
				shiftMode.Accessible = true;
				shiftMode.SetBoolean(menuView, enableShiftMode);
				shiftMode.Accessible = false;
				shiftMode.Dispose();


				for (int i = 0; i < menuView.ChildCount; i++)
				{
					var item = menuView.GetChildAt(i) as BottomNavigationItemView;
					if (item != null)
					{
						item.SetShiftingMode(enableItemShiftMode);
						// set once again checked value, so view will be updated
						item.SetChecked(item.ItemData.IsChecked);
					}
				}
				menuView.UpdateMenuView();
			}
			catch (Exception e)
			{
			}
		}
	}
}
