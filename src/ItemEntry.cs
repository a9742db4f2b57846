using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

// An element that shows the items of a list one after the other (slideshows, lists, countdown);
// the designer edits its items with ItemEditorWindow
public class ItemEntry : DrawableElement
{
	private static readonly List<ItemEntry> entries = new List<ItemEntry>();

	// Set in the designer (ItemEditorWindow)
	public string Title = string.Empty;

	public string Text = string.Empty;

	public string Prompt = string.Empty;

	public int MaxLength;

	public bool Multiline;

	public bool IsRequired;

	public bool IsNumeric;

	// 1 = the items are files, 3 = the items are the files of the folder ItemFolder
	public int EntryType;

	// The items, and the values or files that go with them
	public List<string> Options = new List<string>();

	public List<string> Answers = new List<string>();

	// Where the element starts in its items: -1 = at the first item (a new session), else carries on
	public int OrderIndex = -1;

	// Folder of the items when EntryType is 3
	public string ItemFolder = string.Empty;

	// The first item goes to the second page buffer
	public bool StartInSecondBuffer;

	// The items start again after the last one
	public bool RepeatItems = true;

	// The items are shown in a random order
	public bool RandomOrder;

	// The items in the order they are shown, and the one shown now
	protected readonly List<string> shownItems = new List<string>();

	protected int currentIndex;

	// The second buffer is in front
	protected bool secondInFront;

	// Steps to the next item
	protected readonly DispatcherTimer itemTimer = new DispatcherTimer();

	private FrameworkElement firstBuffer;

	private FrameworkElement secondBuffer;

	private bool timed;

	private double interval = 5.0;

	// Two options of input and icon fields
	private bool optionA = true;

	private bool optionB = true;

	private static readonly Random random = new Random();

	public ItemEntry()
	{
		entries.Add(this);
		this.itemTimer.Interval = TimeSpan.FromSeconds(this.interval);
		this.itemTimer.Tick += this.OnTimerTick;
	}

	// Every element starts at its first item again
	public static void ResetAll()
	{
		foreach (ItemEntry entry in entries)
		{
			entry.itemTimer.Stop();
			entry.shownItems.Clear();
			entry.currentIndex = 0;
			entry.secondInFront = false;
		}
	}

	public void ClearItems()
	{
		this.Options.Clear();
		this.Answers.Clear();
	}

	public void AddItems(IEnumerable<string> items)
	{
		this.Options.AddRange(items);
	}

	// The items of the element
	public void SetItems(List<string> items)
	{
		this.Options = new List<string>(items);
	}

	// Two page buffers: the one in front is shown, the other one loads the next item
	protected void SetBuffers(FrameworkElement first, FrameworkElement second, bool initial)
	{
		this.firstBuffer = first;
		this.secondBuffer = second;
		if (initial)
		{
			this.SetContent(first);
			this.SetContent(second);
		}
		this.FitChild(first);
		this.FitChild(second);
		Panel.SetZIndex(first, this.secondInFront ? 0 : 1);
		Panel.SetZIndex(second, this.secondInFront ? 1 : 0);
		first.Visibility = this.secondInFront ? Visibility.Hidden : Visibility.Visible;
		second.Visibility = this.secondInFront ? Visibility.Visible : Visibility.Hidden;
	}

	// Starts the list: in a random order when asked, where OrderIndex says
	protected void StartItems()
	{
		if (this.RandomOrder)
		{
			for (int i = this.shownItems.Count - 1; i > 0; i--)
			{
				int j = random.Next(i + 1);
				string item = this.shownItems[i];
				this.shownItems[i] = this.shownItems[j];
				this.shownItems[j] = item;
			}
		}
		this.currentIndex = this.OrderIndex > 0 && this.shownItems.Count > 0 ? this.OrderIndex % this.shownItems.Count : 0;
	}

	// Moves to the next item
	protected void AdvanceItem()
	{
		this.currentIndex++;
		if (this.currentIndex >= this.shownItems.Count)
		{
			this.currentIndex = this.RepeatItems ? 0 : Math.Max(0, this.shownItems.Count - 1);
		}
		this.OrderIndex = this.currentIndex;
	}

	// Brings the buffer that has just been loaded to the front and waits for the next item
	protected void ShowLoadedBuffer()
	{
		this.secondInFront = !this.secondInFront;
		if (this.firstBuffer != null && this.secondBuffer != null)
		{
			this.SetBuffers(this.firstBuffer, this.secondBuffer, false);
		}
		this.itemTimer.Stop();
		if (this.timed && (this.RepeatItems || this.currentIndex < this.shownItems.Count - 1))
		{
			this.itemTimer.Start();
		}
	}

	// The items to show: the files of the folder, or the items
	protected void BuildList()
	{
		this.shownItems.Clear();
		if (this.EntryType == 3 && Directory.Exists(this.ItemFolder))
		{
			this.shownItems.AddRange(Directory.GetFiles(this.ItemFolder));
		}
		else
		{
			this.shownItems.AddRange(this.Options);
		}
	}

	// The list steps on a timer
	public void SetTimed(bool value)
	{
		this.timed = value;
	}

	public void SetInterval(double seconds)
	{
		this.interval = seconds > 0.1 ? seconds : 0.1;
		this.itemTimer.Interval = TimeSpan.FromSeconds(this.interval);
	}

	public void SetOptionA(bool value)
	{
		this.optionA = value;
	}

	public void SetOptionB(bool value)
	{
		this.optionB = value;
	}

	private void OnTimerTick(object sender, EventArgs e)
	{
		this.OnItemTimerTick(sender, e);
	}

	// The timer of the list ticked
	public virtual void OnItemTimerTick(object sender, EventArgs e)
	{
		this.itemTimer.Stop();
	}

	public override void Activate()
	{
		base.Activate();
		if (this.timed && this.shownItems.Count > 1)
		{
			this.itemTimer.Start();
		}
	}

	public override void Release()
	{
		this.itemTimer.Stop();
		base.Release();
	}

	public override void Reset()
	{
		base.Reset();
		this.ClearItems();
		this.EntryType = 0;
		this.ItemFolder = string.Empty;
		this.OrderIndex = -1;
		this.SetInterval(5.0);
	}

	// Settings of the items, one line each
	public string DescribeItems()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(Line("EntryTitle", this.Title));
		builder.AppendLine(Line("EntryText", BoothScreens.EncodeText(this.Text)));
		builder.AppendLine(Line("Prompt", BoothScreens.EncodeText(this.Prompt)));
		builder.AppendLine(Line("MaxLength", this.MaxLength));
		builder.AppendLine(Line("Multiline", this.Multiline));
		builder.AppendLine(Line("Required", this.IsRequired));
		builder.AppendLine(Line("Numeric", this.IsNumeric));
		builder.AppendLine(Line("EntryType", this.EntryType));
		builder.AppendLine(Line("Folder", this.ItemFolder));
		builder.AppendLine(Line("SecondFirst", this.StartInSecondBuffer));
		builder.AppendLine(Line("Repeat", this.RepeatItems));
		builder.AppendLine(Line("Random", this.RandomOrder));
		builder.AppendLine(Line("Timed", this.timed));
		builder.AppendLine(Line("Interval", this.interval));
		builder.AppendLine(Line("OptionA", this.optionA));
		builder.AppendLine(Line("OptionB", this.optionB));
		for (int i = 0; i < this.Options.Count; i++)
		{
			builder.AppendLine(Line("Option", this.Options[i]));
		}
		for (int j = 0; j < this.Answers.Count; j++)
		{
			builder.AppendLine(Line("Answer", this.Answers[j]));
		}
		return builder.ToString();
	}

	// Reads one setting of the items; false when the key is not one of them
	public bool TrySetItemProperty(string key, string value)
	{
		switch (key)
		{
			case "EntryTitle":
				this.Title = value;
				return true;
			case "EntryText":
				this.Text = BoothScreens.DecodeText(value);
				return true;
			case "Prompt":
				this.Prompt = BoothScreens.DecodeText(value);
				return true;
			case "MaxLength":
				this.MaxLength = Convert.ToInt32(value);
				return true;
			case "Multiline":
				this.Multiline = Convert.ToBoolean(value);
				return true;
			case "Required":
				this.IsRequired = Convert.ToBoolean(value);
				return true;
			case "Numeric":
				this.IsNumeric = Convert.ToBoolean(value);
				return true;
			case "EntryType":
				this.EntryType = Convert.ToInt32(value);
				return true;
			case "Folder":
				this.ItemFolder = value;
				return true;
			case "SecondFirst":
				this.StartInSecondBuffer = Convert.ToBoolean(value);
				return true;
			case "Repeat":
				this.RepeatItems = Convert.ToBoolean(value);
				return true;
			case "Random":
				this.RandomOrder = Convert.ToBoolean(value);
				return true;
			case "Timed":
				this.timed = Convert.ToBoolean(value);
				return true;
			case "Interval":
				this.SetInterval(BoothScreens.ParseDouble(value));
				return true;
			case "OptionA":
				this.optionA = Convert.ToBoolean(value);
				return true;
			case "OptionB":
				this.optionB = Convert.ToBoolean(value);
				return true;
			case "Option":
				this.Options.Add(value);
				return true;
			case "Answer":
				this.Answers.Add(value);
				return true;
		}
		return false;
	}
}
