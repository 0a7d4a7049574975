/// <summary>
/// Eight mode-screen widgets, MODE through CHOOSETEAM, with default values 0 to 7.
/// </summary>
public enum WidgetType_Mode
{
	MODE,
    SHORTSEASON,
    LONGSEASON,
    EASTCUP,
    WESTCUP,
    FINAL,
    WORLD,
	CHOOSETEAM
}
