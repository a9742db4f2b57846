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

	// 1 = the items are files, 3 = the items are the files of the folder ayd
	public int EntryType;

	// The items, and the values or files that go with them
	public List<string> Options = new List<string>();

	public List<string> Answers = new List<string>();

	// Where the element starts in its items: -1 = at the first item (a new session), else carries on
	public int OrderIndex = -1;

	// Folder of the items when EntryType is 3
	public string ayd = string.Empty;

	// The first item goes to the second page buffer
	public bool aye;

	// The items start again after the last one
	public bool ayg = true;

	// The items are shown in a random order
	public bool ayh;

	// The items in the order they are shown, and the one shown now
	protected readonly List<string> ayi = new List<string>();

	protected int ayk;

	// The second buffer is in front
	protected bool ayl;

	// Steps to the next item
	protected readonly DispatcherTimer fir = new DispatcherTimer();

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
		this.fir.Interval = TimeSpan.FromSeconds(this.interval);
		this.fir.Tick += this.OnTimerTick;
	}

	// Every element starts at its first item again
	public static void ResetAll()
	{
		foreach (ItemEntry entry in entries)
		{
			entry.fir.Stop();
			entry.ayi.Clear();
			entry.ayk = 0;
			entry.ayl = false;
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
	public void ayo(List<string> items)
	{
		this.Options = new List<string>(items);
	}

	// Two page buffers: the one in front is shown, the other one loads the next item
	protected void ayo(FrameworkElement first, FrameworkElement second, bool initial)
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
		Panel.SetZIndex(first, this.ayl ? 0 : 1);
		Panel.SetZIndex(second, this.ayl ? 1 : 0);
		first.Visibility = this.ayl ? Visibility.Hidden : Visibility.Visible;
		second.Visibility = this.ayl ? Visibility.Visible : Visibility.Hidden;
	}

	// Starts the list: in a random order when asked, where OrderIndex says
	protected void ayq()
	{
		if (this.ayh)
		{
			for (int i = this.ayi.Count - 1; i > 0; i--)
			{
				int j = random.Next(i + 1);
				string item = this.ayi[i];
				this.ayi[i] = this.ayi[j];
				this.ayi[j] = item;
			}
		}
		this.ayk = this.OrderIndex > 0 && this.ayi.Count > 0 ? this.OrderIndex % this.ayi.Count : 0;
	}

	// Moves to the next item
	protected void ayr()
	{
		this.ayk++;
		if (this.ayk >= this.ayi.Count)
		{
			this.ayk = this.ayg ? 0 : Math.Max(0, this.ayi.Count - 1);
		}
		this.OrderIndex = this.ayk;
	}

	// Brings the buffer that has just been loaded to the front and waits for the next item
	protected void ayt()
	{
		this.ayl = !this.ayl;
		if (this.firstBuffer != null && this.secondBuffer != null)
		{
			this.ayo(this.firstBuffer, this.secondBuffer, false);
		}
		this.fir.Stop();
		if (this.timed && (this.ayg || this.ayk < this.ayi.Count - 1))
		{
			this.fir.Start();
		}
	}

	// The items to show: the files of the folder, or the items
	protected void BuildList()
	{
		this.ayi.Clear();
		if (this.EntryType == 3 && Directory.Exists(this.ayd))
		{
			this.ayi.AddRange(Directory.GetFiles(this.ayd));
		}
		else
		{
			this.ayi.AddRange(this.Options);
		}
	}

	// The list steps on a timer
	public void __nd8f83c7f9129a99c2d04649d(bool value)
	{
		this.timed = value;
	}

	public void SetInterval(double seconds)
	{
		this.interval = seconds > 0.1 ? seconds : 0.1;
		this.fir.Interval = TimeSpan.FromSeconds(this.interval);
	}

	public void __ncaca44a98d9767ec0411d19c(bool value)
	{
		this.optionA = value;
	}

	public void __na3469fac6fdaadb9b442d2ef(bool value)
	{
		this.optionB = value;
	}

	private void OnTimerTick(object sender, EventArgs e)
	{
		this.__n2a6680019061c18ad239de21(sender, e);
	}

	// The timer of the list ticked
	public virtual void __n2a6680019061c18ad239de21(object sender, EventArgs e)
	{
		this.fir.Stop();
	}

	public override void Activate()
	{
		base.Activate();
		if (this.timed && this.ayi.Count > 1)
		{
			this.fir.Start();
		}
	}

	public override void Release()
	{
		this.fir.Stop();
		base.Release();
	}

	public override void Reset()
	{
		base.Reset();
		this.ClearItems();
		this.EntryType = 0;
		this.ayd = string.Empty;
		this.OrderIndex = -1;
		this.SetInterval(5.0);
	}

	// Settings of the items, one line each
	public string lqz()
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
		builder.AppendLine(Line("Folder", this.ayd));
		builder.AppendLine(Line("SecondFirst", this.aye));
		builder.AppendLine(Line("Repeat", this.ayg));
		builder.AppendLine(Line("Random", this.ayh));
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
	public bool fnb(string key, string value)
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
				this.ayd = value;
				return true;
			case "SecondFirst":
				this.aye = Convert.ToBoolean(value);
				return true;
			case "Repeat":
				this.ayg = Convert.ToBoolean(value);
				return true;
			case "Random":
				this.ayh = Convert.ToBoolean(value);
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
