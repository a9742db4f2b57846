namespace Editor
{
	public sealed partial class MainWindow
	{
		// Where the running event is in taking and handling a capture (MainWindow.State); Starting is 0.
		public enum Phase
		{
			Starting,
			Loading,
			Playing,
			Editing,
			VideoNext,
			VideoReplay,
			WaitingForFile,
			Converting,
			Finishing,
			Reviewing,
			HoldingOn
		}
	}
}
