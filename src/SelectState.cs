/// <summary>
/// Where an option's index stands in its list: at the left end, between, or at the right end.
/// </summary>
public enum SelectState
{
    Left,
    Middle,
    Right,
}
