/// <summary>
/// Selectable languages, with TÜRKÇE as 0 and ENGLISH as 1.
/// </summary>
public enum Languages
{
    TÜRKÇE = 0,
    ENGLISH = 1,
}
