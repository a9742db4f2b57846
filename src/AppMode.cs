// The kind of event chosen in ChoiceForm (its nine choices in order, after None); the screen builders read it.
public enum AppMode
{
	None,
	Standard,
	Portrait,
	Video,
	Template,
	Simple,
	Kiosk,
	Questionnaire,
	Vote,
	Tablet
}
