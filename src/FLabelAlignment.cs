/// <summary>
/// Alignment options for labels; uibutton.addtext defaults to Center.
/// </summary>
public enum FLabelAlignment {
	Center,
	Left,
	Right,
	Custom
}
