using System;
using System.IO;
using System.Linq;
using Xunit;

// Questionnaire records (RecordNavigator): the questions travel in the event file, are asked once each in shuffled
// order, and each question keeps one vote, the last.
public class RecordNavigatorTests
{
	[Fact]
	public void QuestionsTravelInTheEventFileAndEachKeepsItsLastVote()
	{
		string folder = Path.Combine(Path.GetTempPath(), "rb-quiz-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(folder);
		// records as BoothScreen builds them for a questionnaire: number, question, ..., fields joined by ÿ
		string[] records = new string[] { "1ÿÿWhich colour?ÿÿTextÿÿVideoÿÿÿNoÿNext", "2ÿÿFirst line" + Environment.NewLine + "second line [correct]ÿÿTextÿÿVideoÿÿÿNoÿNext" };
		RecordNavigator.ResetState();
		RecordNavigator.Records.AddRange(records);
		BoothScreens.EventFile = folder + "Quiz.rbe";
		BoothScreens.SaveEvent();
		RecordNavigator.Records.Clear();
		BoothScreens.LoadEvent(folder + "Quiz.rbe");
		Assert.Equal(records, RecordNavigator.Records);
		Assert.Equal(1, RecordNavigator.FindRecordIndex("2"));

		RecordNavigator.Shuffle();
		Assert.Equal(new int[] { 0, 1 }, RecordNavigator.ShuffleOrder.OrderBy(i => i));
		RecordNavigator.CurrentId = "2";
		RecordNavigator.SaveResult(3, true);
		RecordNavigator.SaveResult(4, false);
		RecordNavigator.CurrentId = "1";
		RecordNavigator.SaveResult(1, true);
		Assert.Equal(2, RecordNavigator.ResultCount());
		Assert.Equal(4, RecordNavigator.Results.Single(r => r.row == 2).column);
		Assert.Equal(1, RecordNavigator.CountFlagged());
		Directory.Delete(folder, true);
	}
}
