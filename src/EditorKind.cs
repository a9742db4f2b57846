// What ItemEditorWindow edits for the element that opened it.
public enum EditorKind
{
	None,
	Letter,
	CountDown,
	TakePic,
	RecVid,
	PrintPic,
	TextInput,
	TextInputList,
	TextOutput
}
