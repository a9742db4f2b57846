using System.Collections.Generic;
using System.Windows;

public static class ElementVisibility
{
	private static readonly List<ElementTracker> trackers = new List<ElementTracker>();

	public static void Show(this FrameworkElement element)
	{
		element.Visibility = Visibility.Visible;
		if (BoothScreens.KeepOnTop || BoothScreens.Opacity < 1.0)
		{
			ElementExtensions.SetZIndex(element, ++BoothScreens.TopZIndex);
		}
	}

	private static ElementTracker GetTracker(FrameworkElement element)
	{
		for (int i = 0; i < trackers.Count; i++)
		{
			if (trackers[i].Element == element)
			{
				return trackers[i];
			}
		}
		trackers.Add(new ElementTracker(element));
		return trackers[trackers.Count - 1];
	}

	public static void Refresh(this FrameworkElement element)
	{
		GetTracker(element).Refresh();
	}

	public static void ShowIfVisible(this FrameworkElement element, bool force)
	{
		if (element.IsVisible || force)
		{
			GetTracker(element).Show();
		}
	}
}
