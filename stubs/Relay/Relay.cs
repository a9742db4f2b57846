// Stand-in for the USB relay board and its driver (RelayBoard: a USB HID relay board; RelayDriver: the board's
// command-line driver), which can't be had here. Written from their caller (Editor.MainWindow's relay buttons):
// Switch(target) toggles the relays a button names ("1", "1,3", "2;4" ...; numbers from 1), ResetAll switches
// every relay off. There is no board: the relays' states are kept here and each change goes to the log.
using System;
using System.Collections.Generic;

public static class RelayBoard
{
	private const int RelayCount = 8;

	private static readonly bool[] states = new bool[RelayBoard.RelayCount];

	public static void Switch(string target)
	{
		foreach (int relay in RelayBoard.ParseRelays(target))
		{
			RelayBoard.states[relay - 1] = !RelayBoard.states[relay - 1];
			BoothScreens.WriteLog(6, 0, "Relay " + relay.ToString() + (RelayBoard.states[relay - 1] ? " on" : " off"));
		}
	}

	public static void ResetAll()
	{
		for (int i = 0; i < RelayBoard.RelayCount; i++)
		{
			RelayBoard.states[i] = false;
		}
		BoothScreens.WriteLog(6, 0, "Relays off");
	}

	// The relay numbers a target names, each once
	private static List<int> ParseRelays(string target)
	{
		List<int> relays = new List<int>();
		foreach (string part in (target ?? string.Empty).Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
		{
			int relay;
			if (int.TryParse(part.Trim(), out relay) && relay >= 1 && relay <= RelayBoard.RelayCount && !relays.Contains(relay))
			{
				relays.Add(relay);
			}
		}
		return relays;
	}
}

public static class RelayDriver
{
	public static void Switch(string target)
	{
		RelayBoard.Switch(target);
	}
}
