/*
 * Holds one string under type code 22, exposes it through the base class's untyped get and set
 * hooks, and copies it, along with the target type, from another text value or an object value.
 */
using System;

internal sealed class TextValue : ValueWrapper
{
	private string text;

	public TextValue() : base(22)
	{
	}

	public string GetText() => this.text;

	public void SetText(string x) => this.text = x;

	public override object GetValue3() => this.GetText();

	public override void SetValue2(object x) => this.SetText((string)x);

	public override ValueWrapper Assign(ValueWrapper x)
	{
		this.SetTargetType(x.GetTargetType());
		switch (x.GetTypeCode())
		{
			case 22:
				this.SetText(((TextValue)x).GetText());
				break;
			case 21:
				// An object value's content is cast to string, so content of any other type fails
				// with InvalidCastException.
				this.SetText((string)((ObjectValue)x).GetValue());
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	public override ValueWrapper Clone()
	{
		TextValue copy = new TextValue();
		copy.SetText(this.text);
		copy.SetTargetType(this.GetTargetType());
		return copy;
	}
}
